/*
 * Builds the SQL for one database upgrade step that moves a per-group executable list into two
 * tables. The first is a shared list of executables keyed by a generated BID; the second is a
 * detail table that links each list row to a group and carries a SHOW flag. Most methods only put
 * one statement in the shared strQuery field or in a local variable and return it; two methods run
 * statements themselves through cwDB. The list column DEFAULT_ drives the rest: rows with 0 or 2
 * are given to groups, rows with 2 get SHOW 1, and rows with 1 come from single groups. Order
 * matters: tables, then generators, triggers, keys, list rows and detail rows. The last methods
 * add email and settings columns and a procedure that reads and writes them by a selector code.
 */
using System;
using System.Linq;
using System.Data;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Holds no state besides the last query text, so each method's result depends only on which
    /// method is called, not on earlier calls. The one exception is
    /// INSERT_BROWSERLIST_DET_TABLE_DEFAULT, whose result depends on the rows already in the
    /// database.
    /// </summary>
    public class clsUpgrade_5_2_6_0
    {
        /// <summary>
        /// Most statement builders write this field and then return it, so it always holds whatever
        /// was built last. Methods that declare their own local strQuery, strQuerys or strQury
        /// leave the field unchanged. INSERT_BROWSERLIST_DET_TABLE_DEFAULT reuses it for every
        /// SELECT and INSERT it runs.
        /// </summary>
        private string strQuery = "";
        /// <summary>
        /// Creates the browserlist bc(BID) table.
        /// <para> Table stores all the predefined list applications.</para>
        /// <para> BID ( BIGINT NOT NULL, </para>
        /// <para>      EXE_NAME( VARCHAR(2000), </para>
        /// <para>      EXE_DESC( VARCHAR(2000),</para>
        /// <para>      DEFAULT_ ( SMALLINT NOT NULL  DEFAULT 0 )</para>
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_TABLE_BC()
        {
            // The table is created without any key. BID is NOT NULL but has no default value, so
            // every insert depends on the BI_BROWSERLIST_BC_BID trigger to fill it. The primary
            // key comes later from CREATE_BROWSERLIST_TABLE_BC_PK, and the detail table's foreign
            // key cannot be added before that key exists.
            strQuery = "CREATE TABLE BROWSERLIST_TABLE_BC (BID BIGINT  NOT NULL," +
                                                           "EXE_NAME VARCHAR(2000) ," +
                                                           "EXE_DESC VARCHAR(2000) ," +
                                                           "DEFAULT_ SMALLINT DEFAULT 0 NOT NULL);";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_table_bc generator.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_TABLE_BC_GEN()
        {
            // The generator is only a counter, and nothing reads it until the trigger built by
            // CREATE_BROWSERLIST_TABLE_BC_TRIGGER does. This statement must run before that
            // trigger is created, because the trigger body names the generator and cannot compile
            // without it.
            strQuery = "CREATE GENERATOR BROWSERLIST_BC_BID_GEN";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_table_bc generator trigger.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_TABLE_BC_TRIGGER()
        {
            // Before each insert, a NULL BID is replaced by GEN_ID(BROWSERLIST_BC_BID_GEN, 1),
            // which advances the generator by one and returns the new value. A BID supplied by the
            // caller is kept and does not advance the generator. Example: with the generator at
            // 12, an insert without BID gets 13 and the generator then holds 13; a later insert
            // with BID 5 stores 5 and leaves the generator at 13. POSITION 0 makes this trigger
            // run before any other before-insert trigger on the table that has a higher position.
            strQuery = "CREATE TRIGGER BI_BROWSERLIST_BC_BID FOR BROWSERLIST_TABLE_BC " +
                       " ACTIVE BEFORE  " +
                       " INSERT  POSITION 0 " +
                       " AS " +
                       " BEGIN  " +
                       " IF (NEW.BID IS NULL) THEN " +
                       "      NEW.BID = GEN_ID(BROWSERLIST_BC_BID_GEN, 1); END; ";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_table_bc primary key.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_TABLE_BC_PK()
        {
            // Must run before CREATE_BROWSERLIST_DET_TABLE_BC_FK, because that foreign key
            // references BID and needs BID to be a primary or unique key. Adding the key fails if
            // BID already holds duplicate values, for example when rows were inserted with
            // explicit BIDs that collide with generated ones.
            strQuery = "ALTER TABLE BROWSERLIST_TABLE_BC ADD PRIMARY KEY (BID);";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_det_table.
        /// <para> Table stores the applications list which needs to allow or block for each group.</para>
        /// <para> BLD_ID ( BIGINT NOT NULL,</para>
        /// <para> BID ( BIGINT NOT NULL, </para>
        /// <para> GROUP_ID ( INTEGER NOT NULL,  </para>
        /// <para> SHOW ( SMALLINT NOT NULL DEFAULT 0 )</para>
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_DET_TABLE()
        {
            // Each row links one list entry (BID) to one group (GROUP_ID). SHOW takes 0 whenever
            // an insert leaves it out, as INSERT_BROWSERLIST_DET_TABLE_DEFAULT and
            // INSERT_BROWSERLIST_DET_TABLE_CUSTOMAPPLICATION do. No constraint here stops the same
            // BID and GROUP_ID pair from appearing twice; the procedures that need one row per
            // pair check it themselves with COUNT before inserting.
            strQuery = "CREATE TABLE BROWSERLIST_DET_TABLE_BC (BLD_ID BIGINT  NOT NULL," +
                                                               "BID BIGINT  NOT NULL," +
                                                               "GROUP_ID INTEGER  NOT NULL," +
                                                               "SHOW SMALLINT DEFAULT 0 NOT NULL);";
            return strQuery;
        }
        /// <summary>
        /// Creates the browserlist_det_table_bc generator.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_DET_TABLE_BC_GEN()
        {
            // A counter separate from the list generator, so BLD_ID values and BID values advance
            // independently. Like the list generator, it must exist before the trigger that reads
            // it is created.
            strQuery = "CREATE GENERATOR BROWSERLIST_DET_BC_BLD_ID_GEN";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_det_table_bc generator trigger.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_DET_TABLE_BC_TRIGGER()
        {
            // Same pattern as the list trigger: an insert with a NULL BLD_ID receives the
            // generator's next value, and an explicit BLD_ID is kept. Example: if the generator
            // holds 99, a detail insert that gives only BID, GROUP_ID and SHOW is stored with
            // BLD_ID 100. Every detail insert in this file leaves BLD_ID out, so all of them
            // depend on this trigger being in place first.
            strQuery = "CREATE TRIGGER BI_BROWSERLIST_DET_BC_BLD_ID FOR BROWSERLIST_DET_TABLE_BC " +
                       " ACTIVE BEFORE  " +
                       " INSERT  POSITION 0 " +
                       " AS " +
                       " BEGIN  " +
                       " IF (NEW.BLD_ID IS NULL) THEN " +
                       "      NEW.BLD_ID = GEN_ID(BROWSERLIST_DET_BC_BLD_ID_GEN, 1); END; ";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_det_table_bc primary key.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_DET_TABLE_BC_PK()
        {
            // The primary key covers BLD_ID alone, so it does not make BID and GROUP_ID pairs
            // unique. Adding it fails if rows with duplicate BLD_IDs were inserted before the
            // trigger existed.
            strQuery = "ALTER TABLE BROWSERLIST_DET_TABLE_BC ADD PRIMARY KEY (BLD_ID);";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_det_table_bc foreign key
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_DET_TABLE_BC_FK()
        {
            // With ON DELETE CASCADE, deleting a list row also removes every detail row that
            // points at its BID, in every group; this is how REMOVE_OUTLOOK_BROWSERLIST clears
            // detail rows together with list rows. Adding the constraint needs the list table's
            // primary key, and it fails if any existing detail row holds a BID that has no list
            // row.
            strQuery = "ALTER TABLE BROWSERLIST_DET_TABLE_BC ADD CONSTRAINT FK_BROWSERLIST_DET_BC FOREIGN KEY (BID) REFERENCES BROWSERLIST_TABLE_BC(BID) ON DELETE CASCADE;";
            return strQuery;
        }

        /// <summary>
        /// Creates the browserlist_det_table_bc group foreign key.
        /// </summary>
        /// <returns></returns>
        public string CREATE_BROWSERLIST_DET_TABLE_BC_GROUP__ID_FK()
        {
            // Deleting a group cascades to its detail rows. The constraint needs GROUP_ID to be a
            // primary or unique key of GROUP_TABLE, and every existing detail row must already
            // name a group that exists.
            strQuery = "ALTER TABLE BROWSERLIST_DET_TABLE_BC ADD CONSTRAINT FK_BROWSERLIST_DET_BC2 FOREIGN KEY (GROUP_ID) REFERENCES GROUP_TABLE(GROUP_ID) ON DELETE CASCADE;";
            return strQuery;
        }
        /// <summary>
        /// Creates the BC_DEFAULT list put group trigger
        /// </summary>
        /// <returns></returns>
        public string CREATE_TRIGGER_BC_DEFAULTLIST_PUT_GROUP()
        {
            // The local strQuery shadows the field, so the field keeps its previous text. After
            // each new group is inserted, the trigger walks every list row whose DEFAULT_ is 0 or
            // 2 and adds one detail row for the new group: SHOW 1 for DEFAULT_ 2, otherwise 0.
            // Rows with DEFAULT_ 1 are skipped. Example: the list holds BID 4 (DEFAULT_ 2), BID 8
            // (0) and BID 50 (1); inserting group 9 adds (4, 9, SHOW 1) and (8, 9, SHOW 0).
            // Environment.NewLine keeps each PSQL line separate.
            string strQuery = " CREATE TRIGGER BC_DEFAULTLIST_PUT_GROUP " +
                              " FOR GROUP_TABLE" + Environment.NewLine +
                              " ACTIVE AFTER INSERT " + Environment.NewLine +
                              " POSITION 2 " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE VARIABLE BID INTEGER; " + Environment.NewLine +
                              " DECLARE VARIABLE DEFAULT_ SMALLINT; " + Environment.NewLine +
                              " DECLARE VARIABLE SHOW SMALLINT; " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              "   /* INSERT DEFAULT LIST TO DET TABLE ON CREATING GROUP. */ " + Environment.NewLine +
                              "   FOR SELECT BT.BID,BT.DEFAULT_ FROM BROWSERLIST_TABLE_BC BT  " + Environment.NewLine +
                              " \t  WHERE BT.DEFAULT_ = 0 OR BT.DEFAULT_ =2 INTO :BID, :DEFAULT_ " + Environment.NewLine +
            "   DO " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            " \t   IF(DEFAULT_ = 2) THEN  " + Environment.NewLine +
            " \t     BEGIN " + Environment.NewLine +
            " \t   \t   SHOW = 1; " + Environment.NewLine +
            " \t     END  " + Environment.NewLine +
            " \t   ELSE  " + Environment.NewLine +
            " \t     BEGIN " + Environment.NewLine +
            " \t   \t   SHOW = 0; " + Environment.NewLine +
            " \t     END " + Environment.NewLine +
            " \t    " + Environment.NewLine +
            " \t   INSERT INTO BROWSERLIST_DET_TABLE_BC (BID,GROUP_ID,SHOW) VALUES(:BID,NEW.GROUP_ID,:SHOW); " + Environment.NewLine +
            " \t END " + Environment.NewLine +
            " END; ";
            return strQuery;
        }

        /// <summary>
        /// Creates the BC_DET_REM_GROUPID trigger.
        /// </summary>
        /// <returns></returns>
        public string CREATE_TRIGGER_BC_DET_REM_GROUPID()
        {
            // After a group is deleted, this trigger removes every detail row carrying
            // OLD.GROUP_ID, so a deleted group leaves no links behind. List rows themselves are
            // never touched, including rows added only for that group. The local strQuery shadows
            // the field.
            string strQuery = " CREATE TRIGGER BC_DET_REM_GROUPID FOR GROUP_TABLE " + Environment.NewLine +
                                 " ACTIVE AFTER DELETE " + Environment.NewLine +
                                 " POSITION 2 " + Environment.NewLine +
                                 " AS " + Environment.NewLine +
                                 " BEGIN " + Environment.NewLine +
                                 " \t/* DELETE DEFAULT LIST TO DET TABLE ON CREATING GROUP. */ " + Environment.NewLine +
                                 " \tDELETE FROM BROWSERLIST_DET_TABLE_BC BDT WHERE BDT.GROUP_ID = OLD.GROUP_ID; " + Environment.NewLine +
                                 " END ";
            return strQuery;
        }

        /// <summary>
        /// Inserts the default browserlist bc.
        /// </summary>
        /// <returns></returns>
        public string INSERT_DEFAULT_BROWSERLIST_TABLE_BC()
        {
            // Copies every row of DEFAULT_BROWSER_LIST_TABLE. DEFAULT_ is left out, so each copy
            // is stored with 0, and BID comes from the trigger in whatever order the SELECT
            // returns rows. This must follow the table and trigger creation, because BID is NOT
            // NULL and has no default of its own.
            strQuery = "INSERT INTO BROWSERLIST_TABLE_BC (EXE_NAME,EXE_DESC) " +
                       " SELECT EXE_NAME,EXE_DESC FROM DEFAULT_BROWSER_LIST_TABLE ";
            return strQuery;
        }

        /// <summary>
        /// Inserts  the custom browserlist bc.
        /// </summary>
        /// <returns></returns>
        public string INSERT_CUSTOM_BROWSERLIST_TABLE_BC()
        {
            // Rows copied from GROUP_BROWSERLIST_TABLE are marked DEFAULT_ 1, which keeps them out
            // of the group trigger and the default procedures. DISTINCT applies to the whole
            // selected row, not just EXE_NAME. Example: 'a.exe' listed with descriptions 'A' and
            // 'B' gives two list rows, while 'a.exe' with the same description in three groups
            // gives one.
            strQuery = "INSERT INTO BROWSERLIST_TABLE_BC (EXE_NAME,EXE_DESC,DEFAULT_) " +
                       "SELECT DISTINCT(EXE_NAME),EXE_DESC, 1 FROM GROUP_BROWSERLIST_TABLE ";
            return strQuery;
        }

        /// <summary>
        /// Inserts the Iexplorer.exe mui into browserlist bc table
        /// </summary>
        /// <returns></returns>
        public string INSERT_BROWSERLIST_IEXPLORER_MUI_EXE()
        {
            // Adds one fixed executable row with DEFAULT_ 0 and a trigger-assigned BID. EXE_NAME
            // has no uniqueness rule, so running this twice stores two rows.
            // UPDATE_DEFAULT_STATUS_IEXPLORER_MUI_EXE later moves this row to DEFAULT_ 2.
            strQuery = "INSERT INTO BROWSERLIST_TABLE_BC (EXE_NAME, EXE_DESC,DEFAULT_) " + Environment.NewLine +
                       " VALUES ('Iexplore.exe.mui','Microsoft Internet Explorer',0)";
            return strQuery;
        }
        /// <summary>
        /// Updates existing 10 default exe default status to 2
        /// The default exe status is changed during this upgrade.
        /// </summary>
        /// <returns></returns>
        public string UPDATE_DEFAULT_STATUS_BC()
        {
            // Marks ten list rows as DEFAULT_ 2 by fixed BID values. Which executables change
            // therefore depends on the BIDs the generator handed out during the earlier inserts,
            // and ids with no row are simply skipped. After this, the group trigger and the
            // default procedures give these rows SHOW 1. The local strQuery shadows the field.
            string strQuery = "UPDATE BROWSERLIST_TABLE_BC SET DEFAULT_ = 2 WHERE BID IN (4,5,6,7,31,32,33,34,35,36)";
            return strQuery;
        }

        /// <summary>
        /// Updates the iexplore.exe.mui default status to 2
        /// </summary>
        /// <returns></returns>
        public string UPDATE_DEFAULT_STATUS_IEXPLORER_MUI_EXE()
        {
            // Matches on both name and description, with UPPER on each side so letter case does
            // not matter. Every matching row is updated, so a duplicate left by running
            // INSERT_BROWSERLIST_IEXPLORER_MUI_EXE twice is also set to 2.
            strQuery = "UPDATE BROWSERLIST_TABLE_BC SET DEFAULT_ = 2 " + Environment.NewLine +
                       " WHERE UPPER(EXE_NAME) = UPPER('Iexplore.exe.mui') AND UPPER(EXE_DESC) = UPPER('Microsoft Internet Explorer')";
            return strQuery;
        }
        /// <summary>
        /// Updates sho status or 10 exes to show in browser list.
        /// </summary>
        /// <returns></returns>
        public string UPDATE_DEFAULT_SHOW_BC()
        {
             // Sets SHOW 1 for the same ten BIDs in every group's detail rows. It only changes
             // rows that already exist, so it has an effect only after the detail table has been
             // filled for existing groups.
             string strQuery = "UPDATE BROWSERLIST_DET_TABLE_BC SET SHOW = 1 WHERE BID IN (4,5,6,7,31,32,33,34,35,36)";
             return strQuery;
        }

        /// <summary>
        /// Inserts a browserlist_det_table with default list exes.
        /// </summary>
        /// <returns></returns>
        public bool INSERT_BROWSERLIST_DET_TABLE_DEFAULT()
        {
            // Starts as false and becomes true only when every query has run without throwing;
            // this is the only result the caller sees.
            bool blFlag = false;
            cwDB objDB = new cwDB();
            DataTable dtGrp = new DataTable();
            DataTable dtExe = new DataTable();
            string strGrpID = "";

            try
            {
                // Reads every group id and every DEFAULT_ 0 list id once, then inserts their cross
                // product one row at a time. Example: 3 groups and 5 such rows give 15 INSERT
                // statements. Rows already moved to DEFAULT_ 2 or marked 1 are left out, so
                // whether this runs before or after UPDATE_DEFAULT_STATUS_BC changes which rows
                // the groups receive.
                strQuery = "SELECT GROUP_ID FROM GROUP_TABLE";
                // Tables[0] takes the first table of the returned DataSet, which holds the rows of
                // the single SELECT.
                dtGrp = objDB.FillDataSet(strQuery).Tables[0];
                strQuery = "SELECT BID FROM BROWSERLIST_TABLE_BC WHERE DEFAULT_=0 ";
                dtExe = objDB.FillDataSet(strQuery).Tables[0];

                for (int i = 0; i < dtGrp.Rows.Count; i++)
                {
                    // The id is turned into text and placed in the SQL as a numeric literal;
                    // GROUP_ID is INTEGER, so its text is digits only.
                    strGrpID = dtGrp.Rows[i]["GROUP_ID"].ToString();
                    for (int j = 0; j < dtExe.Rows.Count; j++)
                    {
                        // SHOW is left out and defaults to 0, and BLD_ID comes from the detail
                        // trigger. No existing-row check is made, so a pair that is already
                        // present gets a second row.
                        strQuery = "INSERT INTO BROWSERLIST_DET_TABLE_BC (BID, GROUP_ID) " +
                                    "VALUES (" + dtExe.Rows[j]["BID"].ToString() + "," + strGrpID + ")";
                        objDB.ExecuteQuery(strQuery);
                    }
                }
                // Also reached when there are no groups or no DEFAULT_ 0 rows: the loops then run
                // zero times and the method reports success.
                blFlag = true;
            }
            catch (Exception)
            {
                // Any exception from reading or inserting ends up here and becomes false, and its
                // details are dropped. Rows inserted before the failure are not removed by this
                // method.
                blFlag = false;
            }
            return blFlag;
        }

        /// <summary>
        /// Inserts browserlist_det_table.
        /// </summary>
        public void INSERT_BROWSERLIST_DET_TABLE_CUSTOMAPPLICATION()
        {
            // Links each list row to every group whose GROUP_BROWSERLIST_TABLE entry has the same
            // EXE_NAME. The join uses exact equality, so it is case-sensitive, unlike the UPPER
            // comparisons elsewhere. Example: if group 3 lists 'x.exe' and the list holds two
            // 'x.exe' rows, group 3 gets two detail rows. SHOW defaults to 0. Run it after
            // INSERT_CUSTOM_BROWSERLIST_TABLE_BC so that the names are present in the list table.
            strQuery = "INSERT INTO BROWSERLIST_DET_TABLE_BC (BID, GROUP_ID) " + Environment.NewLine +
                       " SELECT BLT.BID, GT.GROUP_ID FROM BROWSERLIST_TABLE_BC BLT " + Environment.NewLine +
                       "  INNER JOIN GROUP_BROWSERLIST_TABLE GBT ON GBT.EXE_NAME = BLT.EXE_NAME  " + Environment.NewLine +
                       "  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GBT.GROUP_ID";

            // Unlike INSERT_BROWSERLIST_DET_TABLE_DEFAULT, this method has no try/catch and
            // returns nothing, so a failure reaches the caller as an exception.
            cwDB objDB = new cwDB();
            objDB.ExecuteQuery(strQuery);
        }

        #region Routines

        /// <summary>
        /// Alters GROUP_BROWSERLIST_GET_EXES procedure to use browserlist bc table.
        /// </summary>
        /// <returns></returns>
        public string ALTER_GROUP_BROWSERLIST_GET_EXES_BC()
        {
            // Returns one row for every detail row of the group, whatever its SHOW value, with BID
            // renamed to EXE_ID. A group with no detail rows returns no rows, and a pair stored
            // twice is returned twice.
            strQuery = "ALTER PROCEDURE GROUP_BROWSERLIST_GET_EXES (GROUP_ID INTEGER) " + Environment.NewLine +
                       " RETURNS(EXE_ID INTEGER,EXE_NAME VARCHAR(100),EXE_DESC VARCHAR(150),DEFAULT_ SMALLINT) " + Environment.NewLine +
                       " AS " + Environment.NewLine +
                       " BEGIN  " + Environment.NewLine +
                       "   FOR SELECT BLT.BID, BLT.EXE_NAME,BLT.EXE_DESC, BLT.DEFAULT_ FROM BROWSERLIST_TABLE_BC BLT  " + Environment.NewLine +
                       "       INNER JOIN BROWSERLIST_DET_TABLE_BC BDT  ON BDT.BID = BLT.BID  " + Environment.NewLine +
                       "       WHERE  BDT.GROUP_ID = :GROUP_ID " + Environment.NewLine +
                       "       INTO :EXE_ID, :EXE_NAME, :EXE_DESC, :DEFAULT_ " + Environment.NewLine +
                       "    DO  " + Environment.NewLine +
                       "    BEGIN  " + Environment.NewLine +
                       "      SUSPEND;  " + Environment.NewLine +
                       "    END  " + Environment.NewLine +
                       " END;";

            return strQuery;
        }

        /// <summary>
        /// Alters GROUP_BROWSERLIST_PUT_EXE procedure to use saparate application tables.
        /// </summary>
        /// <returns></returns>
        public string ALTER_GROUP_BROWSERLIST_PUT_EXE_BC()
        {
            // Finds or creates the list row for EXE_NAME, then makes it visible for the group. The
            // name check is case-insensitive; a new row gets DEFAULT_ 1 and a trigger BID.
            // MAX(BID) picks the newest row when several share the name. If no detail row exists
            // for that BID and GROUP_ID, one is inserted with SHOW 1; otherwise every matching row
            // is set to SHOW 1. Example: 'App.EXE' exists as BID 40 and group 3 has no link, so
            // the call inserts (40, 3, SHOW 1) and the list is unchanged.
            strQuery = "ALTER PROCEDURE GROUP_BROWSERLIST_PUT_EXE(EXE_NAME VARCHAR(100),EXE_DESC VARCHAR(150),  GROUP_ID INTEGER)  " + Environment.NewLine +
                       "\tRETURNS(RET_VAL INTEGER)  " + Environment.NewLine +
                       "AS  " + Environment.NewLine +
                       "DECLARE VARIABLE BID BIGINT DEFAULT 0;  " + Environment.NewLine +
                       "DECLARE VARIABLE EXECOUNT INTEGER DEFAULT 0;  " + Environment.NewLine +
                       "BEGIN   " + Environment.NewLine +
                       "   " + Environment.NewLine +
                       "  SELECT COUNT(BID) FROM BROWSERLIST_TABLE_BC WHERE UPPER(EXE_NAME) = UPPER(:EXE_NAME) INTO :EXECOUNT;   " + Environment.NewLine +
                       "  IF(:EXECOUNT = 0) THEN   " + Environment.NewLine +
                       "   BEGIN   " + Environment.NewLine +
                       "     INSERT INTO BROWSERLIST_TABLE_BC (EXE_NAME,EXE_DESC,DEFAULT_) VALUES (:EXE_NAME, :EXE_DESC,1);   " + Environment.NewLine +
                       "   END   " + Environment.NewLine +
                       "  " + Environment.NewLine +
                       "  SELECT MAX(BID) FROM BROWSERLIST_TABLE_BC WHERE UPPER(EXE_NAME) = UPPER(:EXE_NAME) INTO :BID;       " + Environment.NewLine +
                       "   " + Environment.NewLine +
                       "  SELECT COUNT(BLD_ID) FROM BROWSERLIST_DET_TABLE_BC BDT WHERE BDT.BID = :BID AND BDT.GROUP_ID = :GROUP_ID INTO :EXECOUNT; " + Environment.NewLine +
                       "  " + Environment.NewLine +
                       "  IF(:EXECOUNT = 0) THEN " + Environment.NewLine +
                       "    BEGIN " + Environment.NewLine +
                       "      INSERT INTO BROWSERLIST_DET_TABLE_BC (BID,GROUP_ID, SHOW) VALUES(:BID,:GROUP_ID,1);   " + Environment.NewLine +
                       "    END " + Environment.NewLine +
                       "  ELSE " + Environment.NewLine +
                       "    BEGIN " + Environment.NewLine +
                       "      UPDATE BROWSERLIST_DET_TABLE_BC BDT SET BDT.SHOW = 1 WHERE BDT.BID = :BID AND BDT.GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                       "    END " + Environment.NewLine +
                       " END;";

            return strQuery;
        }

        /// <summary>
        /// Alters GROUP_BROWSERLIST_GET_EXE_NAMES procedure to use browserlist bc table.
        /// </summary>
        /// <returns></returns>
        public string ALTER_GROUP_BROWSERLIST_GET_EXE_NAMES_BC()
        {
            // Same join and filter as GROUP_BROWSERLIST_GET_EXES, but it also returns the detail
            // row's SHOW as SHOW_ and puts the columns in a different order: name, description,
            // BID, DEFAULT_, SHOW_.
            strQuery = "ALTER PROCEDURE GROUP_BROWSERLIST_GET_EXE_NAMES(GROUP_ID INTEGER) RETURNS (EXE_NAME VARCHAR(100),EXE_DESC VARCHAR(150), BID INTEGER, DEFAULT_ SMALLINT , SHOW_ SMALLINT ) " + Environment.NewLine + 
                       " AS " + Environment.NewLine +
                       " BEGIN      " + Environment.NewLine +
                       " \t FOR SELECT BTB.EXE_NAME, BTB.EXE_DESC, BTB.BID, BTB.DEFAULT_ ,BDT.SHOW FROM BROWSERLIST_TABLE_BC BTB " + Environment.NewLine +
                       "          INNER JOIN BROWSERLIST_DET_TABLE_BC BDT ON BDT.BID = BTB.BID WHERE BDT.GROUP_ID = :GROUP_ID " + Environment.NewLine +
                       " \t\t INTO :EXE_NAME, :EXE_DESC, :BID, :DEFAULT_, :SHOW_  " + Environment.NewLine +
                       " \t DO      " + Environment.NewLine +
                       "  \t BEGIN      " + Environment.NewLine +
                       " \t     SUSPEND;      " + Environment.NewLine +
                       " \t END       " + Environment.NewLine +
                       " END";
            return strQuery;
        }

        /// <summary>
        /// Alters GROUP_BROWSERLIST_REMOVE_EXE procedure to use application table.
        /// </summary>
        /// <returns></returns>
        public string ALTER_GROUP_BROWSERLIST_REMOVE_EXE_BC()
        {
            // EXE_ID is matched against BID. Only the link between this group and the executable
            // is removed: the list row stays, even for DEFAULT_ 1 entries, and links to other
            // groups are not affected. A pair with no row deletes nothing and raises no error.
            strQuery = "ALTER PROCEDURE GROUP_BROWSERLIST_REMOVE_EXE(EXE_ID INTEGER, GROUP_ID INTEGER)  " + Environment.NewLine +
                       " AS " + Environment.NewLine +
                       " BEGIN  " + Environment.NewLine +
                       "  " + Environment.NewLine +
                       "   DELETE FROM BROWSERLIST_DET_TABLE_BC WHERE BID = :EXE_ID AND GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                       " END;";

            return strQuery;
        }

        /// <summary>
        /// Alters the copy key setings.
        /// </summary>
        /// <returns></returns>
        public string ALTER_COPY_SET_SETTING_BC()
        {
            // The procedure first checks that SOURCE exists in GROUP_TABLE with the given
            // GROUP_TYPE. If it does not, TEMP_GROUP_ID stays NULL, nothing is copied and no row
            // is returned, because the only SUSPEND sits inside that check. Otherwise the one IF
            // block matching SETTING runs, and then a single row with RET_VAL 1 is returned. Most
            // blocks delete DESTINATION's rows for that setting and insert SOURCE's. SETTING 6
            // instead inserts or updates per category and deletes nothing, and 9 and 10 copy one
            // column. A SETTING with no block, such as 5, copies nothing but still returns 1.
            string strQuerys = @"   ALTER PROCEDURE COPY_SET_SETTING_BC( SETTING INTEGER, SOURCE INTEGER,    
                            DESTINATION INTEGER, GROUP_TYPE INTEGER)RETURNS( RET_VAL INTEGER)    
                          AS    
                          DECLARE VARIABLE EXE_ID INTEGER;    
                          DECLARE VARIABLE URL_ID INTEGER;    
                          DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;    
                          DECLARE VARIABLE DAILY_WEEKLY SMALLINT;    
                          DECLARE VARIABLE WEEKDAYS SMALLINT;    
                          DECLARE VARIABLE MONTHS SMALLINT;    
                          DECLARE VARIABLE SCH_TYPE SMALLINT;    
                          DECLARE VARIABLE SCHEDULER_TYPE SMALLINT;    
                          DECLARE VARIABLE INTERNET_STATE SMALLINT;    
                          DECLARE VARIABLE START_TIME TIME;    
                          DECLARE VARIABLE STOP_TIME TIME;    
                          DECLARE VARIABLE SCH_TIME TIME;    
                          DECLARE VARIABLE PORT_NUMBER INTEGER;    
                          DECLARE VARIABLE FILTER_TYPE INTEGER;    
                          DECLARE VARIABLE PORT_TYPE VARCHAR(30);    
                          DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT;    
                          DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT;    
                          DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT;    
                          DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT;    
                          DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT;    
                          DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT;    
                          DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT;    
                          DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT;    
                          DECLARE VARIABLE EXE_NAME VARCHAR(100);    
                          DECLARE VARIABLE EXE_DESC VARCHAR(150);    
                          DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;    
                          DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;    
                          DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT;    
                          DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;    
                          DECLARE VARIABLE SCHEDULE_TYPE INTEGER;    
                          DECLARE VARIABLE TIMER_TYPE INTEGER;    
                          DECLARE VARIABLE ON_INTERNET SMALLINT;    
                          DECLARE VARIABLE RUN_STARTUP SMALLINT;    
                          DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;    
                          DECLARE VARIABLE SET_INTERNET_ON SMALLINT;    
                          DECLARE VARIABLE PROTECT_CLIENT SMALLINT;    
                          DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20);    
                          DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;    
                          DECLARE VARIABLE DEVICE_LOCK INTEGER;    
                          DECLARE VARIABLE ENABLE SMALLINT;    
                          DECLARE VARIABLE TEMP_GROUP_ID INTEGER;    
                          DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE GROUP_SHT_TIME INTEGER;    
                          DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200);    
                          DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT;    
                          DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER;    
                          DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER;    
                          DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;    
                          DECLARE VARIABLE REDIRECT_URL VARCHAR(255);    
                          DECLARE VARIABLE EXECOUNT INTEGER;    
                          DECLARE VARIABLE BROWSER_EXE_NAME VARCHAR(100);    
                          DECLARE VARIABLE BROWSER_EXE_DESC VARCHAR(150);    
                          DECLARE VARIABLE CATEGORY_COUNT INTEGER;    
                          DECLARE VARIABLE CATEGORY_ID INTEGER;    
                          DECLARE VARIABLE FILTER_STATUS SMALLINT;    
                          DECLARE VARIABLE QUOTA INTEGER;    
                          DECLARE VARIABLE QUOTA_MESSAGE VARCHAR(100);    
                          DECLARE VARIABLE QUOTA_SESSION INTEGER;    
                          DECLARE VARIABLE QUOTA_ON SMALLINT;    
                          DECLARE VARIABLE TEMP_QUOTA INTEGER;    
                          DECLARE VARIABLE USER_NOTIFICATION SMALLINT;    
                          DECLARE VARIABLE TEMP_QUOTA_DATE DATE;    
                          DECLARE VARIABLE NOTIFY_TIME INTEGER;    
                          DECLARE VARIABLE GROUP_CATEGORY_ID INTEGER;    
                          DECLARE VARIABLE ENABLE_CATEGORY_FILTER SMALLINT;    
                          DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);    
                          DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;    
                          DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);    
                          DECLARE VARIABLE BLOCKED_CATEGORY_ID SMALLINT;    
                          DECLARE VARIABLE HTTPS_MODE SMALLINT;  
                          DECLARE VARIABLE SAFE_SEARCH SMALLINT;    
                          DECLARE VARIABLE BID BIGINT;   
                          DECLARE VARIABLE SHOW SMALLINT; 
                          BEGIN    
                          RET_VAL = 0;    
                          SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;    
                          IF (TEMP_GROUP_ID IS NOT NULL) THEN    
                          BEGIN    
                          /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/    
                          /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/    
                          IF (SETTING = 1) THEN    
                          BEGIN    
                               /* COPY INTERNET SETTINGS */    
                               /* FIRST SCHEDULER  */    
                               DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1;    
                               FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE  FROM GROUP_SCHEDULER_TABLE    
                               WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE)    
                                  VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE);    
                                  IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN    
                                  BEGIN    
                                       /* COPY CUSTOM ALLOWED LIST SETTINGS*/    
                                       SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;    
                                       FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID    
                                       DO BEGIN    
                                          INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID);    
                                       END    
                                       URL_ID = NULL;    
                                  END    
                                  ELSE IF(CUSTOM_SCHEDULE = 3) THEN    
                                  BEGIN    
                                       SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;    
                                       FOR SELECT CATEGORY_ID FROM CUSTOM_CATEGORY_BLKLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :BLOCKED_CATEGORY_ID    
                                       DO BEGIN    
                                          INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID, CATEGORY_ID) VALUES(:GROUP_SCHEDULER_ID2, :BLOCKED_CATEGORY_ID);    
                                       END    
                                       BLOCKED_CATEGORY_ID = NULL;    
                                  END    
                               END    
                               /* SECOND INTERNET SETTINGS */    
                               SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON,QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,    
                               TEMP_QUOTA_DATE,NOTIFY_TIME FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0    
                               INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET,:QUOTA,:QUOTA_MESSAGE,:QUOTA_SESSION,:QUOTA_ON,:TEMP_QUOTA,:USER_NOTIFICATION,    
                               :TEMP_QUOTA_DATE,:NOTIFY_TIME;    
                               UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD,    
                               PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET,QUOTA=:QUOTA,QUOTA_MESSAGE=:QUOTA_MESSAGE,QUOTA_SESSION=:QUOTA_SESSION,QUOTA_ON=:QUOTA_ON,TEMP_QUOTA=:TEMP_QUOTA,USER_NOTIFICATION=:USER_NOTIFICATION,    
                               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE,NOTIFY_TIME=:NOTIFY_TIME  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0;    
                               SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS;    
                               UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE;    
                                /*SET WARNING MESSAGES*/    
                                 SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM    
                                 GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO :URL_FILTER_MESSAGE, :ENABLE_URL_MESSAGE, :REDIRECT_URL;    
                                 UPDATE GROUP_SETTINGS_TABLE SET URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE, ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE,    
                                 REDIRECT_URL = :REDIRECT_URL WHERE GROUP_ID = :DESTINATION;    
                               END    
                          IF (SETTING = 2) THEN    
                          BEGIN    
                               /* COPY URL FILTER */    
                               DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION;    
                               DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION;    
                               FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);    
                               END    
                               FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);    
                               END    
                               /* ENABLE BIT  URL*/    
                               SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    
                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION;    
                          END    
                          IF (SETTING = 3) THEN    
                          BEGIN    
                               /* COPY APP BLOCKER */    
                               DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION;    
                               FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID);    
                               END    
                                /* ENABLE BIT APP  */    
                               SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    
                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION;    
                               /* APP BLOCKER SCHEDULER */    
                                DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2;    
                               FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME  FROM GROUP_SCHEDULER_TABLE    
                               WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE)    
                                  VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE);    
                               END    
                                 /* ENABLE BIT APP SCH */    
                              SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;    
                               UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION;    
                          END    
                          IF (SETTING=4) THEN    
                          BEGIN    
                          /* PORTS SETTINGS */    
                               DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION;    
                               FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE    
                               DO    
                               BEGIN    
                                  INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE);    
                               END    
                          END    
                          IF (SETTING=6) THEN    
                          BEGIN    
                          /*DOWNLOAD FILTER SETTINGS */    
                           FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS    
                          DO    
                          BEGIN    
                                SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT;    
                                 IF (CATEGORY_COUNT=0) THEN    
                                 /*INSERT THE DETAILS*/    
                                 BEGIN    
                                  INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS) VALUES (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS);    
                                 END    
                                 ELSE    
                                 /*UPDATE THE DETAILS*/    
                                 BEGIN    
                                  UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION;    
                                 END    
                                 END    
                          END    
                          IF (SETTING=7) THEN        
                          BEGIN        
                              /*SET BROWESERLIST APPLICATION SETTINGS*/        
                             DELETE FROM BROWSERLIST_DET_TABLE_BC BLDT WHERE (BLDT.GROUP_ID = :DESTINATION); 
                                                                             
                              FOR SELECT BLT.BID, BLDT.SHOW FROM BROWSERLIST_TABLE_BC BLT     
                                INNER JOIN BROWSERLIST_DET_TABLE_BC BLDT ON BLDT.BID=BLT.BID  WHERE BLDT.GROUP_ID=:SOURCE INTO :BID, :SHOW     
                              DO       
                                BEGIN     
                                    INSERT INTO BROWSERLIST_DET_TABLE_BC (BID, GROUP_ID, SHOW ) VALUES (:BID,:DESTINATION,:SHOW);     
                                END    
                          END        
                          IF (SETTING=8) THEN    
                          BEGIN    
                            /*SET CATEGORY FILTER SETTINGS*/    
                                 DELETE FROM GROUP_URL_CATEGORY_TABLE_BC WHERE (GROUP_ID = :DESTINATION);    
                                 SELECT  CATEGORY_ENABLE,CATEGORY_FILTER_MESSAGE,CF_MESSAGE_TYPE,CF_REDIRECT_URL FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE    
                                 INTO :ENABLE_CATEGORY_FILTER,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL;    
                                 UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER, CATEGORY_FILTER_MESSAGE = :CATEGORY_FILTER_MESSAGE,    
                                    CF_MESSAGE_TYPE = :CF_MESSAGE_TYPE, CF_REDIRECT_URL = :CF_REDIRECT_URL WHERE GROUP_ID=:DESTINATION;    
                                 FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE GROUP_ID=:SOURCE INTO :GROUP_CATEGORY_ID    
                                    DO    
                                    BEGIN    
                                      INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID) VALUES (:GROUP_CATEGORY_ID,:DESTINATION);    
                                    END    
                          END    
                          IF (SETTING=9) THEN    
                          BEGIN    
                               /*SET HTTPS FILTER SETTINGS*/    
                                 SELECT  HTTPS_FILTER_MODE FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :HTTPS_MODE;    
                                 UPDATE GROUP_SETTINGS_TABLE SET  HTTPS_FILTER_MODE=:HTTPS_MODE WHERE GROUP_ID=:DESTINATION;    
                          END   
                          IF (SETTING=10) THEN    
                          BEGIN    
                               /*SET SAFE SEARCH SETTINGS*/    
                                 SELECT  SAFE_SEARCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :SAFE_SEARCH;    
                                 UPDATE GROUP_SETTINGS_TABLE SET  SAFE_SEARCH=:SAFE_SEARCH WHERE GROUP_ID=:DESTINATION;    
                          END    
                          RET_VAL = 1;    
                          SUSPEND;    
                          END    
                          END ; ";
            // In SETTING 1, each copied schedule row with CUSTOM_SCHEDULE 1 or 2 (custom allowed
            // list) or 3 (category block list) takes MAX(GROUP_SCHEDULER_ID) right after its own
            // insert as the id of the new row. It then copies the source row's child entries under
            // that id and resets URL_ID or BLOCKED_CATEGORY_ID to NULL afterwards. In SETTING 7,
            // DESTINATION's detail rows are deleted and every SOURCE detail row is copied with its
            // SHOW value. Example: source rows (BID 4, SHOW 1) and (BID 8, SHOW 0) become the same
            // two pairs for DESTINATION, with new BLD_IDs.
            return strQuerys;
        }
        /// <summary>
        /// Alters BROWSER_GET_EXE_NAME_EXIST procedure to use the browserlist bc table.
        /// </summary>
        /// <returns></returns>
        public string ALTER_BROWSER_GET_EXE_NAME_EXIST_BC()
        {
            // Always returns exactly one row. STATUS starts at 0 and becomes 1 when at least one
            // list row's name matches EXE_NAME, ignoring case, whatever its DEFAULT_ value.
            // Example: 'CHROME.exe' against a stored 'chrome.EXE' gives INTCOUNT 1 and STATUS 1; a
            // name not in the list gives 0.
            string strQuery = "ALTER PROCEDURE BROWSER_GET_EXE_NAME_EXIST_BC(  EXE_NAME VARCHAR(100)) " + Environment.NewLine +
                              "   RETURNS(STATUS SMALLINT) " + Environment.NewLine +
                              "   AS " + Environment.NewLine +
                              "   DECLARE VARIABLE INTCOUNT INTEGER; " + Environment.NewLine +
                              "   BEGIN  " + Environment.NewLine +
                              "   \tSTATUS=0;  " + Environment.NewLine +
                              "   \tSELECT COUNT(EXE_NAME) FROM BROWSERLIST_TABLE_BC WHERE UPPER(EXE_NAME)=UPPER(:EXE_NAME) INTO :INTCOUNT;  " + Environment.NewLine +
                              "   \tIF(INTCOUNT>0) THEN  " + Environment.NewLine +
                              "         BEGIN  " + Environment.NewLine +
                              "   \t\tSTATUS=1;  " + Environment.NewLine +
                              "   \t  END  " + Environment.NewLine +
                              "   \tSUSPEND;  " + Environment.NewLine +
                              "    END";
            return strQuery;
        }

        /// <summary>
        /// Alters Get_BROWSERLIST_DEFAULT procedure to use the browserlist bc table.
        /// </summary>
        /// <returns></returns>
        public string ALTER_GET_BROWSERLIST_DEFAULT_BC()
        {
            // Returns only DEFAULT_ 0 rows, so rows moved to 2 by UPDATE_DEFAULT_STATUS_BC or
            // UPDATE_DEFAULT_STATUS_IEXPLORER_MUI_EXE, and rows marked 1, are not returned. Each
            // matching list row produces one result row.
            string strQuery = " ALTER PROCEDURE GET_BROWSERLIST_DEFAULT_BC  " + Environment.NewLine +
                              "  RETURNS(BID SMALLINT,EXE_NAME VARCHAR(100),EXE_DESC VARCHAR(200))  " + Environment.NewLine +
                              "   AS  " + Environment.NewLine +
                              "   BEGIN    " + Environment.NewLine +
                              "       FOR SELECT BID,EXE_NAME,EXE_DESC FROM BROWSERLIST_TABLE_BC WHERE DEFAULT_ = 0   " + Environment.NewLine +
                              "       INTO :BID,:EXE_NAME,:EXE_DESC    " + Environment.NewLine +
                              "       DO    " + Environment.NewLine +
                              "        BEGIN    " + Environment.NewLine +
                              "          SUSPEND;    " + Environment.NewLine +
                              "        END    " + Environment.NewLine +
                              "     END;";
            return strQuery;
        }

        /// <summary>
        /// Creates ADD_DEFAULT_BROWSERLIST_BYEXE precdure.
        /// </summary>
        /// <returns></returns>
        public string CREATE_ADD_DEFAULT_BROWSERLIST_BYEXE()
        {
            // Makes one list row visible for one group and returns the BLD_ID of the link. BLD_ID
            // is set to 0 first, then a missing pair is inserted with SHOW 1 or an existing one is
            // set to SHOW 1. The final SELECT reads the BLD_ID back, so a new link returns its
            // trigger-assigned id. Example: BID 8 and group 3 already linked as BLD_ID 120 with
            // SHOW 0 → SHOW becomes 1 and 120 is returned.
            string strQuery = " CREATE PROCEDURE ADD_DEFAULT_BROWSERLIST_BYEXE(EXE_ID INTEGER,GROUP_ID INTEGER) RETURNS(BLD_ID INTEGER)   " + Environment.NewLine +
                              " AS  " + Environment.NewLine +
                              " DECLARE VARIABLE BLD_COUNT INTEGER DEFAULT 0;  " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              "      " + Environment.NewLine +
                              "   SELECT COUNT(BDT.BLD_ID) FROM BROWSERLIST_DET_TABLE_BC BDT   " + Environment.NewLine +
                              "     WHERE BDT.BID= :EXE_ID AND BDT.GROUP_ID = :GROUP_ID INTO :BLD_COUNT;  " + Environment.NewLine +
                              "     " + Environment.NewLine +
                              "   BLD_ID =0;  " + Environment.NewLine +
                              "     " + Environment.NewLine +
                              "   IF(BLD_COUNT = 0) THEN  " + Environment.NewLine +
                              "     BEGIN  " + Environment.NewLine +
                              "       INSERT INTO BROWSERLIST_DET_TABLE_BC (BID,GROUP_ID, SHOW) VALUES (:EXE_ID,:GROUP_ID, 1); " + Environment.NewLine +
                              "     END    " + Environment.NewLine +
                              "   ELSE   " + Environment.NewLine +
                              "     BEGIN  " + Environment.NewLine +
                              "        UPDATE BROWSERLIST_DET_TABLE_BC BDT SET BDT.SHOW = 1 WHERE BDT.BID = :EXE_ID AND BDT.GROUP_ID = :GROUP_ID; " + Environment.NewLine +
                              "     END  " + Environment.NewLine +
                              "       " + Environment.NewLine +
                              "    SELECT BDT.BLD_ID FROM BROWSERLIST_DET_TABLE_BC BDT WHERE BDT.BID= :EXE_ID AND BDT.GROUP_ID = :GROUP_ID INTO :BLD_ID; " + Environment.NewLine +
                              "  \t  " + Environment.NewLine +
                              "   SUSPEND;  " + Environment.NewLine +
                              " END; ";
            return strQuery;
        }

        /// <summary>
        /// Creates RESET_BROWSERLIST_ALL_BYGROUP procedure
        /// </summary>
        /// <returns></returns>
        public string CREATE_RESET_BROWSERLIST_ALL_BYGROUP()
        {
            // For one group, goes through every DEFAULT_ 0 or 2 list row. SHOW starts at 0 and
            // becomes 1 for DEFAULT_ 2. A missing link is inserted with that SHOW. For an existing
            // link with SHOW 0, the stored SHOW is read back and written again, so it keeps its
            // current value; with SHOW 1 it is forced to 1. Example: BID 4 (DEFAULT_ 2, stored
            // SHOW 0) becomes 1; BID 8 (DEFAULT_ 0, stored SHOW 1) stays 1. DEFAULT_ 1 links are
            // never touched.
            string strQury = " CREATE PROCEDURE RESET_BROWSERLIST_ALL_BYGROUP(GROUP_ID INTEGER) " + Environment.NewLine +
                             " AS " + Environment.NewLine +
                             " DECLARE VARIABLE GROUPID INTEGER; " + Environment.NewLine +
                             " DECLARE VARIABLE B_ID INTEGER; " + Environment.NewLine +
                             " DECLARE VARIABLE COUNTID INTEGER; " + Environment.NewLine +
                             " DECLARE VARIABLE DEFAULT_ SMALLINT; " + Environment.NewLine +
                             " DECLARE VARIABLE SHOW SMALLINT; " + Environment.NewLine +
                             " BEGIN " + Environment.NewLine +
                             "   /* Procedure body */ " + Environment.NewLine +
                             "  FOR SELECT BLT.BID, BLT.DEFAULT_ FROM BROWSERLIST_TABLE_BC BLT WHERE BLT.DEFAULT_ = 0 OR BLT.DEFAULT_ = 2  INTO :B_ID, :DEFAULT_ " + Environment.NewLine +
                             "   " + Environment.NewLine +
                             " \t  DO " + Environment.NewLine +
                             "     \tBEGIN " + Environment.NewLine +
                             "     \t SHOW = 0; " + Environment.NewLine +
                             "     \t COUNTID =0 ; " + Environment.NewLine +
                             "     \t IF(DEFAULT_ = 2) THEN " + Environment.NewLine +
                             "     \t   BEGIN  " + Environment.NewLine +
                             "     \t      SHOW = 1; " + Environment.NewLine +
                             "     \t   END " + Environment.NewLine +
                             "            " + Environment.NewLine +
                             "          SELECT COUNT(BDT.BLD_ID) FROM BROWSERLIST_DET_TABLE_BC BDT WHERE BDT.BID = :B_ID AND BDT.GROUP_ID = :GROUP_ID INTO :COUNTID; " + Environment.NewLine +
                             "           " + Environment.NewLine +
                             "     \t IF(COUNTID = 0) THEN " + Environment.NewLine +
                             "     \t   BEGIN\t\t\t  " + Environment.NewLine +
                             "     \t\t INSERT INTO BROWSERLIST_DET_TABLE_BC (BID,GROUP_ID,SHOW) VALUES (:B_ID,:GROUP_ID, :SHOW); " + Environment.NewLine +
                             "     \t   END " + Environment.NewLine +
                             "          ELSE " + Environment.NewLine +
                             "     \t   BEGIN " + Environment.NewLine +
                                        "     \t\t IF(:SHOW =0) THEN  " + Environment.NewLine +
                             "     \t\t   BEGIN " + Environment.NewLine +
                             "     \t\t      SELECT BDT.SHOW FROM BROWSERLIST_DET_TABLE_BC BDT WHERE BDT.BID = :B_ID AND BDT.GROUP_ID = :GROUP_ID INTO :SHOW; " + Environment.NewLine +
                             "     \t\t   END " + Environment.NewLine +
                             "     \t    " + Environment.NewLine +
                             "              UPDATE BROWSERLIST_DET_TABLE_BC BDT SET BDT.SHOW = :SHOW WHERE BDT.BID = :B_ID AND BDT.GROUP_ID = :GROUP_ID ; " + Environment.NewLine +
                             "     \t   END " + Environment.NewLine +
                             "       END " + Environment.NewLine +
                             " END; ";
            return strQury;
        }

        /// <summary>
        /// Creates proceduere to insert new browserlist exes to existing groups.
        /// </summary>
        /// <returns></returns>
        public string INSERT_BROWSERLIST_TO_EXISTING_GROUP()
        {
            // The procedure it creates is named ADD_BCLIST_TO_GROUP, not the method's name. For
            // each group and each DEFAULT_ 0 or 2 list row it inserts a link, with SHOW_ 1 for
            // DEFAULT_ 2 and 0 otherwise. SHOW_ is reset to 0 after every insert so the next row
            // does not inherit a 1. No existing-row check is made: each call adds one row per
            // pair. Example: 2 groups and 3 such rows give 6 inserts.
            string strQuery = " CREATE PROCEDURE ADD_BCLIST_TO_GROUP " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE VARIABLE GROUPID BIGINT; " + Environment.NewLine +
                              " DECLARE VARIABLE BID BIGINT; " + Environment.NewLine +
                              " DECLARE VARIABLE DEFAULT_ SMALLINT; " + Environment.NewLine +
                              " DECLARE VARIABLE SHOW_ SMALLINT; " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " \tSHOW_ =0; " + Environment.NewLine +
                              " \tFOR SELECT GT.GROUP_ID FROM GROUP_TABLE GT INTO :GROUPID  " + Environment.NewLine +
                              " \t\tDO " + Environment.NewLine +
                              " \t\t  BEGIN " + Environment.NewLine +
                              " \t\t  \tFOR SELECT BT.BID, BT.DEFAULT_ FROM BROWSERLIST_TABLE_BC BT WHERE BT.DEFAULT_ =0 OR BT.DEFAULT_ =2  " + Environment.NewLine +
                              " \t\t\t INTO :BID, :DEFAULT_ " + Environment.NewLine +
                              " \t\t\t DO  " + Environment.NewLine +
                              " \t\t\t  BEGIN " + Environment.NewLine +
                              " \t\t\t    IF(DEFAULT_ = 2) THEN  " + Environment.NewLine +
                              " \t\t\t\t BEGIN  " + Environment.NewLine +
                              " \t\t\t\t   SHOW_ = 1;/*SHOW IN BROWSERLIST WINDOW*/ " + Environment.NewLine +
                              " \t\t\t\t END   " + Environment.NewLine +
                              " \t\t\t   " + Environment.NewLine +
                              " \t\t\t    INSERT INTO BROWSERLIST_DET_TABLE_BC (BID,GROUP_ID,SHOW) VALUES (:BID,:GROUPID, :SHOW_); " + Environment.NewLine +
                              " \t\t\t\t " + Environment.NewLine +
                              " \t\t\t\tSHOW_ = 0;/*DONT SHOW IN BROWSERLIST WINDOW*/ " + Environment.NewLine +
                              " \t\t\t  END " + Environment.NewLine +
                              " \t\t  END " + Environment.NewLine +
                              " \t " + Environment.NewLine +
                              "   SUSPEND; " + Environment.NewLine +
                              " END; ";

            return strQuery;

        }

        /// <summary>
        /// Alters GROUP_BROWSERLIST_SET_EXE procedure to use browser list bc table to 
        /// edit application.
        /// </summary>
        /// <returns></returns>
        public string ALTER_SP_CREATE_GROUP_BROWSERLIST_SET_EXE()
        {
            // Renames a list row only when it is not a default row. EXECOUNT counts the rows with
            // this BID and DEFAULT_ 0 or 2: when it is 0 the name and description are updated and
            // STATUS_ is 1, otherwise STATUS_ is 2 and nothing changes. A BID with no row also
            // counts 0, so the update touches nothing but STATUS_ is still 1. Example: BID 50 with
            // DEFAULT_ 1 is renamed, while BID 4 with DEFAULT_ 2 returns 2.
            string strQuery = " ALTER PROCEDURE GROUP_BROWSERLIST_SET_EXE( EXE_ID INTEGER, EXE_NAME VARCHAR(100), EXE_DESC VARCHAR(150)) " + Environment.NewLine +
                              " RETURNS( STATUS_ SMALLINT) " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " DECLARE VARIABLE EXECOUNT INTEGER; " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              "    STATUS_ = 0; " + Environment.NewLine +
                              "    EXECOUNT = 0; " + Environment.NewLine +
                              "     " + Environment.NewLine +
                              "   SELECT COUNT(BID) FROM BROWSERLIST_TABLE_BC WHERE BID=:EXE_ID AND (DEFAULT_ = 0 OR DEFAULT_ = 2)  " + Environment.NewLine +
                              "   INTO :EXECOUNT;  " + Environment.NewLine +
                              "    " + Environment.NewLine +
                              "   IF(EXECOUNT = 0) THEN " + Environment.NewLine +
                              "     BEGIN " + Environment.NewLine +
                              " \t    UPDATE BROWSERLIST_TABLE_BC SET EXE_NAME=:EXE_NAME,EXE_DESC=:EXE_DESC WHERE BID=:EXE_ID;  " + Environment.NewLine +
                              " \t    STATUS_ =1; " + Environment.NewLine +
                              "     END " + Environment.NewLine +
                              "   ELSE " + Environment.NewLine +
                              "     BEGIN " + Environment.NewLine +
                              " \t    STATUS_ = 2;    /*CANNOT UPDATE THE DEFAULT LIST*/ " + Environment.NewLine +
                              "     END " + Environment.NewLine +
                              "  END ";

            return strQuery;

        }

        /// <summary>
        /// Removes outlook.exe and outlook.exe.mui from the browserlist bc table.
        /// </summary>
        /// <returns></returns>
        public string REMOVE_OUTLOOK_BROWSERLIST()
        {
            // Deletes every list row with either of the two names, ignoring case. Through the
            // cascading foreign key on BID, every group's detail rows for those rows are deleted
            // as well. If no row matches, nothing changes.
            string strQuery = "DELETE FROM BROWSERLIST_TABLE_BC B WHERE (UPPER(B.EXE_NAME) = UPPER('OUTLOOK.EXE') OR UPPER(B.EXE_NAME) = UPPER('OUTLOOK.EXE.MUI'))";
            return strQuery;
        }
        /// <summary>
        /// ALTERS SETTINGS TABLE ADD DELETE_SAVED_FILES_DAYS INT DEFAULT 0
        /// </summary>
        /// <returns></returns>
        public string ALTER_TABLE_SETTINGS_TABLE_DELETE_SAVED_FILES()
        {
            // Adds the column that GET_EMAIL_CONFIGURATION reads with SEL_TYPE 1 and writes with
            // SEL_TYPE 2, always on the SETTINGS_ID 1 row. Like the other column additions, it
            // must run before that procedure is created, because the procedure body names the
            // column.
            string strQuery = "ALTER TABLE SETTINGS_TABLE ADD DELETE_SAVED_FILES_DAYS INT DEFAULT 0 NOT NULL; ";
            return strQuery;
        }
        /// <summary>
        /// ALTERS EMAIL_SETTINGS_TABLE ADD DISABLE_EMAIL SMALLINT DEFAULT 0
        /// </summary>
        /// <returns></returns>
        public string ALTER_TABLE_EMAIL_SETTINGS_DISABLE_EMAIL()
        {
            // Read by SEL_TYPE 3 into INTVAL1 and written by SEL_TYPE 4 from the DISABLE_EMAIL
            // parameter.
            string strQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD DISABLE_EMAIL SMALLINT DEFAULT 0 NOT NULL; ";
            return strQuery;
        }
        /// <summary>
        /// ALTERS EMAIL_SETTINGS_TABLE ADD ENABLE_SAVE SMALLINT DEFAULT 0
        /// </summary>
        /// <returns></returns>
        public string ALTER_TABLE_EMAIL_SETTINGS_ENABLE_SAVE()
        {
            // Read by SEL_TYPE 3 into INTVAL2 and written by SEL_TYPE 4 from the ENABLE_SAVE
            // parameter.
            string strQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD ENABLE_SAVE SMALLINT DEFAULT 0 NOT NULL; ";
            return strQuery;
        }
        /// <summary>
        /// ALTERS EMAIL_SETTINGS_TABLE ADD SAVE_TO_PATH VARCHAR (1000)
        /// </summary>
        /// <returns></returns>
        public string ALTER_TABLE_EMAIL_SETTINGS_SAVE_PATH()
        {
            // Nullable and without a default, so existing rows start with NULL here. Read by
            // SEL_TYPE 0 and 3, written by 4 and 5, and copied into DEFAULT_PATH by 8.
            string strQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD SAVE_TO_PATH VARCHAR(1000); ";
            return strQuery;
        }

        /// <summary>
        /// ALTER EMAIL_SETTINGS_TABLE ADD DEFAULT_PATH VARCHAR (1000)
        /// </summary>
        /// <returns></returns>
        public string ALTER_TABLE_EMAIL_SETTINGS_DEFAULT_PATH()
        {
            // Nullable path column, written by SEL_TYPE 6 from SAVE_PATH or by 8 from
            // SAVE_TO_PATH, and read by SEL_TYPE 7.
            string strQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD DEFAULT_PATH VARCHAR(1000); ";
            return strQuery;
        }
        /// <summary>
        /// ALTER EMAIL_SETTINGS_TABLE ADD LOCAL_CONSOLE SMALLINT DEFAULT 1
        /// </summary>
        /// <returns></returns>
        public string ALTER_TABLE_EMAIL_SETTINGS_LOCAL_CONSOLE()
        {
            // The only added column with a default of 1. SEL_TYPE 9 writes it from the SET_DAYS
            // parameter and SEL_TYPE 10 reads it into INTVAL1.
            string strQuery = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD LOCAL_CONSOLE SMALLINT DEFAULT 1 NOT NULL; ";
            return strQuery;
        }
        /// <summary>
        /// CREATE OR ALTER PROCEDURE GET_EMAIL_CONFIGURATION
        /// </summary>
        /// <returns></returns>
        public string CREATE_SP_GET_EMAIL_CONFIGURATION()
        {
            // Uses CREATE OR ALTER, so it works whether or not the procedure already exists.
            // SEL_TYPE chooses one action on the SETTINGS_ID 1 row. INTVAL1, INTVAL2 and
            // SAVED_PATH are first set to 0, 0 and an empty string. The read types suspend one row
            // for each matching row, so a missing row returns nothing; the write types return no
            // rows. The block comment sits between two string operands, so it is not part of the
            // SQL text.
            string strQuery = " CREATE OR ALTER PROCEDURE GET_EMAIL_CONFIGURATION( " + Environment.NewLine +
                              "   SEL_TYPE INTEGER, " + Environment.NewLine +
                              "   SET_DAYS INTEGER, " + Environment.NewLine +
                              "   DISABLE_EMAIL SMALLINT, " + Environment.NewLine +
                              "   ENABLE_SAVE SMALLINT, " + Environment.NewLine +
                              "   SAVE_PATH VARCHAR(1000)) " + Environment.NewLine +
                              " RETURNS( " + Environment.NewLine +
                              "   INTVAL1 INTEGER, " + Environment.NewLine +
                              "   INTVAL2 INTEGER, " + Environment.NewLine +
                              "   SAVED_PATH VARCHAR(1000)) " + Environment.NewLine +

                              /*
                              TYPE 0-- To get the email save path, 
                              TYPE 1-- To get the delete save files days count,
                              TYPE 2 -- To set the delete save files days count, 
                              TYPE 3 -- To get the email settings 
                              TYPE 4 -- To set the email settings 
                              TYPE 5 -- To set the email save path
                              TYPE 6 -- To set the default email save path
                              TYPE 7 -- To get the default save path
                              TYPE 8 -- To save the email save path to default
                              TYPE 9 -- To set Local console setting
                              TYPE 10 -- To get Local console setting        
                              */

                              " AS " + Environment.NewLine +
                              " BEGIN  " + Environment.NewLine +
                              "  INTVAL1=0;  " + Environment.NewLine +
                              "  INTVAL2=0;  " + Environment.NewLine +
                              "  SAVED_PATH='';  " + Environment.NewLine +
                              "  IF(SEL_TYPE=0) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  FOR SELECT SAVE_TO_PATH FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:SAVED_PATH   " + Environment.NewLine +
                              "  DO  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  SUSPEND;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=1) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  FOR SELECT DELETE_SAVED_FILES_DAYS FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:INTVAL1   " + Environment.NewLine +
                              "  DO  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  SUSPEND;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=2) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  UPDATE SETTINGS_TABLE SET DELETE_SAVED_FILES_DAYS=:SET_DAYS WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=3) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  FOR SELECT DISABLE_EMAIL, ENABLE_SAVE, SAVE_TO_PATH FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:INTVAL1, :INTVAL2,:SAVED_PATH  " + Environment.NewLine +
                              "  DO  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  SUSPEND;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=4) THEN   " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  IF(SAVE_PATH IS NULL OR CHARACTER_LENGTH(SAVE_PATH)<=0) THEN " + Environment.NewLine +
                              "  BEGIN " + Environment.NewLine +
                              "  UPDATE EMAIL_SETTINGS_TABLE SET DISABLE_EMAIL=:DISABLE_EMAIL, ENABLE_SAVE=:ENABLE_SAVE WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                              "  END " + Environment.NewLine +
                              "  ELSE " + Environment.NewLine +
                              "  BEGIN " + Environment.NewLine +
                              "  UPDATE EMAIL_SETTINGS_TABLE SET DISABLE_EMAIL=:DISABLE_EMAIL, ENABLE_SAVE=:ENABLE_SAVE ,SAVE_TO_PATH=:SAVE_PATH WHERE SETTINGS_ID=1;   " + Environment.NewLine +
                              "  END " + Environment.NewLine +
                              "  END   " + Environment.NewLine +
                              "  IF(SEL_TYPE=5) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  UPDATE EMAIL_SETTINGS_TABLE SET SAVE_TO_PATH=:SAVE_PATH WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=6) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  UPDATE EMAIL_SETTINGS_TABLE SET DEFAULT_PATH=:SAVE_PATH WHERE SETTINGS_ID=1;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=7) THEN  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  FOR SELECT DEFAULT_PATH FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:SAVED_PATH  " + Environment.NewLine +
                              "  DO  " + Environment.NewLine +
                              "  BEGIN  " + Environment.NewLine +
                              "  SUSPEND;  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  IF(SEL_TYPE=8) THEN " + Environment.NewLine +
                              "  BEGIN " + Environment.NewLine +
                              "  UPDATE EMAIL_SETTINGS_TABLE SET DEFAULT_PATH=SAVE_TO_PATH WHERE SETTINGS_ID=1; " + Environment.NewLine +
                              "  END " + Environment.NewLine +
                              "  IF(SEL_TYPE=9) THEN " + Environment.NewLine +
                              "  BEGIN " + Environment.NewLine +
                              "  UPDATE EMAIL_SETTINGS_TABLE SET LOCAL_CONSOLE=:SET_DAYS WHERE SETTINGS_ID=1; " + Environment.NewLine +
                              "  END " + Environment.NewLine +
                              "  IF(SEL_TYPE=10) THEN " + Environment.NewLine +
                              "  BEGIN " + Environment.NewLine +
                              "  FOR SELECT LOCAL_CONSOLE FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO:INTVAL1 " + Environment.NewLine +
                              "  DO " + Environment.NewLine +
                              "  BEGIN " + Environment.NewLine +
                              "  SUSPEND; " + Environment.NewLine +
                              "  END  " + Environment.NewLine +
                              "  END " + Environment.NewLine +
                              "  END;";
            // SEL_TYPE 4 updates SAVE_TO_PATH only when SAVE_PATH is non-NULL and longer than zero
            // characters. Example: DISABLE_EMAIL 1, ENABLE_SAVE 0 and SAVE_PATH '' change the two
            // flags and leave the stored path unchanged. SEL_TYPE 8 uses the unprefixed column
            // SAVE_TO_PATH, so it copies the stored path rather than the parameter. SEL_TYPE 9
            // uses SET_DAYS as the local console value.
            return strQuery;
        }
        /// <summary>
        /// Create SP VERIFY_EMAILSCHEDULER
        /// </summary>
        /// <returns></returns>
        public string CREATE_SP_VERIFY_EMAILSCHEDULER()
        {
            // Returns one row with the count from COUNT(*) over schedules whose
            // address is NULL or empty. COUNT(*) includes rows whose address is NULL.
            string strQuery = " CREATE PROCEDURE VERIFY_EMAILSCHEDULER " + Environment.NewLine +
                              " RETURNS( " + Environment.NewLine +
                              "   RETVAL INTEGER) " + Environment.NewLine +
                              " AS " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " FOR SELECT COUNT(*) FROM EMAIL_SCHEDULER_TABLE WHERE EMAIL_ADDRESSES IS NULL OR EMAIL_ADDRESSES='' " + Environment.NewLine +
                              " INTO: RETVAL " + Environment.NewLine +
                              " DO " + Environment.NewLine +
                              " BEGIN " + Environment.NewLine +
                              " SUSPEND; " + Environment.NewLine +
                              " END " + Environment.NewLine +
                              " END;";
            // An aggregate without GROUP BY always yields one row, so the loop suspends once. An
            // empty table or one with no matching schedules returns RETVAL 0 rather than no row.
            return strQuery;
        }

        #endregion
    }
}
