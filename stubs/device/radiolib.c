/* Stand-in for RadioLib.dll, the library of the radio patrol stick. Its port is there only while
   the records file radiolog.txt is in the reader's folder (store.c). Each line of that file is one
   read, "card,yy-MM-dd HH:mm:ss"; it comes back as a 9-byte record: the card number (4 bytes,
   big-endian), the year as BCD, then MMDDhhmmss as a big-endian number. The serial number and the
   clock are the reader's parameters ~SerialNumber (hex digits) and DateTime. 0 is success. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "store.h"

#define RECORDS "radiolog.txt"

static int port_open, last_count;

static void put32(unsigned char *p, unsigned v)
{
    p[0] = v >> 24, p[1] = v >> 16, p[2] = v >> 8, p[3] = v;
}

static int bcd(int v)
{
    return (v / 10) << 4 | v % 10;
}

/* Counts the reads in the records file, or writes up to max of them after the first skip to out;
   -1 with no file. */
static int records(unsigned char *out, int max, int skip)
{
    char *text = read_file(RECORDS), *line, *save;
    unsigned card, y, M, d, h, m, s;
    int n = 0;
    if (!text)
        return -1;
    for (line = strtok_r(text, "\r\n", &save); line && !(out && n == max); line = strtok_r(NULL, "\r\n", &save)) {
        if (sscanf(line, "%u,%u-%u-%u %u:%u:%u", &card, &y, &M, &d, &h, &m, &s) != 7 || !(card & 0xFFFFFF) || skip-- > 0)
            continue;
        if (out) {
            put32(out + n * 9, card & 0xFFFFFF);
            out[n * 9 + 4] = bcd(y % 100);
            put32(out + n * 9 + 5, M * 100000000u + d * 1000000 + h * 10000 + m * 100 + s);
        }
        n++;
    }
    free(text);
    return n;
}

EXPORT int Radio_Port_Open(void)
{
    char *text = read_file(RECORDS);
    free(text);
    return (port_open = text != NULL) ? 0 : ERR_DEVICE;
}

EXPORT int Radio_Port_Close(void)
{
    port_open = 0;
    return 0;
}

EXPORT int Radio_Card_ReadRecordCount(int *count)
{
    if (!port_open || (last_count = records(NULL, 0, 0)) < 0)
        return ERR_DEVICE;
    *count = last_count;
    return 0;
}

/* Fills the caller's buffer, which holds as many records as the last count said. With *len 1 on
   entry only the reads that no such call has given yet (the parameter RadioLogRead counts them). */
EXPORT int Radio_Card_GetData(unsigned char *buf, int *len)
{
    char read[16];
    int n, from = *len == 1 && get_param("RadioLogRead", read, sizeof read) ? atoi(read) : 0;
    if (!port_open || (n = records(buf, last_count, from)) < 0)
        return ERR_DEVICE;
    if (*len == 1) {
        snprintf(read, sizeof read, "%d", from + n);
        set_param("RadioLogRead", read);
    }
    *len = n * 9;
    return 0;
}

EXPORT int Radio_Card_DelAllRecords(void)
{
    return port_open && write_file(RECORDS, "", 0) && set_param("RadioLogRead", "0") ? 0 : ERR_DEVICE;
}

EXPORT int Radio_Card_GetSerinalNum(unsigned char *data)
{
    char sn[64];
    unsigned long long v = 0;
    if (!port_open)
        return ERR_DEVICE;
    if (!get_param("~SerialNumber", sn, sizeof sn) || strlen(sn) > 16 || strspn(sn, "0123456789abcdefABCDEF") != strlen(sn))
        return ERR_DATA;
    sscanf(sn, "%llx", &v);
    put32(data, v >> 32);
    put32(data + 4, v);
    return 0;
}

EXPORT int Radio_Card_SetSerinalNum(const unsigned char *data)
{
    char sn[17];
    int i;
    if (!port_open)
        return ERR_DEVICE;
    for (i = 0; i < 8; i++)
        sprintf(sn + i * 2, "%02X", data[i]);
    i = strspn(sn, "0");
    return set_param("~SerialNumber", i < 16 ? sn + i : "0") ? 0 : ERR_DEVICE;
}

/* The time comes as BCD yy, MM, dd, hh, mm, ss; the reader keeps it as the USB link does. */
EXPORT int Radio_Card_SynTime(const unsigned char *t)
{
    char value[16];
    int v[6], i;
    if (!port_open)
        return ERR_DEVICE;
    for (i = 0; i < 6; i++)
        v[i] = (t[i] >> 4) * 10 + (t[i] & 15);
    snprintf(value, sizeof value, "%d", ((v[0] * 372 + (v[1] - 1) * 31 + v[2] - 1) * 86400) + v[3] * 3600 + v[4] * 60 + v[5]);
    return set_param("DateTime", value) ? 0 : ERR_DEVICE;
}
