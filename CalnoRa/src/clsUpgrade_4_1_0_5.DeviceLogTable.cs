/*
 * Builds SQL statements as strings for a database upgrade step and returns them without running
 * them. One statement replaces the body of the COMPUTERS_GET_GROUP stored procedure, and four set
 * up DEVICE_LOG_TABLE: the table, a generator, a before-insert trigger that numbers rows from that
 * generator, and a foreign key to COMPUTER_USER_TABLE. The methods keep no state, so each call
 * returns a new string. The DEVICE_LOG_TABLE statements have to run in order: table first, then
 * generator, then trigger and constraint, because the later ones name objects that the earlier
 * ones create.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_5
    {
        /// <summary>
        /// Returns an ALTER PROCEDURE statement, so COMPUTERS_GET_GROUP must already exist in the
        /// database for it to succeed. The procedure is selectable: it takes GROUP_ID, SORTED and
        /// SOLUTION and streams one row per matching computer through SUSPEND. SORTED picks the row
        /// order and SOLUTION picks which feature flag must be set. The returned text is built from
        /// many fragments, so keep each fragment's leading and trailing spaces when editing, or
        /// adjacent SQL tokens can run together.
        /// </summary>
        public string COMPUTERS_GET_GROUP()
        {
            // Environment.NewLine only breaks the text into lines; the SQL treats it as
            // whitespace. The top-level branch is SORTED=1, which orders by UPPER(COMPUTER_ALIAS)
            // so the order ignores case, for example 'Alpha' before 'beta'. Any other SORTED value
            // takes the ELSE branch, which orders by COMPUTER_ID. Inside each branch, SOLUTION 0,
            // 1, 2 and 3 inner-join COMPUTER_FEATURES and require EAP, EBC, EBR or EPM to be 1.
            // SOLUTION -1 reads COMPUTER_TABLE alone, so it returns every computer in the group.
            // Any other SOLUTION value matches no IF and the procedure returns no rows.
            return " ALTER PROCEDURE COMPUTERS_GET_GROUP(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                   "   SORTED SMALLINT,  " + System.Environment.NewLine +
                   "   SOLUTION SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   COMPUTER_ID INTEGER,  " + System.Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   COMPUTER_KEY VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   GROUPNAME VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   IP_ADDRESS VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   CONNECTION_STATUS INTEGER,  " + System.Environment.NewLine +
                   "   CONNECTIONSTATUS VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   INTERNET_STATUS VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   ALIAS VARCHAR(30) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   MAC_ADDRESS VARCHAR(20) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   CLIENT_VERSION VARCHAR(25) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   LAST_CONNECTED TIMESTAMP,  " + System.Environment.NewLine +
                   "   LAST_DISCONNECTED TIMESTAMP)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " /*DECLARE VARIABLE LAST_CONNECTED TIMESTAMP;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE LAST_DISCONNECTED TIMESTAMP;*/  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* GETS COMPUTERS OF A GROUP */  " + System.Environment.NewLine +
                   " /*SOLUTION 0-AP, 1-BC, 2-BR, 3-PM ,-1 CW */  " + System.Environment.NewLine +
                   " IF (SORTED=1) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* SORTED ALPHABETICALLY */  " + System.Environment.NewLine +
                   " IF(SOLUTION=0) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*AP*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS, CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.cOMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EAP=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY UPPER(COMPUTER_ALIAS)  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "          /* IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "           /*CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=1) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*BC*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS, CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.cOMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EBC=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY UPPER(COMPUTER_ALIAS)  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "          /* CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=2) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*BR*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS, CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.cOMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EBR=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY UPPER(COMPUTER_ALIAS)  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "           /*CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=3) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*PM*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS, CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.cOMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EPM=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY UPPER(COMPUTER_ALIAS)  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "          /* CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=-1) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*CW*/  " + System.Environment.NewLine +
                   " FOR  SELECT COMPUTER_ID, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0), COMPUTER_NAME,COMPUTER_ALIAS,COMPUTER_KEY,  " + System.Environment.NewLine +
                   "       MAC_ADDRESS,IP_ADDRESS, LAST_CONNECTED, LAST_DISCONNECTED,CONNECTION_STATUS,CLIENT_VERSION  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE GROUP_ID = :GROUP_ID ORDER BY UPPER(COMPUTER_ALIAS)  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "          /* CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " ELSE  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* NO SORTING */  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=0) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*AP*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS,  " + System.Environment.NewLine +
                   " CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EAP=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY CT.COMPUTER_ID  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "           /*CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=1) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*BC*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS,  " + System.Environment.NewLine +
                   " CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EBC=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY CT.COMPUTER_ID  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "         /*  CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=2) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*BR*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS,  " + System.Environment.NewLine +
                   " CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EBR=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY CT.COMPUTER_ID  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "         /*  IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "          /* CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=3) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*PM*/  " + System.Environment.NewLine +
                   " FOR SELECT CT.COMPUTER_ID,  " + System.Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0),  " + System.Environment.NewLine +
                   " CT.COMPUTER_NAME,CT.COMPUTER_ALIAS,CT.COMPUTER_KEY,CT.MAC_ADDRESS,CT.IP_ADDRESS,  " + System.Environment.NewLine +
                   " CT.LAST_CONNECTED,CT.LAST_DISCONNECTED,CT.CONNECTION_STATUS,CT.CLIENT_VERSION  " + System.Environment.NewLine +
                   " FROM  " + System.Environment.NewLine +
                   " COMPUTER_TABLE CT ,COMPUTER_FEATURES CF  " + System.Environment.NewLine +
                   " WHERE  " + System.Environment.NewLine +
                   " CT.COMPUTER_ID=CF.COMPUTER_ID  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " CF.EPM=1  " + System.Environment.NewLine +
                   " AND  " + System.Environment.NewLine +
                   " GROUP_ID = :GROUP_ID  " + System.Environment.NewLine +
                   " ORDER BY CT.COMPUTER_ID  " + System.Environment.NewLine +
                   "  INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "        /*   IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "         /*  CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF(SOLUTION=-1) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*CW*/  " + System.Environment.NewLine +
                   " FOR  SELECT COMPUTER_ID, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID= :GROUP_ID AND GROUP_TYPE=0), COMPUTER_NAME,COMPUTER_ALIAS,COMPUTER_KEY,  " + System.Environment.NewLine +
                   "       MAC_ADDRESS,IP_ADDRESS, LAST_CONNECTED, LAST_DISCONNECTED,CONNECTION_STATUS,CLIENT_VERSION  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE GROUP_ID = :GROUP_ID ORDER BY COMPUTER_ID  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_ID,:GROUPNAME,:COMPUTER_NAME,:ALIAS,:COMPUTER_KEY, :MAC_ADDRESS,:IP_ADDRESS,:LAST_CONNECTED, :LAST_DISCONNECTED,:CONNECTION_STATUS,:CLIENT_VERSION  " + System.Environment.NewLine +
                   " DO  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "      IF (CONNECTION_STATUS=0) THEN  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Not Connected';  " + System.Environment.NewLine +
                   "        /*   IP_ADDRESS=' ';*/  " + System.Environment.NewLine +
                   "           INTERNET_STATUS=' ';  " + System.Environment.NewLine +
                   "          /* CLIENT_VERSION=' ';*/  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      ELSE  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "           CONNECTIONSTATUS='Connected';  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }
        /// <summary>
        /// Returns the CREATE TABLE statement for DEVICE_LOG_TABLE. This must run before the
        /// generator's trigger and the foreign key statement, because both of those name this
        /// table. DEVICE_PERMISSION and DEVICE_CONNECTED default to 0 when an insert leaves them
        /// out. DEVICE_APR_ID is NOT NULL but has a default, so an insert that omits it gets the
        /// default instead of being rejected. COMPUTER_USER_ID is nullable, which lets a log row
        /// exist without a user. That column is the one the foreign key from
        /// DEVICE_LOG_TABLE_CONSTRAINT_FK_DEVICE_LOG_TABLE later ties to COMPUTER_USER_TABLE.
        /// </summary>
        public string CREATE_TABLE_DEVICE_LOG_TABLE()
        {
            // DEVICE_SNO is declared NOT NULL, yet callers can insert without it. The
            // before-insert trigger from BI_DEVICE_LOG_TABLE_DEVICE_SNO fills it in before the NOT
            // NULL check applies. Without that trigger installed, any insert that omits DEVICE_SNO
            // fails. The string ends with a semicolon after the closing parenthesis, so whatever
            // runs it has to accept a terminated statement.
            return " CREATE TABLE DEVICE_LOG_TABLE (  " + System.Environment.NewLine +
                   "   DEVICE_SNO BIGINT NOT NULL,  " + System.Environment.NewLine +
                   "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine +
                   "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine +
                   "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine +
                   "   ACCESS_TIME TIMESTAMP,  " + System.Environment.NewLine +
                   "   ACCESS_DURATION INTEGER,  " + System.Environment.NewLine +
                   "   DEVICE_PERMISSION SMALLINT DEFAULT 0,  " + System.Environment.NewLine +
                   "   DEVICE_CONNECTED SMALLINT DEFAULT 0,  " + System.Environment.NewLine +
                   "   COMPUTER_USER_ID INTEGER,  " + System.Environment.NewLine +
                   "  DEVICE_APR_ID VARCHAR(83) CHARACTER SET NONE DEFAULT '' NOT NULL COLLATE NONE);";
        }
        /// <summary>
        /// Returns the statement that creates the sequence the insert trigger draws DEVICE_SNO
        /// values from. It has to run before the trigger statement, because GEN_ID in the trigger
        /// body names this generator and the trigger cannot be compiled without it. Running it a
        /// second time fails, because the name already exists. A new generator starts at zero, so
        /// the first generated DEVICE_SNO is 1.
        /// </summary>
        public string DEVICE_LOG_TABLE_DEVICE_SNO_GEN()
        {
            return "CREATE GENERATOR DEVICE_LOG_TABLE_DEVICE_SNO_GEN;";
        }
        /// <summary>
        /// Returns a CREATE TRIGGER statement that fires before each insert into DEVICE_LOG_TABLE,
        /// at position 0 in the firing order. It needs both the table and
        /// DEVICE_LOG_TABLE_DEVICE_SNO_GEN to exist first. Unlike the other DDL strings here, this
        /// one ends at END with no trailing semicolon.
        /// </summary>
        public string BI_DEVICE_LOG_TABLE_DEVICE_SNO()
        {
            // The IS NULL test means only inserts that omit DEVICE_SNO, or pass NULL, take a
            // generated number. An explicit value is stored as given and does not advance the
            // generator. GEN_ID with step 1 increments the generator and returns the new value.
            // For example, if the generator stands at 41, the next insert without DEVICE_SNO gets
            // 42 and leaves the generator at 42.
            return " CREATE TRIGGER BI_DEVICE_LOG_TABLE_DEVICE_SNO FOR DEVICE_LOG_TABLE  " + System.Environment.NewLine +
                   " ACTIVE BEFORE INSERT POSITION 0  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   IF (NEW.DEVICE_SNO IS NULL) THEN  " + System.Environment.NewLine +
                   "       NEW.DEVICE_SNO = GEN_ID(DEVICE_LOG_TABLE_DEVICE_SNO_GEN, 1);  " + System.Environment.NewLine +
                   " END";
        }
        /// <summary>
        /// Returns an ALTER TABLE statement that links DEVICE_LOG_TABLE.COMPUTER_USER_ID to
        /// COMPUTER_USER_TABLE.COMPUTER_USER_ID. It needs DEVICE_LOG_TABLE to exist, and it needs
        /// the referenced column to be a primary or unique key of COMPUTER_USER_TABLE. If run on a
        /// table that already has rows whose user id is missing from COMPUTER_USER_TABLE, adding
        /// the constraint fails.
        /// </summary>
        public string DEVICE_LOG_TABLE_CONSTRAINT_FK_DEVICE_LOG_TABLE()
        {
            // ON DELETE CASCADE means deleting a user from COMPUTER_USER_TABLE also deletes every
            // DEVICE_LOG_TABLE row carrying that COMPUTER_USER_ID. Rows whose COMPUTER_USER_ID is
            // NULL are not checked against the parent table, and a cascade never removes them.
            return "ALTER TABLE DEVICE_LOG_TABLE ADD CONSTRAINT FK_DEVICE_LOG_TABLE FOREIGN KEY (COMPUTER_USER_ID) REFERENCES COMPUTER_USER_TABLE(COMPUTER_USER_ID) ON DELETE CASCADE;";
        }
    }
}
