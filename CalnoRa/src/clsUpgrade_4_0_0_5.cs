/*
 * Builds the text of four ALTER PROCEDURE statements that redefine selectable stored procedures
 * over computers, users, login state and per-computer feature flags. Each public method is
 * stateless and independent: it concatenates fixed SQL lines joined by Environment.NewLine and
 * returns the string without running it, so a caller must send each result to the database.
 * Because the statements use ALTER rather than CREATE, each procedure must already exist when its
 * text is executed. Inside each procedure, SUSPEND within a FOR loop emits one output row per loop
 * pass. Two of the procedures keep only computers whose COMPUTER_FEATURES row has EBR equal to 1.
 */
using System;

namespace CalnoRa
{
    /// <summary>
    /// Version Number:4.0.0.5
    /// Description:This is used to do the upgradation the Procedures,Trigger and Database. 
    /// </summary>
    public  class clsUpgrade_4_0_0_5
    {
        /// <summary>
        /// Used to return the  Procedures,Trigger 
        /// </summary>
        public string COMPUTER_FEATURES_GET_ALL()
        {
            // strQry is null only until the next statement, which always assigns the full text, so
            // this method never returns null.
            string strQry=null;
            // The procedure inner-joins COMPUTER_FEATURES to COMPUTER_TABLE on COMPUTER_ID, so a
            // computer without a feature row is not returned. It exposes the stored flags EBC,
            // EBR, EAP and EPM under the output names BC, BR, AP and PM, in that order. Rows are
            // sorted by computer name, so computers named B and A that both have feature rows come
            // out as A, then B.
            strQry = "ALTER PROCEDURE COMPUTER_FEATURES_GET_ALL " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            " COMPUTER_NAME VARCHAR(50) CHARACTER SET NONE, " + Environment.NewLine +
            " COMPUTER_ID INTEGER, " + Environment.NewLine +
            " BC SMALLINT, " + Environment.NewLine +
            " BR SMALLINT, " + Environment.NewLine +
            " AP SMALLINT, " + Environment.NewLine +
            " PM SMALLINT) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " FOR  SELECT CT.COMPUTER_NAME,CF.COMPUTER_ID,CF.EBC,CF.EBR,CF.EAP,CF.EPM  FROM COMPUTER_FEATURES CF,COMPUTER_TABLE CT " + Environment.NewLine +
            "  WHERE " + Environment.NewLine +
            " CF.COMPUTER_ID=CT.COMPUTER_ID ORDER BY CT.COMPUTER_NAME ASC " + Environment.NewLine +
            " INTO " + Environment.NewLine +
            " :COMPUTER_NAME, " + Environment.NewLine +
            " :COMPUTER_ID, " + Environment.NewLine +
            " :BC, " + Environment.NewLine +
            " :BR, " + Environment.NewLine +
            " :AP, " + Environment.NewLine +
            " :PM " + Environment.NewLine +
            " DO " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "    SUSPEND; " + Environment.NewLine +
            " END " + Environment.NewLine +
            " END";
            return strQry;

        }
        /// <summary>
        /// Used to return the  Procedures,Trigger 
        /// </summary>
        public string USER_GET_COMPUTERNAME()
        {
            string strQry = null;
            // Lists the computers where the given user has a COMPUTER_USER_TABLE row with
            // LOGIN_STATUS equal to 1, joining COMPUTER_TABLE to USER_TABLE through that table.
            // DISTINCT collapses repeats, so if the user has two matching rows for computer 5,
            // computer 5 is returned once. A user ID with no such rows yields an empty result
            // rather than an error. Unlike the feature-filtered procedures, this one does not
            // consult COMPUTER_FEATURES.
            strQry = "ALTER PROCEDURE USER_GET_COMPUTERNAME( " + Environment.NewLine +
          " USER_ID INTEGER) " + Environment.NewLine +
          " RETURNS( " + Environment.NewLine +
          " COMPUTER_ID INTEGER, " + Environment.NewLine +
          " COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
          " AS " + Environment.NewLine +
          " DECLARE VARIABLE STRQRY VARCHAR(30500); " + Environment.NewLine +
          " BEGIN " + Environment.NewLine +
          " FOR  SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
          " FROM " + Environment.NewLine +
          " COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT, USER_TABLE UT " + Environment.NewLine +
          " WHERE " + Environment.NewLine +
          "  CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  UT.USER_ID= CUT.USER_ID " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  CUT.LOGIN_STATUS=1 " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  UT.USER_ID = :USER_ID  ORDER BY CT.COMPUTER_NAME ASC " + Environment.NewLine +
          "  INTO  :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
          "  DO " + Environment.NewLine +
          "   BEGIN " + Environment.NewLine +
          "  SUSPEND; " + Environment.NewLine +
          "  END " + Environment.NewLine +
          " END  ";

            return strQry;
        }

        /// <summary>
        /// Used to return the  Procedures,Trigger 
        /// </summary>
        public string UPLOAD_GET_COMPUTERS_USER_BR()
        {
            // The two condition parameters are pasted directly after an IN keyword in dynamic SQL,
            // so each must already be a complete parenthesized list. For example, STRCOMPCONDITION
            // '(3,7)' produces CT.COMPUTER_ID IN (3,7). An empty string means that condition is
            // absent, and USER_ID 0 means no single user is requested.
            string strQry=null;
            // The procedure picks one dynamic query by priority. A nonzero USER_ID wins and
            // ignores both conditions. Otherwise, two non-empty conditions give a UNION ALL of
            // user-linked rows in the listed groups and computer-linked rows in the listed
            // computers. Failing that, only the computer list or only the group list is used.
            // User-linked rows join REPORTER_TABLE with OBJECT_TYPE 2 on the user ID and require
            // LOGIN_COUNT above 0 and LOGIN_STATUS 1. Computer-linked rows use OBJECT_TYPE 1 on
            // the computer ID. Every branch requires CF.EBR equal to 1.
            strQry = "ALTER PROCEDURE UPLOAD_GET_COMPUTERS_USER_BR( " + Environment.NewLine +
            " USER_ID INTEGER," + Environment.NewLine +
            " STRCOMPCONDITION VARCHAR(10000) CHARACTER SET NONE, " + Environment.NewLine +
            " STRGRPCONDITION VARCHAR(10000) CHARACTER SET NONE)" + Environment.NewLine +
            " RETURNS(" + Environment.NewLine +
            " COMPUTERID INTEGER," + Environment.NewLine +
            " COMPUTERNAME VARCHAR(31) CHARACTER SET NONE," + Environment.NewLine +
            " CONNECTION_STATUS SMALLINT," + Environment.NewLine +
            " UPLOADMESSAGE VARCHAR(255) CHARACTER SET NONE," + Environment.NewLine +
            " LAST_UPLOAD_TIME TIMESTAMP)" + Environment.NewLine +
            " AS" + Environment.NewLine +
            " DECLARE VARIABLE STRQRY VARCHAR(20500);" + Environment.NewLine +
            " BEGIN" + Environment.NewLine +
            " IF (USER_ID <> 0) THEN" + Environment.NewLine +
            " BEGIN" + Environment.NewLine +
            " STRQRY = ' SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME " + Environment.NewLine +
            "  FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF" + Environment.NewLine +
            " WHERE" + Environment.NewLine +
            "  UT.LOGIN_COUNT > 0" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CUT.LOGIN_STATUS=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CUT.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  UT.USER_ID=CUT.USER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  RT.OBJECT_TYPE=2" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  RT.OBJECT_ID=UT.USER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CF.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CF.EBR=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "   UT.USER_ID= ' || :USER_ID; " + Environment.NewLine +
            " END" + Environment.NewLine +
            " ELSE IF (STRCOMPCONDITION <> '' AND STRGRPCONDITION <> '') THEN " + Environment.NewLine +
            " BEGIN" + Environment.NewLine +
            " STRQRY = 'SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME" + Environment.NewLine +
            "  FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF" + Environment.NewLine +
            "  WHERE UT.LOGIN_COUNT > 0 AND CUT.LOGIN_STATUS=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID" + Environment.NewLine +
            "  AND  UT.USER_ID=CUT.USER_ID  AND  RT.OBJECT_TYPE=2" + Environment.NewLine +
            "  AND  RT.OBJECT_ID=UT.USER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CF.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CF.EBR=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  UT.GROUP_ID IN  ' || :STRGRPCONDITION ||" + Environment.NewLine +
            "   ' UNION ALL SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS," + Environment.NewLine +
            "  RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF" + Environment.NewLine +
            "  WHERE RT.OBJECT_TYPE=1  AND RT.OBJECT_ID=CT.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CF.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CF.EBR=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "    RT.OBJECT_ID=CF.COMPUTER_ID AND CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;" + Environment.NewLine +
            " END" + Environment.NewLine +
            " ELSE IF (STRCOMPCONDITION <> '') THEN" + Environment.NewLine +
            " BEGIN" + Environment.NewLine +
            " STRQRY = 'SELECT CT.COMPUTER_ID," + Environment.NewLine +
            "  CT.COMPUTER_NAME," + Environment.NewLine +
            "  CT.CONNECTION_STATUS," + Environment.NewLine +
            "  RT.UPLOAD_MESSAGE," + Environment.NewLine +
            "  RT.LAST_UPLOADED_TIME" + Environment.NewLine +
            "  FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF" + Environment.NewLine +
            "  WHERE" + Environment.NewLine +
            "  RT.OBJECT_TYPE=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  RT.OBJECT_ID=CT.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CF.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CF.EBR=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  RT.OBJECT_ID=CF.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;" + Environment.NewLine +
            " END" + Environment.NewLine +
            " ELSE IF (STRGRPCONDITION <> '') THEN" + Environment.NewLine +
            " BEGIN" + Environment.NewLine +
            " STRQRY = 'SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME" + Environment.NewLine +
            " FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF" + Environment.NewLine +
            "  WHERE" + Environment.NewLine +
            "  UT.LOGIN_COUNT > 0" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CUT.LOGIN_STATUS=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CUT.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  UT.USER_ID=CUT.USER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  RT.OBJECT_TYPE=2" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  RT.OBJECT_ID=UT.USER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CT.COMPUTER_ID=CF.COMPUTER_ID" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  CF.EBR=1" + Environment.NewLine +
            "  AND" + Environment.NewLine +
            "  UT.GROUP_ID IN  ' || :STRGRPCONDITION;" + Environment.NewLine +
            " END" + Environment.NewLine +
            " FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTERID," + Environment.NewLine +
            "  :COMPUTERNAME," + Environment.NewLine +
            "  :CONNECTION_STATUS," + Environment.NewLine +
            "  :UPLOADMESSAGE," + Environment.NewLine +
            "  :LAST_UPLOAD_TIME" + Environment.NewLine +
            "  DO" + Environment.NewLine +
            "  BEGIN" + Environment.NewLine +
            "  SUSPEND;" + Environment.NewLine +
            "  END " + Environment.NewLine +
            " END ";

            // USER_ID is joined to the query text with ||, so USER_ID 12 ends the first query with
            // UT.USER_ID= 12. Line breaks from Environment.NewLine that fall inside the quoted
            // STRQRY literals become part of the dynamic query, where they act only as whitespace.
            // When USER_ID is 0 and both condition strings are empty, none of the branches assigns
            // STRQRY before the FOR EXECUTE STATEMENT loop. UNION ALL keeps duplicates, so a
            // computer matched by both the group query and the computer list appears twice.
            return strQry;
        }
     
        /// <summary>
        /// Used to return the  Procedures,Trigger 
        /// </summary>
        public string GET_COMPUTERS_USER()
        {
            string strQry = null;
            // The procedure first reads MODE_OF_LICENCE from the REGISTRATION_TABLE row whose
            // SOLUTION is 2 and branches on whether it equals 0. In both branches it walks every
            // GROUP_ID returned by GET_CHILDREN for the given group. For each group it emits
            // computers where a user of that group has logged in, meaning LOGIN_COUNT above 0 and
            // LOGIN_STATUS 1, and whose EBR flag is 1. The two branches carry the same select and
            // conditions, so the licence mode does not change which rows come back.
            strQry = "ALTER PROCEDURE GET_COMPUTERS_USER( " + Environment.NewLine +
          " GROUP_ID INTEGER) " + Environment.NewLine +
          " RETURNS( " + Environment.NewLine +
          " COMPUTER_ID INTEGER, " + Environment.NewLine +
          " COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
          " AS " + Environment.NewLine +
          " DECLARE VARIABLE NEW_GROUP_ID INTEGER; " + Environment.NewLine +
          " DECLARE VARIABLE LICENCE_MODE INTEGER; " + Environment.NewLine +
          " BEGIN " + Environment.NewLine +
          "  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =2 INTO :LICENCE_MODE; " + Environment.NewLine +
          "   IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
          "     BEGIN " + Environment.NewLine +
          "    /*COMPUTER*/ " + Environment.NewLine +
          "    FOR SELECT  GROUP_ID FROM  GET_CHILDREN(:GROUP_ID) INTO :NEW_GROUP_ID " + Environment.NewLine +
          "   DO " + Environment.NewLine +
          "   BEGIN " + Environment.NewLine +
          "      FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
          "     WHERE " + Environment.NewLine +
          "    UT.GROUP_ID=:NEW_GROUP_ID " + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "    UT.LOGIN_COUNT > 0 " + Environment.NewLine +
          "   AND  " + Environment.NewLine +
          "   CUT.LOGIN_STATUS=1 " + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "   CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "   CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "   CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "   CF.EBR=1 " + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "   UT.USER_ID=CUT.USER_ID " + Environment.NewLine +
          "   INTO :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
          "   DO " + Environment.NewLine +
          "   BEGIN " + Environment.NewLine +
          "    SUSPEND; " + Environment.NewLine +
          "   END " + Environment.NewLine +
          "  END " + Environment.NewLine +
          "  END " + Environment.NewLine +
          "  ELSE " + Environment.NewLine +
          "  BEGIN " + Environment.NewLine +
          "  /*TERMINAL*/ " + Environment.NewLine +
          "  FOR SELECT  GROUP_ID FROM  GET_CHILDREN(:GROUP_ID) INTO :NEW_GROUP_ID " + Environment.NewLine +
          "   DO " + Environment.NewLine +
          "   BEGIN " + Environment.NewLine +
          "    FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,COMPUTER_FEATURES CF " + Environment.NewLine +
          "    WHERE " + Environment.NewLine +
          "   UT.GROUP_ID=:NEW_GROUP_ID" + Environment.NewLine +
          "   AND " + Environment.NewLine +
          "  UT.LOGIN_COUNT > 0 " + Environment.NewLine +
          "  AND  " + Environment.NewLine +
          "  CUT.LOGIN_STATUS=1 " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  CT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  CUT.COMPUTER_ID=CF.COMPUTER_ID " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  CF.EBR=1 " + Environment.NewLine +
          "  AND " + Environment.NewLine +
          "  UT.USER_ID=CUT.USER_ID " + Environment.NewLine +
          "  INTO :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
          "  DO " + Environment.NewLine +
          "  BEGIN " + Environment.NewLine +
          "  SUSPEND; " + Environment.NewLine +
          "  END " + Environment.NewLine +
          "  END " + Environment.NewLine +
          " END " + Environment.NewLine +
          " END ";
            
            // There is no DISTINCT in this procedure, so a computer is emitted once per matching
            // user. For example, if users 4 and 9 of group 2 are both logged into computer 11,
            // computer 11 is returned twice. The same holds for users in two different groups
            // returned by GET_CHILDREN.
            return strQry;
        }
    }
}
