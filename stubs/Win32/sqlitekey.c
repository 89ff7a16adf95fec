/* STAND-IN, not SQLite's codec: the Linux build of System.Data.SQLite's interop has no encryption, so
   sqlite3_key/sqlite3_rekey (a connection's Password= and ChangePassword) are missing. These accept any key
   and leave the database unencrypted. */
int sqlite3_key(void *db, const void *key, int len) { return 0; }
int sqlite3_rekey(void *db, const void *key, int len) { return 0; }
