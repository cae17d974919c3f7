/* 010 Firebird to SQL Server migration (FBtoSQL.exe): the tables its Firebird-side steps read that
   neither the base schema nor the Server Manager's upgrade creates. Loaded after the upgrade.
   PROFILE_OBJECT_TABLE: the report profiles' objects, read by the SET_PROFILE_*_MIGRATION
   procedures that clsBelrerix.Create_MigrationTable creates; the columns those procedures read,
   as its _AP twin of the 4.1.0.7 upgrade holds them. */
CREATE TABLE PROFILE_OBJECT_TABLE (
  PROFILE_OBJECT_ID INTEGER NOT NULL PRIMARY KEY,
  OBJECT_ID INTEGER,
  PROFILE_ID INTEGER,
  OBJECT_TYPE SMALLINT);
COMMIT;
