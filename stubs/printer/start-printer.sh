#!/usr/bin/env bash
# Stand-in for a printer: Debian's CUPS with its PDF printer (cups-pdf) as the default, so that
# Mono's printing writes PDF files into ~/PDF. Needs the packages cups and printer-driver-cups-pdf.
set -e
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E 2>/dev/null || lpadmin -p PDF -v cups-pdf:/ -E
lpadmin -d PDF
