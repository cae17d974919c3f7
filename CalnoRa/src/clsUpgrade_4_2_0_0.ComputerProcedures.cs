/*
 * Builds, as plain strings, the Firebird ALTER PROCEDURE statements that redefine the stored
 * procedures for looking up, registering, renaming, connecting and disconnecting computers. Each
 * method only assembles and returns its text, joining the SQL lines with Environment.NewLine, and
 * runs nothing itself. A caller must execute the string against a database where that procedure
 * already exists, because ALTER PROCEDURE does not create one. The methods share no state and can
 * be called in any order. Every procedure body ends in SUSPEND, so the procedures are read with
 * SELECT, and several compare names through UPPER so that lookups ignore letter case.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlTypes;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// COMPUTER_GET_ALL_BR yields ID, NAME and STATUS for every computer whose GROUP_ID equals
        /// the argument, sorted by COMPUTER_NAME. A group with no computers gives no rows. The
        /// output names are column aliases, so callers read ID, NAME and STATUS rather than the
        /// table's column names.
        /// </summary>
        public string COMPUTER_GET_ALL_BR()
        {
            
            string strComputerGetAllBR;
             strComputerGetAllBR=
" ALTER PROCEDURE COMPUTER_GET_ALL_BR(  " + System.Environment.NewLine +
"   GROUP_ID INTEGER)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   ID INTEGER,  " + System.Environment.NewLine +
"   NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   STATUS SMALLINT)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" FOR SELECT COMPUTER_ID AS ID,  " + System.Environment.NewLine +
"        COMPUTER_NAME AS NAME,  " + System.Environment.NewLine +
"        CONNECTION_STATUS AS STATUS  " + System.Environment.NewLine +
"        FROM COMPUTER_TABLE  " + System.Environment.NewLine +
"        WHERE GROUP_ID = :GROUP_ID ORDER BY COMPUTER_NAME  " + System.Environment.NewLine +
"        INTO :ID,  " + System.Environment.NewLine +
"             :NAME,  " + System.Environment.NewLine +
"             :STATUS  " + System.Environment.NewLine +
"            DO  " + System.Environment.NewLine +
"            BEGIN  " + System.Environment.NewLine +
"            SUSPEND;  " + System.Environment.NewLine +
"            END  " + System.Environment.NewLine +
" END;";
            return strComputerGetAllBR;
        }

        /// <summary>
        /// COMPUTER_GET_COMPID finds one id by name with a singleton SELECT ... INTO, comparing
        /// UPPER of both sides so letter case is ignored. SUSPEND follows unconditionally, so
        /// exactly one row comes back, and COMPUTER_ID stays null when no name matches. The
        /// singleton form expects at most one match: if two rows differ only in case, such as "PC1"
        /// and "pc1", Firebird raises a multiple-rows error instead of choosing one.
        /// </summary>
        public string COMPUTER_GET_COMPID()
        {
            
            string strComputerGetCompID;
            strComputerGetCompID =
            " ALTER PROCEDURE COMPUTER_GET_COMPID(  " + System.Environment.NewLine +
            "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
            " RETURNS(  " + System.Environment.NewLine +
            "   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
            " AS  " + System.Environment.NewLine +
            " BEGIN  " + System.Environment.NewLine +
            "    SELECT COMPUTER_ID  " + System.Environment.NewLine +
            "    FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME)  " + System.Environment.NewLine +
            "    INTO :COMPUTER_ID;  " + System.Environment.NewLine +
            "       SUSPEND;  " + System.Environment.NewLine +
            " END;";
            return strComputerGetCompID;
        }

        /// <summary>
        /// COMPUTER_GET_CONNECTED_ALL joins COMPUTER_TABLE, USER_TABLE and COMPUTER_USER_TABLE and
        /// emits computer name, user name and computer id for computers whose CONNECTION_STATUS is
        /// 1. These are inner joins, so a connected computer with no COMPUTER_USER_TABLE row is
        /// left out. Unlike COMPUTER_GET_CONNECTED_USERS it does not test LOGIN_STATUS, so every
        /// user linked to a connected computer is listed, whether or not that user is marked as
        /// logged in.
        /// </summary>
        public string COMPUTER_GET_CONNECTED_ALL()
        {
            
            string strComputerGetConnectedAll;
            // DISTINCT collapses repeated link rows: if COMPUTER_USER_TABLE holds two rows that
            // pair computer 5 with user 9, that computer and user pair is emitted once.
            strComputerGetConnectedAll =
            " ALTER PROCEDURE COMPUTER_GET_CONNECTED_ALL  " + System.Environment.NewLine +
            " RETURNS(  " + System.Environment.NewLine +
            "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
            "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
            "   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
            " AS  " + System.Environment.NewLine +
            " BEGIN  " + System.Environment.NewLine +
            "    FOR  SELECT DISTINCT C.COMPUTER_NAME,U.USER_NAME,C.COMPUTER_ID  FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU  WHERE  C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID   AND C.CONNECTION_STATUS=1  " + System.Environment.NewLine +
            "         INTO :COMPUTER_NAME,:USER_NAME,:COMPUTER_ID  " + System.Environment.NewLine +
            "   " + System.Environment.NewLine +
            "       DO  " + System.Environment.NewLine +
            "       BEGIN  " + System.Environment.NewLine +
            "       SUSPEND;  " + System.Environment.NewLine +
            "       END  " + System.Environment.NewLine +
            "       /*SUSPEND;*/  " + System.Environment.NewLine +
            " END;";
            return strComputerGetConnectedAll;
        }

        /// <summary>
        /// COMPUTER_GET_CONNECTED_NAME returns the name of the given computer only while its
        /// CONNECTION_STATUS is 1. When the id is unknown or the computer is not connected, the
        /// SELECT finds nothing and the name stays null. The IF then turns that null into an empty
        /// string, so callers always get exactly one row and never a null name. For example, an id
        /// whose row has status 0 yields ''.
        /// </summary>
        public string COMPUTER_GET_CONNECTED_NAME()
        {
            
            string strComputerGetConnectedName;
            strComputerGetConnectedName =
            " ALTER PROCEDURE COMPUTER_GET_CONNECTED_NAME(  " + System.Environment.NewLine +
            "   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
            " RETURNS(  " + System.Environment.NewLine +
            "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
            " AS  " + System.Environment.NewLine +
            " BEGIN  " + System.Environment.NewLine +
            "    SELECT COMPUTER_NAME  " + System.Environment.NewLine +
            "       FROM COMPUTER_TABLE WHERE COMPUTER_ID=:COMPUTER_ID AND  CONNECTION_STATUS=1  " + System.Environment.NewLine +
            "       INTO :COMPUTER_NAME;  " + System.Environment.NewLine +
            "   IF (COMPUTER_NAME IS NULL) THEN  " + System.Environment.NewLine +
            "   BEGIN  " + System.Environment.NewLine +
            "   COMPUTER_NAME='';  " + System.Environment.NewLine +
            "   END  " + System.Environment.NewLine +
            "         SUSPEND;  " + System.Environment.NewLine +
            "   " + System.Environment.NewLine +
            " END;";
            return strComputerGetConnectedName;
        }

        /// <summary>
        /// COMPUTER_GET_CONNECTED_USERS returns one row for each computer where the given user's
        /// COMPUTER_USER_TABLE row has LOGIN_STATUS 1 and the computer has CONNECTION_STATUS 1,
        /// along with the user's name. Both flags must be 1, so a login on a computer marked as
        /// disconnected is not listed. A null COMPUTER_NAME in a matched row comes back as an empty
        /// string. A user with no such rows yields no rows at all.
        /// </summary>
        public string COMPUTER_GET_CONNECTED_USERS()
        {
            
            string strComputerGetConnectedUsers;
            strComputerGetConnectedUsers =
            " ALTER PROCEDURE COMPUTER_GET_CONNECTED_USERS(  " + System.Environment.NewLine +
            "   USER_ID INTEGER)  " + System.Environment.NewLine +
            " RETURNS(  " + System.Environment.NewLine +
            "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
            "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
            " AS  " + System.Environment.NewLine +
            " BEGIN  " + System.Environment.NewLine +
            "    FOR  SELECT C.COMPUTER_NAME,U.USER_NAME FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID  AND CU.LOGIN_STATUS = 1 AND CU.USER_ID = :USER_ID AND C.CONNECTION_STATUS=1  " + System.Environment.NewLine +
            "       INTO :COMPUTER_NAME,:USER_NAME  " + System.Environment.NewLine +
            "       DO  " + System.Environment.NewLine +
            "       BEGIN  " + System.Environment.NewLine +
            "             IF (COMPUTER_NAME IS NULL) THEN  " + System.Environment.NewLine +
            "             BEGIN  " + System.Environment.NewLine +
            "                  COMPUTER_NAME='';  " + System.Environment.NewLine +
            "             END  " + System.Environment.NewLine +
            "         SUSPEND;  " + System.Environment.NewLine +
            "       END  " + System.Environment.NewLine +
            " END;";
            return strComputerGetConnectedUsers;
        }

        /// <summary>
        /// COMPUTER_GET_DETAILS returns COMPUTER_ID and GROUP_ID for the given name, matched
        /// case-insensitively. It uses FOR SELECT, so unlike COMPUTER_GET_COMPID it returns zero
        /// rows when nothing matches. When several names differ only in letter case, it returns one
        /// row per match instead of failing.
        /// </summary>
        public string COMPUTER_GET_DETAILS()
        {
            
            string strComputerGetDetails;
             strComputerGetDetails=
" ALTER PROCEDURE COMPUTER_GET_DETAILS(  " + System.Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   COMPUTER_ID INTEGER,  " + System.Environment.NewLine +
"   GROUP_ID INTEGER)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"    FOR SELECT COMPUTER_ID,GROUP_ID  " + System.Environment.NewLine +
"    FROM COMPUTER_TABLE where UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME)  " + System.Environment.NewLine +
"    INTO :COMPUTER_ID,  " + System.Environment.NewLine +
"            :GROUP_ID  " + System.Environment.NewLine +
"            do  " + System.Environment.NewLine +
"            begin  " + System.Environment.NewLine +
"            SUSPEND;  " + System.Environment.NewLine +
"            end  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" END;";
            return strComputerGetDetails;
        }

        /// <summary>
        /// COMPUTER_GET_DETAILS_MOVE produces the same ID, NAME and STATUS rows, in the same
        /// COMPUTER_NAME order, as COMPUTER_GET_ALL_BR. The only difference is that its parameter
        /// is called PARENT, and that value is compared with GROUP_ID.
        /// </summary>
        public string COMPUTER_GET_DETAILS_MOVE()
        {
            
            string strComputerGetDetailsMove;
            strComputerGetDetailsMove=
            " ALTER PROCEDURE COMPUTER_GET_DETAILS_MOVE(  " + System.Environment.NewLine +
            "   PARENT INTEGER)  " + System.Environment.NewLine +
            " RETURNS(  " + System.Environment.NewLine +
            "   ID INTEGER,  " + System.Environment.NewLine +
            "   NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
            "   STATUS SMALLINT)  " + System.Environment.NewLine +
            " AS  " + System.Environment.NewLine +
            " BEGIN  " + System.Environment.NewLine +
            "   " + System.Environment.NewLine +
            " FOR SELECT COMPUTER_ID AS ID,  " + System.Environment.NewLine +
            "        COMPUTER_NAME AS NAME,  " + System.Environment.NewLine +
            "        CONNECTION_STATUS AS STATUS  " + System.Environment.NewLine +
            "        FROM COMPUTER_TABLE  " + System.Environment.NewLine +
            "        WHERE GROUP_ID = :PARENT ORDER BY COMPUTER_NAME  " + System.Environment.NewLine +
            "        INTO :ID,  " + System.Environment.NewLine +
            "             :NAME,  " + System.Environment.NewLine +
            "             :STATUS  " + System.Environment.NewLine +
            "   " + System.Environment.NewLine +
            "             DO  " + System.Environment.NewLine +
            "             BEGIN  " + System.Environment.NewLine +
            "            SUSPEND;  " + System.Environment.NewLine +
            "            END  " + System.Environment.NewLine +
            " END;";
            return strComputerGetDetailsMove;
        }

        /// <summary>
        /// COMPUTER_GET_EXISTS counts case-insensitive name matches and folds the count into a
        /// flag: any count above zero becomes 1, and zero stays 0. For example, rows "PC1" and
        /// "pc1" with the argument "Pc1" give a COUNT of 2, which is returned as 1. COUNT over no
        /// rows is 0 rather than null, so an unknown name yields 0, and one row is returned in
        /// every case.
        /// </summary>
        public string COMPUTER_GET_EXISTS()
        {
            
            string strComputerGetExists;
             strComputerGetExists=
" ALTER PROCEDURE COMPUTER_GET_EXISTS(  " + System.Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   RETVAL SMALLINT)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"    SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :RETVAL;  " + System.Environment.NewLine +
"    IF (RETVAL > 0) THEN  " + System.Environment.NewLine +
"    BEGIN  " + System.Environment.NewLine +
"    RETVAL=1;  " + System.Environment.NewLine +
"    END  " + System.Environment.NewLine +
"    ELSE  " + System.Environment.NewLine +
"    BEGIN  " + System.Environment.NewLine +
"    RETVAL=0;  " + System.Environment.NewLine +
"    END  " + System.Environment.NewLine +
"         SUSPEND;  " + System.Environment.NewLine +
" END;";
            return strComputerGetExists;
        }

        /// <summary>
        /// COMPUTER_GET_NAME reads the name for an id whatever the computer's connection state. It
        /// always returns one row, but unlike COMPUTER_GET_CONNECTED_NAME it does not replace a
        /// missing name: an unknown id gives a null name, not an empty string.
        /// </summary>
        public string COMPUTER_GET_NAME()
        {
            
            string strComputerGetName;
            strComputerGetName=
           " ALTER PROCEDURE COMPUTER_GET_NAME(  " + System.Environment.NewLine +
           "   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
           " RETURNS(  " + System.Environment.NewLine +
           "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
           " AS  " + System.Environment.NewLine +
           " BEGIN  " + System.Environment.NewLine +
           "    SELECT COMPUTER_NAME  " + System.Environment.NewLine +
           "       FROM COMPUTER_TABLE WHERE COMPUTER_ID=:COMPUTER_ID  " + System.Environment.NewLine +
           "       INTO :COMPUTER_NAME;  " + System.Environment.NewLine +
           "   " + System.Environment.NewLine +
           "         SUSPEND;  " + System.Environment.NewLine +
           "   " + System.Environment.NewLine +
           " END;";
            return strComputerGetName;
        }

        /// <summary>
        /// COMPUTER_GET_NAMES returns the name and id of every computer with no filter and no ORDER
        /// BY. Row order is therefore whatever the database produces, and callers cannot rely on it
        /// being by name or id.
        /// </summary>
        public string COMPUTER_GET_NAMES()
        {
            
            string strComputerGetNames;
             strComputerGetNames=
" ALTER PROCEDURE COMPUTER_GET_NAMES  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"   FOR SELECT COMPUTER_NAME,COMPUTER_ID  " + System.Environment.NewLine +
"       FROM COMPUTER_TABLE  " + System.Environment.NewLine +
"       INTO :COMPUTER_NAME,  " + System.Environment.NewLine +
"            :COMPUTER_ID  " + System.Environment.NewLine +
"       DO  " + System.Environment.NewLine +
"       BEGIN  " + System.Environment.NewLine +
"         SUSPEND;  " + System.Environment.NewLine +
"       END  " + System.Environment.NewLine +
" END;";
            return strComputerGetNames;
        }

        /// <summary>
        /// COMPUTER_PUT_NEW adds a computer to the group stored as ADDTOGROUP in SETTINGS_TABLE row
        /// 1, after a second lookup confirms that this group id is present in group_table. The new
        /// row takes its COMPUTER_ALIAS from the supplied name and its LAST_CONNECTED from the
        /// server's current_timestamp. All other columns come directly from the arguments. The
        /// procedure does not look for an existing computer with the same name before inserting.
        /// </summary>
        public string COMPUTER_PUT_NEW()
        {
            
            string strComputerPutNew;
            // SUSPEND sits after both the insert branch and the two zero branches, so one row is
            // returned in every outcome. The GROUP_ID written to the row is the value read back
            // from group_table, not the raw value from the settings row.
            strComputerPutNew =
" ALTER PROCEDURE COMPUTER_PUT_NEW(  " + System.Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   MAC_ADDRESS VARCHAR(20) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   IP_ADDRESS VARCHAR(15) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   CLIENT_VERSION VARCHAR(15) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   CONNECTION_STATUS SMALLINT)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" DECLARE VARIABLE GROUP_ID INTEGER;  " + System.Environment.NewLine +
" DECLARE VARIABLE ALIAS VARCHAR(63);  " + System.Environment.NewLine +
" DECLARE VARIABLE LAST_CONNECTED TIMESTAMP;  " + System.Environment.NewLine +
" DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" /* SELECT THE GROUP UNDER WHICH COMPUTER TO BE ADDED */  " + System.Environment.NewLine +
"  SELECT ADDTOGROUP FROM SETTINGS_TABLE WHERE SETTINGS_ID = 1 INTO :TEMP_GROUP_ID;  " + System.Environment.NewLine +
" if (TEMP_GROUP_ID IS NULL) then  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"  COMPUTER_ID = 0;  " + System.Environment.NewLine +
" END  " + System.Environment.NewLine +
" ELSE  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
" /* check it is exists in group table */  " + System.Environment.NewLine +
" SELECT GROUP_ID FROM group_table WHERE GROUP_ID = :TEMP_GROUP_ID INTO GROUP_ID;  " + System.Environment.NewLine +
" IF (GROUP_ID IS NULL) THEN  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
" COMPUTER_ID = 0;  " + System.Environment.NewLine +
" END  " + System.Environment.NewLine +
" ELSE  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
" /* ASSIGNS THE COMPUTER_KEY */  " + System.Environment.NewLine +
" ALIAS = COMPUTER_NAME;  " + System.Environment.NewLine +
" LAST_CONNECTED = current_timestamp;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"   INSERT INTO COMPUTER_TABLE (  " + System.Environment.NewLine +
"     GROUP_ID,  " + System.Environment.NewLine +
"     COMPUTER_NAME,  " + System.Environment.NewLine +
"     COMPUTER_ALIAS,  " + System.Environment.NewLine +
"     MAC_ADDRESS,  " + System.Environment.NewLine +
"     IP_ADDRESS,  " + System.Environment.NewLine +
"     CLIENT_VERSION,  " + System.Environment.NewLine +
"     LAST_CONNECTED,  " + System.Environment.NewLine +
"     CONNECTION_STATUS  " + System.Environment.NewLine +
"    )  " + System.Environment.NewLine +
"   VALUES (  " + System.Environment.NewLine +
"     :GROUP_ID,  " + System.Environment.NewLine +
"     :COMPUTER_NAME,  " + System.Environment.NewLine +
"     :ALIAS,  " + System.Environment.NewLine +
"     :MAC_ADDRESS,  " + System.Environment.NewLine +
"     :IP_ADDRESS,  " + System.Environment.NewLine +
"     :CLIENT_VERSION,  " + System.Environment.NewLine +
"     :LAST_CONNECTED,  " + System.Environment.NewLine +
"     :CONNECTION_STATUS  " + System.Environment.NewLine +
"     ) RETURNING COMPUTER_ID INTO :COMPUTER_ID;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" END  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" END  " + System.Environment.NewLine +
" SUSPEND;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" END;";

            // COMPUTER_PUT_NEW returns 0 when setting row 1 has no ADDTOGROUP value, or when that
            // value names no row in group_table; only then is nothing inserted. After an insert,
            // the returned id is the COMPUTER_ID of the row that this insert created.
            return strComputerPutNew;
        }

        /// <summary>
        /// COMPUTER_SET writes ALIAS into COMPUTER_ALIAS and leaves COMPUTER_NAME unchanged. The
        /// lookup procedures match on COMPUTER_NAME, so an alias change does not affect them.
        /// RET_VAL is set to 1 right after the UPDATE statement, so a completed call returns 1 even
        /// when no row has the given COMPUTER_ID.
        /// </summary>
        public string COMPUTER_SET()
        {
            
            string strComputerSet;
             strComputerSet=
" ALTER PROCEDURE COMPUTER_SET(  " + System.Environment.NewLine +
"   COMPUTER_ID INTEGER,  " + System.Environment.NewLine +
"   ALIAS VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   RET_VAL INTEGER)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"    RET_VAL=0;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"    UPDATE COMPUTER_TABLE  SET COMPUTER_ALIAS = :ALIAS  WHERE COMPUTER_ID = :COMPUTER_ID;  " + System.Environment.NewLine +
"    RET_VAL=1;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"    suspend;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" END;";
            return strComputerSet;
        }

        /// <summary>
        /// COMPUTER_SET_CONNECT updates a computer that is already registered, found by
        /// case-insensitive name. A CONNECTION_STATUS of 1 stamps LAST_CONNECTED; any other value,
        /// such as 0 or 2, stamps LAST_DISCONNECTED and stores that value as the status. Both
        /// branches refresh MAC_ADDRESS, IP_ADDRESS and CLIENT_VERSION and reset
        /// ENABLE_COMPUTER_SETTINGS to 0. An unknown name returns COMPUTER_ID 0 and inserts
        /// nothing.
        /// </summary>
        public string COMPUTER_SET_CONNECT()
        {
            
            string strComputerSetConnect;
             // The lookup at the top is a singleton SELECT, with the same rule as
             // COMPUTER_GET_COMPID. Two rows whose names differ only in case make the procedure
             // fail before either UPDATE runs.
             strComputerSetConnect=
" ALTER PROCEDURE COMPUTER_SET_CONNECT(  " + System.Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   MAC_ADDRESS VARCHAR(20) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   IP_ADDRESS VARCHAR(15) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   CLIENT_VERSION VARCHAR(15) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   CONNECTION_STATUS SMALLINT)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" DECLARE VARIABLE COMPCOUNT INTEGER;  " + System.Environment.NewLine +
" DECLARE VARIABLE NOL INTEGER;  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"   SELECT COMPUTER_ID FROM computer_table WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_ID;  " + System.Environment.NewLine +
"    IF (COMPUTER_ID IS NOT NULL) THEN  " + System.Environment.NewLine +
"   BEGIN  " + System.Environment.NewLine +
"        IF (CONNECTION_STATUS=1) THEN  " + System.Environment.NewLine +
"        BEGIN  " + System.Environment.NewLine +
"             UPDATE COMPUTER_TABLE  " + System.Environment.NewLine +
"             SET  " + System.Environment.NewLine +
"             MAC_ADDRESS = :MAC_ADDRESS,  " + System.Environment.NewLine +
"             IP_ADDRESS = :IP_ADDRESS,  " + System.Environment.NewLine +
"             LAST_CONNECTED = current_timestamp,  " + System.Environment.NewLine +
"             CLIENT_VERSION = :CLIENT_VERSION,  " + System.Environment.NewLine +
"             CONNECTION_STATUS = :CONNECTION_STATUS,  " + System.Environment.NewLine +
"             ENABLE_COMPUTER_SETTINGS=0  " + System.Environment.NewLine +
"             WHERE  " + System.Environment.NewLine +
"             COMPUTER_ID = :COMPUTER_ID;  " + System.Environment.NewLine +
"        END  " + System.Environment.NewLine +
"        ELSE  " + System.Environment.NewLine +
"        BEGIN  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"             UPDATE COMPUTER_TABLE  " + System.Environment.NewLine +
"             SET  " + System.Environment.NewLine +
"             MAC_ADDRESS = :MAC_ADDRESS,  " + System.Environment.NewLine +
"             IP_ADDRESS = :IP_ADDRESS,  " + System.Environment.NewLine +
"             LAST_DISCONNECTED = current_timestamp,  " + System.Environment.NewLine +
"             CLIENT_VERSION = :CLIENT_VERSION,  " + System.Environment.NewLine +
"             CONNECTION_STATUS = :CONNECTION_STATUS,  " + System.Environment.NewLine +
"             ENABLE_COMPUTER_SETTINGS=0  " + System.Environment.NewLine +
"             WHERE  " + System.Environment.NewLine +
"             COMPUTER_ID = :COMPUTER_ID;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"        END  " + System.Environment.NewLine +
"   END  " + System.Environment.NewLine +
"   ELSE  " + System.Environment.NewLine +
"   BEGIN  " + System.Environment.NewLine +
"    COMPUTER_ID=0;  " + System.Environment.NewLine +
"    END  " + System.Environment.NewLine +
"   SUSPEND;  " + System.Environment.NewLine +
" END;";
            return strComputerSetConnect;
        }


        /// <summary>
        /// COMPUTER_SET_DISCONNECT finds a computer by case-insensitive name, sets its
        /// CONNECTION_STATUS to 0 and stamps LAST_DISCONNECTED with the server's CURRENT_TIMESTAMP.
        /// It then sets LOGIN_STATUS to 0 on every COMPUTER_USER_TABLE row for that computer. After
        /// this, the computer drops out of COMPUTER_GET_CONNECTED_ALL and
        /// COMPUTER_GET_CONNECTED_USERS, which both require CONNECTION_STATUS 1. An unknown name
        /// returns 0 and changes nothing.
        /// </summary>
        public string COMPUTER_SET_DISCONNECT()
        {
            
            string strComputerSetDisconnect;
             strComputerSetDisconnect =
" ALTER PROCEDURE COMPUTER_SET_DISCONNECT(  " + System.Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
"   CUR_TIME VARCHAR(30) CHARACTER SET NONE)  " + System.Environment.NewLine +
" RETURNS(  " + System.Environment.NewLine +
"   COMPUTER_ID INTEGER)  " + System.Environment.NewLine +
" AS  " + System.Environment.NewLine +
" DECLARE VARIABLE USER_ID INTEGER;  " + System.Environment.NewLine +
" DECLARE VARIABLE LOGIN_DESCRIPTION VARCHAR(100);  " + System.Environment.NewLine +
" DECLARE VARIABLE COMPUTER_USER_ID INTEGER;  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME)  " + System.Environment.NewLine +
" INTO :COMPUTER_ID;  " + System.Environment.NewLine +
" IF (COMPUTER_ID IS NOT NULL) THEN  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"   UPDATE COMPUTER_TABLE  " + System.Environment.NewLine +
"   SET  " + System.Environment.NewLine +
"     LAST_DISCONNECTED = CURRENT_TIMESTAMP,  " + System.Environment.NewLine +
"     CONNECTION_STATUS = 0  " + System.Environment.NewLine +
"   WHERE  " + System.Environment.NewLine +
"     (COMPUTER_ID = :COMPUTER_ID);  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
"     UPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS=0 WHERE COMPUTER_ID=:COMPUTER_ID;  " + System.Environment.NewLine +
"   " + System.Environment.NewLine +
" END  " + System.Environment.NewLine +
" ELSE  " + System.Environment.NewLine +
" BEGIN  " + System.Environment.NewLine +
"      COMPUTER_ID=0;  " + System.Environment.NewLine +
" END  " + System.Environment.NewLine +
" SUSPEND;  " + System.Environment.NewLine +
" END;";
                    
            return strComputerSetDisconnect;
        }

    }
}
