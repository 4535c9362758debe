/*
 * Stand-in for the USB SIM card reader (usbsimdll.dll) with a card in it.
 * Only SearchDrv, SendToSim and ReceiveFromSim, as CMOAI_GSM_USBIO_Driver calls them.
 * The reader keeps its registers (sub-commands 3, 4, 5), resets the card (7, then 2 for the ATR)
 * and passes card exchanges (1, then 2) under T=0: PPS echoed after the ATR; a header is answered
 * with INS, its data with SW1 SW2, or with INS, data, SW1 SW2 for a read; an error answers SW1 SW2
 * at once. The card is a GSM 11.11 file system read from the text image that the environment
 * variable TORRITOR_CARD_IMAGE names; UPDATE RECORD and CHV changes are written back into it.
 * Without that file the reader reports no card.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

#define MAX_FILES 32
#define CARD_DETECT 0xF43F

typedef struct {
    int id, parent, is_df, linear, reclen, size;
    unsigned char access[3];
    unsigned char *data;
} card_file;

static unsigned char regs[0x10000];
static int read_addr[256], read_count;

static card_file files[MAX_FILES];
static int file_count, card_loaded;
static unsigned char atr[33];
static int atr_len;
static unsigned char chv1[8];
static int chv1_enabled, chv1_left, chv1_verified;
static char comments[4096];

static int cur_df, cur_ef, pps_allowed;
static unsigned char last_info[32];
static int last_info_len;
static unsigned char header[5], pending[300];
static int pending_need, pending_len;

static unsigned char out[300];
static int out_len;

static const char *image_path(void)
{
    return getenv("TORRITOR_CARD_IMAGE");
}

static int hex_bytes(const char *s, unsigned char *buf, int max)
{
    int n = 0;
    while (n < max && isxdigit((unsigned char)s[0]) && isxdigit((unsigned char)s[1])) {
        sscanf(s, "%2hhx", &buf[n++]);
        s += 2;
        while (*s == ' ') s++;
    }
    return n;
}

static void free_card(void)
{
    for (int i = 0; i < file_count; i++) free(files[i].data);
    file_count = 0;
    card_loaded = 0;
}

/* Reads the image: ATR, CHV1, DF, EF lines; R and B lines fill the EF above them. */
static int load_card(void)
{
    const char *path = image_path();
    FILE *f = path ? fopen(path, "r") : NULL;
    char line[1024], pin[16];
    card_file *ef = NULL;

    free_card();
    comments[0] = 0;
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        int rec, structure, count;
        unsigned int id, parent, ac[3];
        if (line[0] == '#') {
            if (strlen(comments) + strlen(line) < sizeof comments) strcat(comments, line);
        } else if (!strncmp(line, "ATR ", 4)) {
            atr_len = hex_bytes(line + 4, atr, 32);
        } else if (sscanf(line, "CHV1 %15s %d %d", pin, &chv1_enabled, &chv1_left) == 3) {
            memset(chv1, 0xFF, sizeof chv1);
            memcpy(chv1, pin, strlen(pin) > 8 ? 8 : strlen(pin));
        } else if (file_count < MAX_FILES && sscanf(line, "DF %x %x", &id, &parent) >= 1) {
            card_file *df = &files[file_count++];
            memset(df, 0, sizeof *df);
            df->id = id;
            df->parent = sscanf(line, "DF %x %x", &id, &parent) == 2 ? (int)parent : -1;
            df->is_df = 1;
        } else if (file_count < MAX_FILES && sscanf(line, "EF %x %x %d %d %d %x %x %x", &id, &parent,
                                                     &structure, &rec, &count, &ac[0], &ac[1], &ac[2]) == 8) {
            ef = &files[file_count++];
            memset(ef, 0, sizeof *ef);
            ef->id = id;
            ef->parent = parent;
            ef->linear = structure;
            ef->reclen = rec;
            ef->size = structure ? rec * count : count;
            for (int i = 0; i < 3; i++) ef->access[i] = ac[i];
            ef->data = malloc(ef->size);
            memset(ef->data, 0xFF, ef->size);
        } else if (ef && ef->linear && sscanf(line, "R %d", &rec) == 1 && rec >= 1 && rec * ef->reclen <= ef->size) {
            char *p = strchr(line + 2, ' ');
            if (p) hex_bytes(p + 1, ef->data + (rec - 1) * ef->reclen, ef->reclen);
        } else if (ef && !ef->linear && !strncmp(line, "B ", 2)) {
            hex_bytes(line + 2, ef->data, ef->size);
        }
    }
    fclose(f);
    card_loaded = file_count > 0;
    return card_loaded;
}

static void save_card(void)
{
    FILE *f = fopen(image_path(), "w");
    if (!f) return;
    fputs(comments, f);
    fprintf(f, "ATR ");
    for (int i = 0; i < atr_len; i++) fprintf(f, "%02X", atr[i]);
    fprintf(f, "\nCHV1 ");
    for (int i = 0; i < 8 && chv1[i] != 0xFF; i++) fputc(chv1[i], f);
    fprintf(f, " %d %d\n", chv1_enabled, chv1_left);
    for (int i = 0; i < file_count; i++) {
        card_file *c = &files[i];
        if (c->is_df) {
            if (c->parent < 0) fprintf(f, "DF %04X\n", c->id);
            else fprintf(f, "DF %04X %04X\n", c->id, c->parent);
            continue;
        }
        fprintf(f, "EF %04X %04X %d %d %d %02X %02X %02X\n", c->id, c->parent, c->linear, c->reclen,
                c->linear ? c->size / c->reclen : c->size, c->access[0], c->access[1], c->access[2]);
        if (!c->linear) {
            fprintf(f, "B ");
            for (int j = 0; j < c->size; j++) fprintf(f, "%02X", c->data[j]);
            fputc('\n', f);
            continue;
        }
        for (int r = 0; r < c->size / c->reclen; r++) {
            unsigned char *d = c->data + r * c->reclen;
            int used = 0;
            for (int j = 0; j < c->reclen; j++) used |= d[j] != 0xFF;
            if (!used) continue;
            fprintf(f, "R %d ", r + 1);
            for (int j = 0; j < c->reclen; j++) fprintf(f, "%02X", d[j]);
            fputc('\n', f);
        }
    }
    fclose(f);
}

static card_file *find(int id, int parent)
{
    for (int i = 0; i < file_count; i++)
        if (files[i].id == id && (parent == -2 || files[i].parent == parent)) return &files[i];
    return NULL;
}

static void sw(int sw1, int sw2)
{
    out[out_len++] = sw1;
    out[out_len++] = sw2;
}

/* GSM 11.11: the current DF, its children, its parent, the MF and the MF's DFs are selectable. */
static void do_select(int id)
{
    card_file *df = find(cur_df, -2), *c = find(id, cur_df);
    if (!c && df && df->parent == id) c = find(id, -2);
    if (!c && (id == cur_df || id == 0x3F00)) c = find(id, -2);
    if (!c) {
        card_file *t = find(id, 0x3F00);
        if (t && t->is_df) c = t;
    }
    if (!c) { sw(0x94, 0x04); return; }

    memset(last_info, 0, sizeof last_info);
    last_info[4] = id >> 8;
    last_info[5] = id & 0xFF;
    if (c->is_df) {
        int dfs = 0, efs = 0;
        for (int i = 0; i < file_count; i++)
            if (files[i].parent == id) { if (files[i].is_df) dfs++; else efs++; }
        cur_df = id;
        cur_ef = -1;
        last_info[6] = c->parent < 0 ? 0x01 : 0x02;
        last_info[12] = 9;
        last_info[13] = chv1_enabled ? 0x00 : 0x80;
        last_info[14] = dfs;
        last_info[15] = efs;
        last_info[16] = 1;
        last_info[18] = 0x80 | chv1_left;
        last_info[19] = 0x8A;
        last_info_len = 22;
    } else {
        cur_ef = id;
        last_info[2] = c->size >> 8;
        last_info[3] = c->size & 0xFF;
        last_info[6] = 0x04;
        memcpy(last_info + 8, c->access, 3);
        last_info[11] = 0x01;
        last_info[12] = 2;
        last_info[13] = c->linear ? 0x01 : 0x00;
        last_info[14] = c->reclen;
        last_info_len = 15;
    }
    sw(0x9F, last_info_len);
}

/* Access condition nibble: 0 always, 1 CHV1; anything else is refused. */
static int allowed(int nibble)
{
    return nibble == 0 || (nibble == 1 && (!chv1_enabled || chv1_verified));
}

/* A wrong CHV costs an attempt: 98 04 while some are left, 98 40 once it is blocked. */
static int check_chv(const unsigned char *code)
{
    if (chv1_left == 0) { sw(0x98, 0x40); return 0; }
    if (memcmp(code, chv1, 8)) {
        chv1_left--;
        save_card();
        if (chv1_left) sw(0x98, 0x04); else sw(0x98, 0x40);
        return 0;
    }
    chv1_left = 3;
    chv1_verified = 1;
    return 1;
}

static void run_incoming(void)
{
    card_file *ef = cur_ef < 0 ? NULL : find(cur_ef, cur_df);
    int ins = header[1];

    if (ins == 0xA4) { do_select(pending[0] << 8 | pending[1]); return; }
    if (ins == 0xDC) {
        if (!ef || !ef->linear) { sw(0x94, 0x00); return; }
        if (!allowed(ef->access[0] & 0x0F)) { sw(0x98, 0x04); return; }
        if (header[3] != 0x04 || header[2] < 1 || header[2] * ef->reclen > ef->size) { sw(0x94, 0x02); return; }
        if (header[4] != ef->reclen) { sw(0x67, ef->reclen); return; }
        memcpy(ef->data + (header[2] - 1) * ef->reclen, pending, ef->reclen);
        save_card();
        sw(0x90, 0x00);
        return;
    }
    /* VERIFY, CHANGE, DISABLE, ENABLE CHV1 */
    if (header[3] != 0x01) { sw(0x98, 0x04); return; }
    if ((ins == 0x28) == chv1_enabled) { sw(0x98, 0x08); return; }
    if (!check_chv(pending)) return;
    if (ins == 0x24) memcpy(chv1, pending + 8, 8);
    if (ins == 0x26) chv1_enabled = 0;
    if (ins == 0x28) chv1_enabled = 1;
    save_card();
    sw(0x90, 0x00);
}

static void run_outgoing(void)
{
    card_file *ef = cur_ef < 0 ? NULL : find(cur_ef, cur_df);
    int ins = header[1], le = header[4];
    const unsigned char *data = NULL;

    if (ins == 0xC0) {
        if (!last_info_len) { sw(0x94, 0x00); return; }
        if (le > last_info_len) { sw(0x67, last_info_len); return; }
        data = last_info;
    } else if (!ef) {
        sw(0x94, 0x00);
        return;
    } else if (!allowed(ef->access[0] >> 4)) {
        sw(0x98, 0x04);
        return;
    } else if (ins == 0xB2) {
        if (!ef->linear) { sw(0x94, 0x08); return; }
        if (header[3] != 0x04 || header[2] < 1 || header[2] * ef->reclen > ef->size) { sw(0x94, 0x02); return; }
        if (le != ef->reclen) { sw(0x67, ef->reclen); return; }
        data = ef->data + (header[2] - 1) * ef->reclen;
    } else {
        int offset = header[2] << 8 | header[3];
        if (ef->linear) { sw(0x94, 0x08); return; }
        if (offset + le > ef->size) { sw(0x67, ef->size - offset); return; }
        data = ef->data + offset;
    }
    out[out_len++] = ins;
    memcpy(out + out_len, data, le);
    out_len += le;
    sw(0x90, 0x00);
}

static void card_exchange(const unsigned char *data, int len)
{
    out_len = 0;
    if (pending_need) {
        for (int i = 0; i < len && pending_len < pending_need; i++) pending[pending_len++] = data[i];
        if (pending_len == pending_need) {
            pending_need = 0;
            run_incoming();
        }
        return;
    }
    if (pps_allowed && len > 0 && data[0] == 0xFF) {
        pps_allowed = 0;
        memcpy(out, data, len);
        out_len = len;
        return;
    }
    pps_allowed = 0;
    if (len != 5) { sw(0x67, 0x00); return; }
    memcpy(header, data, 5);
    if (header[0] != 0xA0) { sw(0x6E, 0x00); return; }
    switch (header[1]) {
    case 0xA4: case 0x20: case 0x24: case 0x26: case 0x28: case 0xDC:
        out[out_len++] = header[1];
        pending_len = 0;
        pending_need = header[4];
        break;
    case 0xC0: case 0xB2: case 0xB0:
        run_outgoing();
        break;
    default:
        sw(0x6D, 0x00);
    }
}

static void card_reset(void)
{
    out_len = 0;
    if (!load_card()) return;
    cur_df = 0x3F00;
    cur_ef = -1;
    chv1_verified = 0;
    pps_allowed = 1;
    pending_need = 0;
    last_info_len = 0;
    memcpy(out, atr, atr_len);
    out_len = atr_len;
}

int SearchDrv(void)
{
    return 1;
}

int SendToSim(unsigned char subcmd, unsigned char ctrcodelen, int datalen, unsigned char *databuf, unsigned char timeout)
{
    int i;
    switch (subcmd) {
    case 1:
        if (datalen < 6) return 0;
        card_exchange(databuf + 6, databuf[0] << 8 | databuf[1]);
        return 1;
    case 3:
        read_count = databuf[0];
        for (i = 0; i < read_count && 2 + 2 * i < datalen; i++) read_addr[i] = databuf[1 + 2 * i] << 8 | databuf[2 + 2 * i];
        return 1;
    case 5:
        for (i = 0; i < databuf[0] && 3 + 3 * i < datalen; i++) regs[databuf[1 + 3 * i] << 8 | databuf[2 + 3 * i]] = databuf[3 + 3 * i];
        return 1;
    case 7:
        card_reset();
        return 1;
    case 8:
        return 1;
    }
    return 0;
}

int ReceiveFromSim(unsigned char subcmd, unsigned char ctrcodelen, int datalen, unsigned char *databuf, unsigned char timeout)
{
    int i;
    memset(databuf, 0, datalen);
    if (subcmd == 4) {
        databuf[0] = read_count;
        for (i = 0; i < read_count && i + 1 < datalen; i++) {
            if (read_addr[i] == CARD_DETECT) databuf[i + 1] = (card_loaded || load_card()) ? 0x00 : 0x80;
            else databuf[i + 1] = regs[read_addr[i]];
        }
        return 1;
    }
    if (subcmd == 2) {
        int n = out_len < datalen - 7 ? out_len : datalen - 7;
        databuf[1] = n >> 8;
        databuf[2] = n & 0xFF;
        memcpy(databuf + 7, out, n);
        return 1;
    }
    return 0;
}
