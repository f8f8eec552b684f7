/* Stand-in for plcommpro.dll, the pull library of the patrol reader on its USB link. The reader
   keeps each table as <table>.txt in its folder (store.c): a header line of field names, then one
   line of comma-separated values per record. It answers in the library's formats: GetDeviceParam
   "Key=Value,..." in the asked order; GetDeviceData a header of the asked fields (tab-separated in
   the call, "*" for all), then one "\r\n"-ended row per record; SetDeviceData takes records of
   tab-separated Field=Value pairs, "\r\n" between records; 0 is success, negative an error. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "store.h"

#define MAXCOLS 32

static const char *schemas[] = {
    "user", "PIN,Name,Card,Privilege,PIN2",
    "template", "Size,PIN,FingerID,Valid,Template",
    "route", "ID,Name,OrderlySet",
    "routetag", "ID,SN,Name,RouteID",
    "event", "ID,Name,EventCard,RouteID",
    "routelog", "Index,PIN2,TagID,DeviceID,Time,Events,VerifyType,RouteID,Order,Result,Flag",
    NULL};

/* The table sets that ControlDevice 41 clears: 0 all, 1 routes, 2 users, 3 patrol records. */
static const char *table_sets[] = {
    "user template route routetag event routelog", "route routetag event", "user template", "routelog"};

typedef struct {
    char file[40], *text, *head[MAXCOLS], **cells; /* cells: nrows rows of ncols values */
    int ncols, nrows;
} table;

typedef struct { int col; const char *val; } cond;

typedef struct {
    table t;
    cond c[8];
    int nc, from, news;
    char filter[1024];
} query;

static int last_error, connected;
/* While enroll_table is set, the reader waits for a card: the user writes its number to card.txt. */
static char enroll_table[16], enroll_filter[32];

static int fail(int code)
{
    return last_error = code;
}

#define CHECK(h) if (h != (void *)1 || !connected) return fail(ERR_DEVICE)

static int count_lines(const char *s)
{
    int n = 1;
    while ((s = strchr(s, '\n')))
        n++, s++;
    return n;
}

/* Reads a table; room is kept for extra more rows. A table with no file yet is empty. */
static int load_table(const char *name, table *t, int extra)
{
    const char **s = schemas;
    char **line;
    int i, n, j;
    memset(t, 0, sizeof *t);
    while (*s && strcmp(*s, name))
        s += 2;
    if (!*s)
        return 0;
    snprintf(t->file, sizeof t->file, "%s.txt", name);
    if ((t->text = read_file(t->file)) && !*t->text)
        free(t->text), t->text = NULL;
    if (!t->text)
        t->text = strdup(s[1]);
    n = count_lines(t->text);
    line = malloc(n * sizeof *line);
    n = split(t->text, '\n', line, n);
    t->ncols = split(line[0], ',', t->head, MAXCOLS);
    t->cells = malloc((n + extra) * t->ncols * sizeof *t->cells);
    for (i = 1; i < n; i++) {
        char **row = t->cells + t->nrows * t->ncols;
        if (!*line[i])
            continue;
        for (j = split(line[i], ',', row, t->ncols); j < t->ncols; j++)
            row[j] = "";
        t->nrows++;
    }
    free(line);
    return 1;
}

static void free_table(table *t)
{
    free(t->text);
    free(t->cells);
}

static int find_col(table *t, const char *name)
{
    int i;
    for (i = 0; i < t->ncols; i++)
        if (!strcmp(t->head[i], name))
            return i;
    return -1;
}

/* Adds one "\r\n"-ended line of the values at col (all values when col is NULL). */
static void add_line(sbuf *b, char **values, const int *col, int n)
{
    int j;
    for (j = 0; j < n; j++)
        sb_printf(b, "%s%s", values[col ? col[j] : j], j + 1 < n ? "," : "\r\n");
}

static int save_table(table *t)
{
    sbuf b = {0};
    int i, ok;
    add_line(&b, t->head, NULL, t->ncols);
    for (i = 0; i < t->nrows; i++)
        add_line(&b, t->cells + i * t->ncols, NULL, t->ncols);
    ok = write_file(t->file, b.s, b.len);
    free(b.s);
    return ok;
}

/* Opens a table for the rows that filter picks: tab-separated Field=Value conditions, "" or "*"
   for all. With "NewRecord", routelog gives only the records not yet downloaded. */
static int open_query(query *q, const char *name, const char *filter, const char *options)
{
    char *item[8], *eq, read[16];
    int i;
    if (!load_table(name, &q->t, 0))
        return 0;
    q->news = !strcmp(options, "NewRecord") && !strcmp(name, "routelog");
    q->from = q->news && get_param("RouteLogRead", read, sizeof read) ? atoi(read) : 0;
    if (q->from > q->t.nrows)
        q->from = q->t.nrows;
    snprintf(q->filter, sizeof q->filter, "%s", filter);
    q->nc = *q->filter && strcmp(q->filter, "*") ? split(q->filter, '\t', item, 8) : 0;
    for (i = 0; i < q->nc; i++) {
        if (!(eq = strchr(item[i], '=')) || (*eq = 0, (q->c[i].col = find_col(&q->t, item[i])) < 0)) {
            free_table(&q->t);
            return 0;
        }
        q->c[i].val = eq + 1;
    }
    return 1;
}

static int matches(query *q, int row)
{
    int i;
    for (i = 0; i < q->nc; i++)
        if (strcmp(q->t.cells[row * q->t.ncols + q->c[i].col], q->c[i].val))
            return 0;
    return 1;
}

/* Copies the reply into the caller's buffer and gives result, or an error when it does not fit. */
static int reply(sbuf *b, char *buf, int size, int result)
{
    if (b->len >= size)
        result = fail(ERR_SPACE);
    else if (b->s)
        memcpy(buf, b->s, b->len + 1);
    else
        *buf = 0;
    free(b->s);
    return result;
}

/* The answer to an enrolment's query: -16 until a card is read, then the card, once. */
static int read_card(const char *field, char *buf, int size)
{
    char *card = read_file("card.txt");
    sbuf b = {0};
    if (card)
        card[strcspn(card, "\r\n\t ")] = 0;
    if (!card || !*card) {
        free(card);
        return fail(ERR_WAIT);
    }
    remove_file("card.txt");
    *enroll_table = 0;
    sb_printf(&b, "%s\r\n%s\r\n", field, card);
    free(card);
    return reply(&b, buf, size, 1);
}

static int clear_tables(const char *names)
{
    char list[64], *name[8];
    table t;
    int i, n, ok = 1;
    snprintf(list, sizeof list, "%s", names);
    n = split(list, ' ', name, 8);
    for (i = 0; i < n; i++) {
        load_table(name[i], &t, 0);
        t.nrows = 0;
        ok &= save_table(&t);
        free_table(&t);
    }
    if (strstr(names, "routelog"))
        ok &= set_param("RouteLogRead", "0");
    return ok ? 0 : fail(ERR_DEVICE);
}

EXPORT void *Connect(const char *params)
{
    if (!dev_ready()) {
        last_error = ERR_DEVICE;
        return NULL;
    }
    connected = 1;
    return (void *)1;
}

EXPORT void Disconnect(void *h)
{
    connected = 0;
    *enroll_table = 0;
}

EXPORT int PullLastError(void)
{
    return last_error;
}

EXPORT int GetDeviceParam(void *h, char *buf, int size, const char *items)
{
    char list[1024], *key[64], value[256];
    sbuf b = {0};
    int i, n;
    CHECK(h);
    snprintf(list, sizeof list, "%s", items);
    n = split(list, ',', key, 64);
    for (i = 0; i < n; i++) {
        if (!get_param(key[i], value, sizeof value)) {
            free(b.s);
            return fail(ERR_ARG);
        }
        sb_printf(&b, "%s%s=%s", i ? "," : "", key[i], value);
    }
    return reply(&b, buf, size, 0);
}

EXPORT int SetDeviceParam(void *h, const char *items)
{
    char list[1024], *item[64], *eq;
    int i, n;
    CHECK(h);
    snprintf(list, sizeof list, "%s", items);
    n = split(list, ',', item, 64);
    for (i = 0; i < n; i++) {
        if (!(eq = strchr(item[i], '=')))
            return fail(ERR_ARG);
        *eq = 0;
        if (!set_param(item[i], eq + 1))
            return fail(ERR_DEVICE);
    }
    return 0;
}

EXPORT int ControlDevice(void *h, int op, int p1, int p2, int p3, int p4, const char *options)
{
    CHECK(h);
    switch (op) {
    case 39: /* load tables into memory: this reader reads its files at each call */
        return p1 >= 0 && p1 <= 2 ? 0 : fail(ERR_ARG);
    case 41: /* clear a table set */
        return p1 >= 0 && p1 <= 3 ? clear_tables(table_sets[p1]) : fail(ERR_ARG);
    case 241: /* wait for a card for the user PIN p1:p2 */
    case 242: /* wait for a card for the route tag ID p1:p2 */
        snprintf(enroll_table, sizeof enroll_table, op == 241 ? "user" : "routetag");
        snprintf(enroll_filter, sizeof enroll_filter, op == 241 ? "PIN=%d" : "ID=%d", p1 << 8 | p2);
        remove_file("card.txt");
        return 0;
    case 243: /* cancel the enrolment */
        *enroll_table = 0;
        return 0;
    }
    return fail(ERR_ARG);
}

EXPORT int GetDeviceDataCount(void *h, const char *name, const char *filter, const char *options)
{
    query q;
    int i, n = 0;
    CHECK(h);
    if (!open_query(&q, name, filter, options))
        return fail(ERR_ARG);
    for (i = q.from; i < q.t.nrows; i++)
        n += matches(&q, i);
    free_table(&q.t);
    return n;
}

EXPORT int GetDeviceData(void *h, char *buf, int size, const char *name, const char *fields,
                         const char *filter, const char *options)
{
    query q;
    sbuf b = {0};
    char list[1024], *field[MAXCOLS], read[16];
    int col[MAXCOLS], i, n, rows = 0;
    CHECK(h);
    if (*enroll_table && !strcmp(name, enroll_table) && !strcmp(filter, enroll_filter))
        return read_card(fields, buf, size);
    if (!open_query(&q, name, filter, options))
        return fail(ERR_ARG);
    snprintf(list, sizeof list, "%s", fields);
    n = strcmp(fields, "*") ? split(list, '\t', field, MAXCOLS) : q.t.ncols;
    for (i = 0; i < n; i++)
        if ((col[i] = strcmp(fields, "*") ? find_col(&q.t, field[i]) : i) < 0) {
            free_table(&q.t);
            return fail(ERR_ARG);
        }
    add_line(&b, q.t.head, col, n);
    for (i = q.from; i < q.t.nrows; i++)
        if (matches(&q, i) && ++rows)
            add_line(&b, q.t.cells + i * q.t.ncols, col, n);
    if ((rows = reply(&b, buf, size, rows)) >= 0 && q.news) {
        snprintf(read, sizeof read, "%d", q.t.nrows);
        set_param("RouteLogRead", read);
    }
    free_table(&q.t);
    return rows;
}

EXPORT int SetDeviceData(void *h, const char *name, const char *data, const char *options)
{
    table t;
    char *text = strdup(data), **line, *pair[MAXCOLS], *eq;
    int i, j, n, col, err = 0;
    CHECK(h);
    n = count_lines(text);
    line = malloc(n * sizeof *line);
    n = split(text, '\n', line, n);
    if (!load_table(name, &t, n))
        err = ERR_ARG;
    for (i = 0; i < n && !err; i++) {
        char **row = t.cells + t.nrows * t.ncols;
        if (!*line[i])
            continue;
        for (j = 0; j < t.ncols; j++)
            row[j] = "";
        for (j = split(line[i], '\t', pair, MAXCOLS); j-- && !err;)
            if (!(eq = strchr(pair[j], '=')) || (*eq = 0, (col = find_col(&t, pair[j])) < 0))
                err = ERR_ARG;
            else if (strchr(eq + 1, ','))
                err = ERR_DATA;
            else
                row[col] = eq + 1;
        t.nrows++;
    }
    if (!err && !save_table(&t))
        err = ERR_DEVICE;
    free_table(&t);
    free(line);
    free(text);
    return err ? fail(err) : 0;
}

EXPORT int DeleteDeviceData(void *h, const char *name, const char *data, const char *options)
{
    query q;
    int i, kept = 0, ret;
    CHECK(h);
    if (!open_query(&q, name, data, ""))
        return fail(ERR_ARG);
    for (i = 0; i < q.t.nrows; i++)
        if (!matches(&q, i))
            memmove(q.t.cells + kept++ * q.t.ncols, q.t.cells + i * q.t.ncols, q.t.ncols * sizeof *q.t.cells);
    q.t.nrows = kept;
    ret = save_table(&q.t) ? 0 : fail(ERR_DEVICE);
    free_table(&q.t);
    return ret;
}

/* A file sent to the reader, such as a firmware update, lands in its folder under its own name. */
EXPORT int SetDeviceFileData(void *h, const char *name, const char *buf, int size, const char *options)
{
    CHECK(h);
    return write_file(name, buf, size) ? 0 : fail(ERR_DEVICE);
}
