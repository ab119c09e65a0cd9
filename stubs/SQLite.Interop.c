/* Stand-in for System.Data.SQLite's native SQLite.Interop on linux-arm64, over the system's libsqlite3:
   the calls that the jobs reach, under the hashed names that the managed code looks up. */
#include <sqlite3.h>
#include <string.h>

/* The EF6 provider's INSERT, UPDATE and DELETE SQL calls last_rows_affected(). */
static void last_rows_affected(sqlite3_context *c, int n, sqlite3_value **v)
{
    sqlite3_result_int(c, sqlite3_changes(sqlite3_context_db_handle(c)));
}

/* A string that an *_interop call returns comes with its length. */
static const char *with_len(const char *s, int *len)
{
    *len = s ? (int)strlen(s) : 0;
    return s;
}

int SIfcfad09d1b0a60ec(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(file, db, flags, vfs);
    return rc ? rc : sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
}
int SIa069da76968b7553(int op, void *a, void *b) { return sqlite3_config(op, a, b); }
int SI8e33e5864c547f3f(sqlite3 *db, int ms) { return sqlite3_busy_timeout(db, ms); }
int SIdca7c218fe9393fb(sqlite3 *db, const char *sql, int n, sqlite3_stmt **stmt, const char **rest, int *nRest)
{
    int rc = sqlite3_prepare_v2(db, sql, n, stmt, rest);
    *nRest = n - (int)(*rest - sql);
    return rc;
}
int SI31a566678d8c54ab(sqlite3_stmt *s) { return sqlite3_bind_parameter_count(s); }
int SIf8ee6276be88ce12(sqlite3_stmt *s) { return sqlite3_column_count(s); }
int SIdbbe1b52f304f379(sqlite3_stmt *s) { return sqlite3_finalize(s); }
int SI9c6d7cd7b7d38055(sqlite3_stmt *s) { return sqlite3_step(s); }
int SI6e6c544c028b2de9(sqlite3 *db) { return sqlite3_changes(db); }
int SI00b5de0dbe05adc8(void) { return sqlite3_libversion_number(); }
int SI7a4943591207dd14(sqlite3_stmt *s) { return sqlite3_reset(s); }
int SIb4089165600bb7f5(sqlite3_stmt *s) { return sqlite3_stmt_readonly(s); }
const char *SIa9b758d3ae2e9aea(sqlite3_stmt *s, int i, int *len) { return with_len(sqlite3_bind_parameter_name(s, i), len); }
int SI3d45b939740dff51(sqlite3 *db) { return sqlite3_get_autocommit(db); }
int SI2bc16556d60ccfcd(sqlite3_stmt *s, int i, const char *v, int n, void (*d)(void *)) { return sqlite3_bind_text(s, i, v, n, d); }
const char *SI64119fb980b7e962(sqlite3_stmt *s, int i, int *len) { return with_len(sqlite3_column_name(s, i), len); }
const char *SI8dd2c969f2a6a31e(sqlite3_stmt *s, int i, int *len) { return with_len(sqlite3_column_decltype(s, i), len); }
int SI4983499b64278231(sqlite3_stmt *s, int i) { return sqlite3_column_type(s, i); }
sqlite3_int64 SIf8364af380546f2d(sqlite3_stmt *s, int i) { return sqlite3_column_int64(s, i); }
int SI46481015c7f49c68(sqlite3_stmt *s, int i, sqlite3_int64 v) { return sqlite3_bind_int64(s, i, v); }
int SIbff6307869d58daf(sqlite3_stmt *s, int i) { return sqlite3_column_int(s, i); }
const char *SIe2cb515ade8c0235(sqlite3_stmt *s, int i, int *len) { return with_len((const char *)sqlite3_column_text(s, i), len); }
int SIde347320a2d725fa(sqlite3_stmt *s, int i, int v) { return sqlite3_bind_int(s, i, v); }
int SIa1d7e21a548b910c(sqlite3 *db) { return sqlite3_close_v2(db); }
const char *SI9bf461db9bf83c22(sqlite3 *db, int *len) { return with_len(sqlite3_errmsg(db), len); }
