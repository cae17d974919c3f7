/* 010 Firebird to SQL Server migration (FBtoSQL.exe): the tables its Firebird-side steps read that
   neither the base schema nor the Server Manager's upgrade creates. Loaded after the upgrade.
   PROFILE_OBJECT_TABLE, read by the SET_PROFILE_*_MIGRATION procedures that
   clsBelrerix.Create_MigrationTable creates, comes with parts/008.sql. */
