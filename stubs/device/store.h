/* Stand-in for the patrol reader behind plcommpro.dll and RadioLib.dll: what both libraries share.
   The reader keeps its parameters and tables as text files in one folder, named by the environment
   variable PATROL_DEVICE_DIR, else the folder "Device" beside the library (that is, beside the exe). */
#ifndef STORE_H
#define STORE_H

#define EXPORT __attribute__((visibility("default")))

/* Error codes; -16 is the one the program gives a meaning of its own ("keep polling"). */
#define ERR_DEVICE -1  /* no reader: its folder or a file cannot be reached, or no radio port */
#define ERR_ARG    -3  /* unknown table, field, parameter or command */
#define ERR_SPACE  -4  /* the reply does not fit the caller's buffer */
#define ERR_DATA   -5  /* a value the reader cannot keep */
#define ERR_WAIT   -16 /* an enrolment still waits for a card */

typedef struct { char *s; int len, cap; } sbuf;

void sb_printf(sbuf *b, const char *fmt, ...);
int split(char *s, char sep, char **out, int max);
int dev_ready(void);
char *read_file(const char *name);
int write_file(const char *name, const char *data, int size);
int remove_file(const char *name);
int get_param(const char *key, char *value, int size);
int set_param(const char *key, const char *value);

#endif
