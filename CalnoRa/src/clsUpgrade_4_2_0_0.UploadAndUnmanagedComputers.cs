/*
 * Supplies Firebird DDL text for one step of an upgrade. Each public method returns one ALTER
 * PROCEDURE statement as a string; none executes it, and the methods read no fields and need no
 * call order. Two methods redefine selectable procedures that pick computers by group, id, user or
 * caller-supplied IN lists, then stream upload details through a FOR EXECUTE STATEMENT loop. The
 * others redefine procedures that insert, update, read, list, delete or test rows of
 * UNMANAGED_TABLE, always matching COMPUTER_NAME case-insensitively. Because the text uses ALTER,
 * running it assumes each procedure already exists in the target database.
 */
using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Builds the body of UPLOAD_GET_SEL_COMPUTERS_BR purely from string literals, with nothing
        /// taken from arguments. Changing the parameter or RETURNS list here changes the
        /// procedure's signature, so every caller that passes inputs or reads the five output
        /// columns by position or name has to change with it.
        /// </summary>
        public String UPLOAD_GET_SEL_COMPUTERS_BR()
        {
            return " ALTER PROCEDURE UPLOAD_GET_SEL_COMPUTERS_BR( " + Environment.NewLine + 
                    "   COMPUTERGROUP_ID INTEGER, " + Environment.NewLine + 
                    "   COMPUTER_ID INTEGER DEFAULT NULL, " + Environment.NewLine + 
                    "   STRCOMPCONDITION VARCHAR(10000) CHARACTER SET NONE DEFAULT NULL, " + Environment.NewLine + 
                    "   STRGRPCONDITION VARCHAR(10000) CHARACTER SET NONE DEFAULT NULL) " + Environment.NewLine + 
                    " RETURNS( " + Environment.NewLine + 
                    "   COMPUTERID INTEGER, " + Environment.NewLine + 
                    "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE, " + Environment.NewLine + 
                    "   CONNECTION_STATUS SMALLINT, " + Environment.NewLine + 
                    "   UPLOADMESSAGE VARCHAR(255) CHARACTER SET NONE, " + Environment.NewLine + 
                    "   LAST_UPLOAD_TIME TIMESTAMP) " + Environment.NewLine + 
                    " AS " + Environment.NewLine + 
                    " DECLARE VARIABLE STRQRY VARCHAR(20500); " + Environment.NewLine + 
                    " BEGIN " + Environment.NewLine + 
                    "   " + Environment.NewLine + 
                    " IF (COMPUTERGROUP_ID <> 0) THEN " + Environment.NewLine + 
                    " BEGIN " + Environment.NewLine + 
                    " STRQRY = 'SELECT CT.COMPUTER_ID, " + Environment.NewLine + 
                    "        CT.COMPUTER_NAME, " + Environment.NewLine + 
                    "        CT.CONNECTION_STATUS, " + Environment.NewLine + 
                    "        RT.UPLOAD_MESSAGE, " + Environment.NewLine + 
                    "        RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                    "        FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    "        WHERE " + Environment.NewLine +
                    "        RT.OBJECT_TYPE=1 " + Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND " + Environment.NewLine + 
                    "        CF.EBR=1 "+ Environment.NewLine +
                    "        AND "+ Environment.NewLine +
                    "        RT.OBJECT_ID=CF.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        CT.GROUP_ID = ' || :COMPUTERGROUP_ID; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " ELSE IF (COMPUTER_ID <> 0) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " STRQRY = 'SELECT CT.COMPUTER_ID, " + Environment.NewLine +
                    "        CT.COMPUTER_NAME, " + Environment.NewLine + 
                    "        CT.CONNECTION_STATUS, " + Environment.NewLine + 
                    "        RT.UPLOAD_MESSAGE, " + Environment.NewLine + 
                    "        RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                    "        FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    "        WHERE " + Environment.NewLine +
                    "        RT.OBJECT_TYPE=1 " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND " + Environment.NewLine + 
                    "        CF.EBR=1 "+ Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        RT.OBJECT_ID=CF.COMPUTER_ID " + Environment.NewLine +
                    "        AND CT.COMPUTER_ID = ' || :COMPUTER_ID;" + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " ELSE IF (STRCOMPCONDITION <> '' AND STRGRPCONDITION <> '') THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " STRQRY = 'SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS, " + Environment.NewLine +
                    "        RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    "        WHERE RT.OBJECT_TYPE=1  AND " + Environment.NewLine +
                    "        RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND " + Environment.NewLine + 
                    "        CF.EBR=1 "+ Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        RT.OBJECT_ID=CF.COMPUTER_ID " + Environment.NewLine +
                    "        AND CT.GROUP_ID  IN ' || :STRGRPCONDITION || " + Environment.NewLine +
                    "        ' UNION ALL SELECT CT.COMPUTER_ID, CT.COMPUTER_NAME, CT.CONNECTION_STATUS, " + Environment.NewLine +
                    "        RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    "        WHERE RT.OBJECT_TYPE=1 AND RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND " + Environment.NewLine + 
                    "        CF.EBR=1 "+ Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        RT.OBJECT_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;" + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " ELSE IF (STRCOMPCONDITION <> '') THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " STRQRY = 'SELECT CT.COMPUTER_ID, " + Environment.NewLine +
                    "        CT.COMPUTER_NAME, " + Environment.NewLine + 
                    "        CT.CONNECTION_STATUS, " + Environment.NewLine + 
                    "        RT.UPLOAD_MESSAGE, " + Environment.NewLine + 
                    "        RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                    "        FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    "        WHERE " + Environment.NewLine +
                    "        RT.OBJECT_TYPE=1 " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND " + Environment.NewLine + 
                    "        CF.EBR=1 "+ Environment.NewLine +
                    "        AND " + Environment.NewLine + 
                    "        RT.OBJECT_ID=CF.COMPUTER_ID " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;" + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " ELSE IF (STRGRPCONDITION <> '') THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " STRQRY = 'SELECT CT.COMPUTER_ID, " + Environment.NewLine +
                    "        CT.COMPUTER_NAME, " + Environment.NewLine + 
                    "        CT.CONNECTION_STATUS, " + Environment.NewLine + 
                    "        RT.UPLOAD_MESSAGE, " + Environment.NewLine + 
                    "        RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                    "        FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    "        WHERE " + Environment.NewLine +
                    "        RT.OBJECT_TYPE=1 " + Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        RT.OBJECT_ID=CT.COMPUTER_ID "+ Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                    "        AND " + Environment.NewLine + 
                    "        CF.EBR=1 "+ Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        RT.OBJECT_ID=CF.COMPUTER_ID "+ Environment.NewLine +
                    "        AND " + Environment.NewLine +
                    "        CT.GROUP_ID  IN ' || :STRGRPCONDITION;" + Environment.NewLine +
                    " END "+ Environment.NewLine +
                    "   " + Environment.NewLine +
                    " FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTERID, " + Environment.NewLine +
                    "        :COMPUTERNAME, " + Environment.NewLine +
                    "        :CONNECTION_STATUS, " + Environment.NewLine +
                    "        :UPLOADMESSAGE, " + Environment.NewLine +
                    "        :LAST_UPLOAD_TIME " + Environment.NewLine +
                    "        DO " + Environment.NewLine +
                    "        BEGIN " + Environment.NewLine +
                    "        SUSPEND; " + Environment.NewLine +
                    "        END "+ Environment.NewLine +
                    " END;";
        }
        /// <summary>
        /// Builds the body of UPLOAD_GET_COMPUTERS_USER_BR. Unlike UPLOAD_GET_SEL_COMPUTERS_BR,
        /// none of its three parameters has a DEFAULT, so every call must pass USER_ID and both
        /// condition strings, even if they are 0 or empty.
        /// </summary>
        public String UPLOAD_GET_COMPUTERS_USER_BR()
        {
            // Branch order is USER_ID nonzero first, then both lists, then the computer list
            // alone, then the group list alone. The user-based paths join COMPUTER_USER_TABLE and
            // USER_TABLE, and keep only users with LOGIN_COUNT > 0 on computers where
            // LOGIN_STATUS=1. They take UPLOAD_MESSAGE and LAST_UPLOADED_TIME from the
            // REPORTER_TABLE row with OBJECT_TYPE=2 and OBJECT_ID equal to the user id, not from
            // the computer's own reporter row. A computer with several qualifying users therefore
            // yields one row per user. When both lists are given, the first half of the UNION ALL
            // filters on the user's GROUP_ID using user reporter rows, and the second half filters
            // on COMPUTER_ID using OBJECT_TYPE=1 computer rows. The same COMPUTERID can then
            // appear twice with different message and time values. The computer-list-only branch
            // uses computer reporter rows, while the group-only branch uses the user path. As with
            // the other procedure, the list strings must carry their own parentheses, e.g.
            // '(2,5)'.
            return   " ALTER PROCEDURE UPLOAD_GET_COMPUTERS_USER_BR( " + Environment.NewLine +
                      "   USER_ID INTEGER, " + Environment.NewLine +
                      "   STRCOMPCONDITION VARCHAR(10000) CHARACTER SET NONE, " + Environment.NewLine +
                      "   STRGRPCONDITION VARCHAR(10000) CHARACTER SET NONE) " + Environment.NewLine +
                      " RETURNS( " + Environment.NewLine +
                      "   COMPUTERID INTEGER, " + Environment.NewLine +
                      "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE, " + Environment.NewLine +
                      "   CONNECTION_STATUS SMALLINT, " + Environment.NewLine +
                      "   UPLOADMESSAGE VARCHAR(255) CHARACTER SET NONE, " + Environment.NewLine +
                      "   LAST_UPLOAD_TIME TIMESTAMP) " + Environment.NewLine +
                      " AS " + Environment.NewLine +
                      " DECLARE VARIABLE STRQRY VARCHAR(20500); " + Environment.NewLine +
                      " BEGIN " + Environment.NewLine +
                      " IF (USER_ID <> 0) THEN " + Environment.NewLine +
                      " BEGIN " + Environment.NewLine +
                      " STRQRY = ' SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                      "     FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                      "     WHERE " + Environment.NewLine +
                      "      UT.LOGIN_COUNT > 0 " + Environment.NewLine + 
                      "        AND " + Environment.NewLine +
                      "     CUT.LOGIN_STATUS=1 "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      CT.COMPUTER_ID=CUT.COMPUTER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      UT.USER_ID=CUT.USER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      RT.OBJECT_TYPE=2 "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      RT.OBJECT_ID=UT.USER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      CT.COMPUTER_ID=CF.COMPUTER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      CF.EBR=1 "+ Environment.NewLine +
                      "       AND "+ Environment.NewLine +
                      "       UT.USER_ID= ' || :USER_ID;"+ Environment.NewLine +
                      " END "+ Environment.NewLine +
                      " ELSE IF (STRCOMPCONDITION <> '' AND STRGRPCONDITION <> '') THEN " + Environment.NewLine +
                      " BEGIN " + Environment.NewLine +
                      " STRQRY = 'SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                      "           FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                      "           WHERE UT.LOGIN_COUNT > 0 AND CUT.LOGIN_STATUS=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
                      "           AND  UT.USER_ID=CUT.USER_ID  AND  RT.OBJECT_TYPE=2 " + Environment.NewLine +
                      "           AND  RT.OBJECT_ID=UT.USER_ID " + Environment.NewLine +
                      "           AND " + Environment.NewLine +
                      "           CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                      "           AND " + Environment.NewLine +
                      "           CF.EBR=1 " + Environment.NewLine +
                      "           AND " + Environment.NewLine +
                      "           UT.GROUP_ID IN  ' || :STRGRPCONDITION || " + Environment.NewLine +
                      "          ' UNION ALL SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS, " + Environment.NewLine +
                      "           RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                      "           WHERE RT.OBJECT_TYPE=1  AND RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                      "           AND " + Environment.NewLine +
                      "           CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
                      "           AND " + Environment.NewLine +
                      "           CF.EBR=1 " + Environment.NewLine +
                      "           AND " + Environment.NewLine +
                      "           RT.OBJECT_ID=CF.COMPUTER_ID AND CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;" + Environment.NewLine +
                      " END " + Environment.NewLine +
                      " ELSE IF (STRCOMPCONDITION <> '') THEN " + Environment.NewLine +
                      " BEGIN " + Environment.NewLine +
                      " STRQRY = 'SELECT CT.COMPUTER_ID, " + Environment.NewLine +
                      "        CT.COMPUTER_NAME, " + Environment.NewLine + 
                      "        CT.CONNECTION_STATUS, " + Environment.NewLine + 
                      "        RT.UPLOAD_MESSAGE, " + Environment.NewLine + 
                      "        RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                      "        FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                      "        WHERE " + Environment.NewLine +
                      "        RT.OBJECT_TYPE=1 " + Environment.NewLine +
                      "        AND " + Environment.NewLine +
                      "        RT.OBJECT_ID=CT.COMPUTER_ID " + Environment.NewLine +
                      "        AND " + Environment.NewLine +
                      "        CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine + 
                      "        AND " + Environment.NewLine + 
                      "        CF.EBR=1 "+ Environment.NewLine +
                      "        AND " + Environment.NewLine + 
                      "        RT.OBJECT_ID=CF.COMPUTER_ID " + Environment.NewLine +
                      "        AND " + Environment.NewLine +
                      "        CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;"+ Environment.NewLine +
                      " END "+ Environment.NewLine +
                      " ELSE IF (STRGRPCONDITION <> '') THEN " + Environment.NewLine +
                      " BEGIN " + Environment.NewLine +
                      " STRQRY = 'SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME " + Environment.NewLine +
                      "  FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF " + Environment.NewLine +
                      "     WHERE " + Environment.NewLine +
                      "     UT.LOGIN_COUNT > 0 " + Environment.NewLine + 
                      "      AND " + Environment.NewLine +
                      "     CUT.LOGIN_STATUS=1 "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      CT.COMPUTER_ID=CUT.COMPUTER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      UT.USER_ID=CUT.USER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      RT.OBJECT_TYPE=2 "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      RT.OBJECT_ID=UT.USER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      CT.COMPUTER_ID=CF.COMPUTER_ID "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      CF.EBR=1 "+ Environment.NewLine +
                      "      AND "+ Environment.NewLine +
                      "      UT.GROUP_ID IN  ' || :STRGRPCONDITION;"+ Environment.NewLine +
                      " END "+ Environment.NewLine +
                      "   "+ Environment.NewLine +
                      " FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTERID, " + Environment.NewLine +
                      "        :COMPUTERNAME, " + Environment.NewLine +
                      "        :CONNECTION_STATUS, " + Environment.NewLine +
                      "        :UPLOADMESSAGE, " + Environment.NewLine +
                      "        :LAST_UPLOAD_TIME " + Environment.NewLine +
                      "        DO " + Environment.NewLine +
                      "        BEGIN " + Environment.NewLine +
                      "        SUSPEND; " + Environment.NewLine +
                      "        END "+ Environment.NewLine +
                      " END;";
        }
        /// <summary>
        /// Builds the body of UNMANAGED_SET_DETAILS, which only changes flags on an existing
        /// UNMANAGED_TABLE row and never inserts one.
        /// </summary>
        public String UNMANAGED_SET_DETAILS()
        {
            // The name is compared through UPPER on both sides, so 'pc01' matches a stored 'PC01'.
            // The UPDATE runs only when exactly one row matches. With no match nothing changes,
            // and with two or more case-variant duplicates nothing changes either, even though the
            // UPDATE's WHERE would have hit all of them. EAP, EBC, EBR and EPM are written exactly
            // as passed, including NULL. SUSPEND appears only inside the matched branch.
            return " ALTER PROCEDURE UNMANAGED_SET_DETAILS( " + Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE, " + Environment.NewLine +
                   "   EAP SMALLINT, " + Environment.NewLine +
                   "   EBC SMALLINT, " + Environment.NewLine +
                   "   EBR SMALLINT, " + Environment.NewLine +
                   "   EPM SMALLINT) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " DECLARE VARIABLE COMPUTER_COUNT INTEGER; " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT; " + Environment.NewLine +
                   " IF (COMPUTER_COUNT = 1) THEN " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   " UPDATE UNMANAGED_TABLE SET " + Environment.NewLine +
                   " EAP=:EAP, " + Environment.NewLine +
                   " EBC=:EBC, " + Environment.NewLine +
                   " EBR=:EBR, " + Environment.NewLine +
                   " EPM=:EPM " + Environment.NewLine +
                   " WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME); " + Environment.NewLine +
                   " SUSPEND; " + Environment.NewLine +
                   " END " + Environment.NewLine +
                   " END;";
        }
        /// <summary>
        /// Builds the body of UNMANAGED_PUT, an insert-or-update keyed on the case-insensitive
        /// computer name.
        /// </summary>
        public String UNMANAGED_PUT()
        {
            // The procedure counts matching names first and acts on that count. A count of 0
            // inserts a row holding the name exactly as passed plus the four flags; UNMANAGED_ID
            // is not in the column list. A count of 1 updates the four flags and keeps the stored
            // spelling of the name. For example, if 'PC01' exists and 'pc01' is passed, the
            // existing row is updated rather than a second one added. A count above 1 matches
            // neither branch, so duplicates are left untouched. Because the count and the write
            // are separate statements, the result depends on the row count seen at the moment of
            // the SELECT.
            return " ALTER PROCEDURE UNMANAGED_PUT( " + Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE, " + Environment.NewLine +
                   "   EAP SMALLINT, " + Environment.NewLine +
                   "   EBC SMALLINT, " + Environment.NewLine +
                   "   EBR SMALLINT, " + Environment.NewLine +
                   "   EPM SMALLINT) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " DECLARE VARIABLE COMPUTER_COUNT INTEGER; " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT; " + Environment.NewLine +
                   " IF (COMPUTER_COUNT = 0) THEN " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   " INSERT INTO UNMANAGED_TABLE " + Environment.NewLine +
                   " ( " + Environment.NewLine +
                   " COMPUTER_NAME, " + Environment.NewLine +
                   " EAP, " + Environment.NewLine +
                   " EBC, " + Environment.NewLine +
                   " EBR, " + Environment.NewLine +
                   " EPM) " + Environment.NewLine +
                   " VALUES " + Environment.NewLine +
                   " ( " + Environment.NewLine +
                   " :COMPUTER_NAME, " + Environment.NewLine +
                   " :EAP, " + Environment.NewLine +
                   " :EBC, " + Environment.NewLine +
                   " :EBR, " + Environment.NewLine +
                   " :EPM); " + Environment.NewLine +
                   " END " + Environment.NewLine +
                   " ELSE IF (COMPUTER_COUNT = 1) THEN " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   " UPDATE UNMANAGED_TABLE SET " + Environment.NewLine +
                   " EAP=:EAP, " + Environment.NewLine +
                   " EBC=:EBC, " + Environment.NewLine +
                   " EBR=:EBR, " + Environment.NewLine +
                   " EPM=:EPM " + Environment.NewLine +
                   " WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME); " + Environment.NewLine +
                   " END " + Environment.NewLine +
                   " SUSPEND; " + Environment.NewLine +
                   " END;";
        }
        /// <summary>
        /// Builds the body of UNMANAGED_GET_DETAILS, which returns the four flags for one computer
        /// name.
        /// </summary>
        public String UNMANAGED_GET_DETAILS()
        {
            // SUSPEND sits outside the IF, so a call always yields exactly one row. The flags are
            // loaded only when exactly one case-insensitive match exists. For zero matches, or for
            // duplicates, the output parameters are never assigned and the row holds NULLs.
            // Callers therefore cannot tell a missing name from a stored row whose flags are NULL
            // without using UNMANAGED_COMPUTER_EXIST.
            return " ALTER PROCEDURE UNMANAGED_GET_DETAILS( " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   EAP SMALLINT, " + Environment.NewLine +
                    "   EBC SMALLINT, " + Environment.NewLine +
                    "   EBR SMALLINT, " + Environment.NewLine +
                    "   EPM SMALLINT) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_COUNT INTEGER; " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT; " + Environment.NewLine +
                    " IF (COMPUTER_COUNT = 1) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " SELECT EAP,EBC,EBR,EPM FROM UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :EAP,:EBC,:EBR,:EPM; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " SUSPEND; " + Environment.NewLine +
                    " END;";
        }
        /// <summary>
        /// Builds the body of UNMANAGED_GET_ALL, the one procedure here that takes no input and
        /// applies no name filter.
        /// </summary>
        public String UNMANAGED_GET_ALL()
        {
            // The FOR SELECT loop emits one row per UNMANAGED_TABLE row through SUSPEND, including
            // any case-variant duplicates. There is no ORDER BY, so row order is whatever the
            // database returns. An empty table yields no rows at all, not a row of NULLs.
            return " ALTER PROCEDURE UNMANAGED_GET_ALL " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE, " + Environment.NewLine +
                    "   EAP SMALLINT, " + Environment.NewLine +
                    "   EBC SMALLINT, " + Environment.NewLine +
                    "   EBR SMALLINT, " + Environment.NewLine +
                    "   EPM SMALLINT) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " FOR SELECT COMPUTER_NAME,EAP,EBC,EBR,EPM FROM UNMANAGED_TABLE INTO " + Environment.NewLine +
                    " :COMPUTER_NAME,:EAP,:EBC,:EBR,:EPM " + Environment.NewLine +
                    " DO " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " SUSPEND; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " END;";
        }
        /// <summary>
        /// Builds the body of UNMANAGED_COMPUTER_REMOVE, which deletes by case-insensitive computer
        /// name.
        /// </summary>
        public String UNMANAGED_COMPUTER_REMOVE()
        {
            // Unlike SET_DETAILS and PUT, the guard here is COMPUTER_COUNT != 0 rather than = 1.
            // Any number of matches, duplicates included, are all removed by the single DELETE.
            // When no name matches, the procedure does nothing and raises no error, so calling it
            // for an absent computer is a no-op.
            return " ALTER PROCEDURE UNMANAGED_COMPUTER_REMOVE( " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_COUNT SMALLINT; " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT; " + Environment.NewLine +
                    " IF (COMPUTER_COUNT != 0) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " DELETE FROM  UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME); " + Environment.NewLine +
                    " SUSPEND; " + Environment.NewLine +
                    " END "+ Environment.NewLine +
                    " "+ Environment.NewLine +
                    " END;";
        }
        /// <summary>
        /// Builds the body of UNMANAGED_COMPUTER_EXIST, which reports presence of a name as an
        /// INTEGER flag.
        /// </summary>
        public String UNMANAGED_COMPUTER_EXIST()
        {
            // RETVAL is set to 0 before the count and again in the ELSE branch, and each path ends
            // in SUSPEND, so the procedure always returns exactly one row. RETVAL is 1 only when
            // exactly one case-insensitive match exists. Zero matches give 0, and so do two or
            // more: a name stored as both 'PC01' and 'pc01' counts 2 and reports 0. This is the
            // same exactly-one rule that gates SET_DETAILS, the update branch of PUT, and
            // GET_DETAILS.
            return " ALTER PROCEDURE UNMANAGED_COMPUTER_EXIST( " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   RETVAL INTEGER) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_COUNT SMALLINT; " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " RETVAL=0; " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT; " + Environment.NewLine +
                    " IF (COMPUTER_COUNT = 1) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " RETVAL=1; " + Environment.NewLine +
                    " SUSPEND; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " ELSE " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " RETVAL=0; " + Environment.NewLine +
                    " SUSPEND; " + Environment.NewLine +
                    " END "+ Environment.NewLine +
                    " "+ Environment.NewLine +
                    " END;";
        }
    }
}
