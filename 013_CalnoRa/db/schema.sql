/* Base schema of CWNPFB: the tables and procedures that stood before the first upgrade step
   of the Server Manager (clsUpgrade_4_0_0_2). The Server Manager's upgrade brings it on. */
SET TERM ^ ;
SET TERM ; ^

/* Which engine holds the data: DB_TYPE 0 Firebird, 1 SQL Server (SQL_REG_DETAILS then holds
   the encrypted SQL Server login). */
CREATE TABLE DATABASE_SELECTION_TABLE (
    DB_ID INTEGER NOT NULL PRIMARY KEY,
    DB_TYPE INTEGER DEFAULT 0,
    SQL_REG_DETAILS VARCHAR(1000)
);
INSERT INTO DATABASE_SELECTION_TABLE (DB_ID, DB_TYPE) VALUES (1, 0);
COMMIT;
