/*
 * Builds the text of three ALTER PROCEDURE statements for the device list table and returns each
 * one as a string; executing them is left to the caller. Each method joins its lines with
 * Environment.NewLine. The methods share no state, so they can be called in any order. Each
 * procedure first looks for an existing device by comparing PRODUCT_ID with UPPER on both sides,
 * so the check ignores case. The procedures differ in what they do when a device already exists
 * and in where the computer id comes from.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        /// <summary>
        /// DEVICE_IMPORT_LIST_AP only inserts, and only when no PRODUCT_ID matches, ignoring case.
        /// The computer is the first COMPUTER_ID that GROUP_PC_VIEW gives for GROUP_ID. COMPUTER_ID
        /// is declared with no default, so it stays NULL when the group has no rows. In that case
        /// the first COMPUTER_TABLE row is used, and if that is also NULL nothing is inserted. A
        /// group whose first COMPUTER_ID is 0 or less also inserts nothing. In every path without
        /// an insert, including an existing device, RET_VAL stays 0. This procedure has no SUSPEND.
        /// </summary>
        public string ALTER_STORED_PROCEDURE_DEVICE_IMPORT_LIST_AP()
        {
          // RET_VAL is read back from the inserted row through RETURNING, so it is always the new
          // row's id.
          string query = 
              " ALTER PROCEDURE DEVICE_IMPORT_LIST_AP( " +
	          Environment.NewLine+ "   GROUP_ID INTEGER, " +
					Environment.NewLine+ "   PRODUCT_ID VARCHAR(300), " +
					Environment.NewLine+ "   PRODUCT_DESC VARCHAR(500), " +
					Environment.NewLine+ "   DEVICE_TYPE SMALLINT, " +
					Environment.NewLine+ "   LAST_CONNECTED TIMESTAMP) " +
				Environment.NewLine+ " RETURNS( " +
					Environment.NewLine+ "   RET_VAL INTEGER) " +
				Environment.NewLine+ " AS " +
					Environment.NewLine+ " DECLARE VARIABLE DEVICE_COUNT INTEGER; " +
				Environment.NewLine+ " DECLARE VARIABLE COMPUTER_ID INTEGER; " +
				Environment.NewLine+ " BEGIN    " +
					Environment.NewLine+ "      DEVICE_COUNT = 0;    " +
					Environment.NewLine+ "      RET_VAL = 0;    " +
					Environment.NewLine+ "      SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;    " +
					Environment.NewLine+ "      IF (DEVICE_COUNT = 0) THEN    " +
					Environment.NewLine+ "      BEGIN    " +
					Environment.NewLine+ "       SELECT FIRST 1 COMPUTER_ID FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUP_ID INTO :COMPUTER_ID;    " +
					Environment.NewLine+ "       IF(COMPUTER_ID>0 OR COMPUTER_ID IS NULL )THEN    " +
					Environment.NewLine+ "       \tBEGIN    " +
					Environment.NewLine + "           IF(COMPUTER_ID IS NULL) THEN   " +
                    Environment.NewLine + "           BEGIN   " +
                    Environment.NewLine + "           COMPUTER_ID= (SELECT FIRST 1 COMPUTER_ID FROM COMPUTER_TABLE);   " +
                     Environment.NewLine + "           END   " +
                     Environment.NewLine + "           IF(COMPUTER_ID IS NOT NULL) THEN   " +
                     Environment.NewLine + "            BEGIN  "+
					Environment.NewLine+ "       \t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)    " +
					Environment.NewLine+ "       \t\tVALUES(:COMPUTER_ID,:PRODUCT_ID,:PRODUCT_DESC, :DEVICE_TYPE,:LAST_CONNECTED)    " +
					Environment.NewLine+ "              RETURNING DEVICELIST_ID INTO :RET_VAL;    " +
                    Environment.NewLine + "          END  "+
					Environment.NewLine+ "      \t END    " +
					Environment.NewLine+ "       END    " +
					Environment.NewLine+ "     END ";
            // Example: GROUP_ID 5 whose first view row has COMPUTER_ID 0 fails the COMPUTER_ID>0
            // test, so the call returns RET_VAL 0 and adds no row.
            return query;
        }

        /// <summary>
        /// DEVICE_PUT_LIST_AP inserts a new device or updates an existing one. It takes PRODUCT_ID
        /// as VARCHAR(256), while the other two procedures take 300. For a new device with
        /// IS_RECEIVED = 0, only the product id, description and type are stored. Any other
        /// IS_RECEIVED value also stores COMPUTER_ID and LAST_CONNECTED. The procedure ends with
        /// SUSPEND, so it yields one RET_VAL row.
        /// </summary>
        public string ALTER_STORED_PROCEDURE_DEVICE_PUT_LIST_AP() {
            // Only the existence count uses UPPER. The id lookup after an insert and the UPDATE
            // both use plain equality. Example: a stored "abc" called with "ABC" gives a count of
            // 1, so no insert happens, the UPDATE matches no row and RET_VAL stays 0. On the
            // update path RET_VAL is always 0, and PRODUCT_DESC is left unchanged.
            string query =
                " ALTER PROCEDURE DEVICE_PUT_LIST_AP( " +
	          Environment.NewLine+ "   COMPUTER_ID INTEGER, " +
					Environment.NewLine+ "   PRODUCT_ID VARCHAR(256), " +
					Environment.NewLine+ "   PRODUCT_DESC VARCHAR(500), " +
					Environment.NewLine+ "   DEVICE_TYPE SMALLINT, " +
					Environment.NewLine+ "   IS_RECEIVED SMALLINT, " +
					Environment.NewLine+ "   LAST_CONNECTED TIMESTAMP) " +
				Environment.NewLine+ " RETURNS( " +
					Environment.NewLine+ "   RET_VAL INTEGER) " +
				Environment.NewLine+ " AS " +
					Environment.NewLine+ " DECLARE VARIABLE DEVICE_COUNT INTEGER; " +
				Environment.NewLine+ " BEGIN   " +
					Environment.NewLine+ "     DEVICE_COUNT = 0;   " +
					Environment.NewLine+ "     RET_VAL = 0;   " +
					Environment.NewLine+ "     SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;   " +
					Environment.NewLine+ "     IF (DEVICE_COUNT = 0) THEN   " +
					Environment.NewLine+ "     BEGIN   " +
					Environment.NewLine+ "          IF (IS_RECEIVED = 0) THEN   " +
					Environment.NewLine+ "          BEGIN   " +
					Environment.NewLine+ "               INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE)   " +
					Environment.NewLine+ "               VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE);   " +
					Environment.NewLine+ "          END   " +
					Environment.NewLine+ "          ELSE   " +
					Environment.NewLine+ "          BEGIN   " +
					Environment.NewLine+ "               INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED)   " +
					Environment.NewLine+ "               VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :COMPUTER_ID, :LAST_CONNECTED);   " +
					Environment.NewLine+ "          END   " +
					Environment.NewLine+ "          SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :RET_VAL;   " +
					Environment.NewLine+ "     END   " +
					Environment.NewLine+ "     ELSE   " +
					Environment.NewLine+ "     BEGIN   " +
					Environment.NewLine+ "          UPDATE DEVICELIST_TABLE SET COMPUTER_ID = :COMPUTER_ID, DEVICE_TYPE = :DEVICE_TYPE, LAST_CONNECTED =   " +
					Environment.NewLine+ "          :LAST_CONNECTED WHERE PRODUCT_ID = :PRODUCT_ID;   " +
					Environment.NewLine+ "     END   " +
					Environment.NewLine+ "     SUSPEND;   " +
					Environment.NewLine+ "   END ";
            return query;
        }

         /// <summary>
         /// Builds the ALTER for IMPORT_DEVICE_LIST_AP. A known device has its computer and
         /// last-connected time updated, and its id is returned. Otherwise a row is inserted and
         /// the inserted row's id is returned.
         /// </summary>
         public string ALTER_STORED_PROCEDURE_IMPORT_DEVICE_LIST_AP() { 
                    // DEVICELISTID defaults to 0, so a SELECT INTO that finds no row leaves it at
                    // 0 and control goes to the insert branch. The lookup is a singleton SELECT,
                    // so two stored rows that differ only in case make the SELECT fail. Example:
                    // an existing id 42 updates COMPUTER_ID and LAST_CONNECTED on row 42 and
                    // returns 42. PRODUCT_DESC and DEVICE_TYPE are not changed on that path.
                    string query=  " ALTER PROCEDURE IMPORT_DEVICE_LIST_AP( " +
	Environment.NewLine+ "   COMPUTER_ID INTEGER, " +
					Environment.NewLine+ "   PRODUCT_ID VARCHAR(300), " +
					Environment.NewLine+ "   PRODUCT_DESC VARCHAR(500), " +
					Environment.NewLine+ "   DEVICE_TYPE SMALLINT, " +
					Environment.NewLine+ "   LAST_CONNECTED TIMESTAMP) " +
				Environment.NewLine+ " RETURNS( " +
					Environment.NewLine+ "   RET_VAL INTEGER) " +
				Environment.NewLine+ " AS " +
				Environment.NewLine+ " DECLARE VARIABLE DEVICELISTID INTEGER DEFAULT 0; " +
				Environment.NewLine+ " BEGIN      " +
					Environment.NewLine+ "        RET_VAL = 0;      " +
					Environment.NewLine+ "         SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICELISTID;    " +
					Environment.NewLine+ "        IF (DEVICELISTID > 0) THEN  " +
					Environment.NewLine+ "         BEGIN  " +
					Environment.NewLine+ "            UPDATE DEVICELIST_TABLE SET COMPUTER_ID= :COMPUTER_ID , LAST_CONNECTED=:LAST_CONNECTED WHERE DEVICELIST_ID = :DEVICELISTID;              " +
					Environment.NewLine+ "            RET_VAL= DEVICELISTID;    " +
					Environment.NewLine+ "         END    " +
					Environment.NewLine+ "        ELSE IF (DEVICELISTID = 0 OR DEVICELISTID IS NULL) THEN      " +
					Environment.NewLine+ "        BEGIN      " +
					Environment.NewLine+ "         \tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED)      " +
					Environment.NewLine+ "         \tVALUES(:COMPUTER_ID,:PRODUCT_ID,:PRODUCT_DESC, :DEVICE_TYPE,:LAST_CONNECTED)   " +
					Environment.NewLine+ "            RETURNING DEVICELIST_ID INTO :RET_VAL;       " +
					Environment.NewLine+ "        END          " +
					Environment.NewLine+ "       END; ";
                    // Unlike DEVICE_IMPORT_LIST_AP, this procedure uses the COMPUTER_ID it is
                    // given as is, with no group lookup or fallback.
                    return query;
         }

    }
}
