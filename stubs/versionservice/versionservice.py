#!/usr/bin/env python3
"""Stand-in for the version web service (IVersionServiceService): a small SOAP 1.1 server on
127.0.0.1 that answers getVersion(in0) in rpc style, namespace urn:VersionApp, with the version
it was started with for the program named in in0, and an empty string for any other name.

    python3 versionservice.py PORT NAME=VERSION [NAME=VERSION ...]
"""
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, HTTPServer
from xml.sax.saxutils import escape

VERSIONS = dict(arg.split("=", 1) for arg in sys.argv[2:])

REPLY = """<?xml version="1.0" encoding="utf-8"?>
<soapenv:Envelope xmlns:soapenv="http://schemas.xmlsoap.org/soap/envelope/" xmlns:xsd="http://www.w3.org/2001/XMLSchema" xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance">
 <soapenv:Body>
  <ns1:getVersionResponse soapenv:encodingStyle="http://schemas.xmlsoap.org/soap/encoding/" xmlns:ns1="urn:VersionApp">
   <getVersionReturn xsi:type="xsd:string">%s</getVersionReturn>
  </ns1:getVersionResponse>
 </soapenv:Body>
</soapenv:Envelope>"""


class VersionHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        name = ""
        for element in ET.fromstring(body).iter():
            if element.tag.split("}")[-1] == "in0":
                name = element.text or ""
        reply = (REPLY % escape(VERSIONS.get(name, ""))).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def log_message(self, format, *args):
        pass


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), VersionHandler).serve_forever()
