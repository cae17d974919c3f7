/*
 * Builds the text of a Firebird PSQL script that creates or replaces the RETRIEVE_DEVICE_INFO
 * stored procedure. The method joins fixed SQL lines, separated by Environment.NewLine, and
 * returns the result without touching a database. Inside the procedure, the SELTYPE argument picks
 * one of eight branches (2 through 9). Each branch lists, counts or deletes rows for device types
 * 1 and 5 in DEVICELIST_TABLE and DEVICE_ALLOWEDLIST_TABLE, scoped by GROUPID. STRDEVICE serves as
 * an upper-cased product-id prefix, and OBJID as a FILTER_STATUS match where a branch uses them.
 */
using System;

namespace CalnoRa.Upgrade
{
	public partial class clsUpgrade_5_3_0_0
	{
		#region ALTER_RETRIEVE_DEVICE_INFO()

		/// <summary>
		/// The branches are separate IF blocks rather than an ELSE chain, so a SELTYPE outside 2 to
		/// 9 returns no rows and changes nothing. Type 2 streams distinct upper-cased product ids
		/// cut before the first '(' ('abc(12)' becomes 'ABC'). Type 3 streams prefix-matching
		/// devices absent from the group's allowed list, shortest product id first. Types 4 and 6
		/// return one row whose RETCOUNT counts allowed-list matches, and type 4 also requires
		/// FILTER_STATUS = OBJID. Type 5 streams the group's allowed product ids. Types 8 and 9
		/// delete rows and return nothing.
		/// </summary>
		public string ALTER_RETRIEVE_DEVICE_INFO()
		{
			// The prelude sets STRGROUP, a filter text used only by type 7. For GROUPID 5 it is
			// 'GV.GROUP_ID=5'. For GROUPID below 3 it becomes 'GV.PARENT_ID=<GROUPID>' when the
			// lowest group id in GROUP_PC_VIEW exceeds 1, else 'GV.PARENT_ID=0'. Type 7 appends
			// '(' to the prefix, so only ids continuing with a bracket match. It counts matching
			// devices into CNTR, within STRGROUP when the group's computers have any device rows
			// and across all computers otherwise. It then returns allowed matches minus CNTR, or
			// minus 1 when CNTR is 0: 3 allowed of 3 gives 0, and none of none gives -1.
			var script =
			#region ALTER_RETRIEVE_DEVICE_INFO()
			" CREATE OR ALTER PROCEDURE RETRIEVE_DEVICE_INFO( " + Environment.NewLine +
			"   SELTYPE INTEGER, " + Environment.NewLine +
			"   GROUPID INTEGER, " + Environment.NewLine +
			"   STRDEVICE VARCHAR(100), " + Environment.NewLine +
			"   OBJID INTEGER) " + Environment.NewLine +
			" RETURNS( " + Environment.NewLine +
			"   DEVICETYPE VARCHAR(100), " + Environment.NewLine +
			"   DEVICENAME VARCHAR(100), " + Environment.NewLine +
			"   DEVICELISTID INTEGER, " + Environment.NewLine +
			"   PRODUCTID VARCHAR(100), " + Environment.NewLine +
			"   PRODUCTDESC VARCHAR(500), " + Environment.NewLine +
			"   COMPUTERNAME VARCHAR(100), " + Environment.NewLine +
			"   LASTCONNECTED TIMESTAMP, " + Environment.NewLine +
			"   RETCOUNT INTEGER) " + Environment.NewLine +
			" AS " + Environment.NewLine +
			" DECLARE VARIABLE STRDEVNAME VARCHAR(10000); " + Environment.NewLine +
			" DECLARE VARIABLE GROUPDETAILS VARCHAR(100); " + Environment.NewLine +
			" DECLARE VARIABLE STRDEVNAME1 VARCHAR(1000); " + Environment.NewLine +
			" DECLARE VARIABLE CNTR INTEGER DEFAULT 0; " + Environment.NewLine +
			" DECLARE VARIABLE STRGROUP VARCHAR(100); " + Environment.NewLine +
			" DECLARE VARIABLE STRCOUNT VARCHAR(1000); " + Environment.NewLine +
			" DECLARE VARIABLE STRCOUNT1 VARCHAR(1000); " + Environment.NewLine +
			" DECLARE VARIABLE GROUPIDA INTEGER; " + Environment.NewLine +
			" BEGIN              " + Environment.NewLine +
			"             STRGROUP= 'GV.GROUP_ID=' || :GROUPID ;      " + Environment.NewLine +
			"             IF(:GROUPID<3) THEN      " + Environment.NewLine +
			"             BEGIN      " + Environment.NewLine +
			"             GROUPIDA= (SELECT FIRST 1 GROUP_ID FROM GROUP_PC_VIEW GV ORDER BY GROUP_ID ASC);     " + Environment.NewLine +
			"             IF (GROUPIDA>1) THEN     " + Environment.NewLine +
			"             BEGIN     " + Environment.NewLine +
			"             STRGROUP= 'GV.PARENT_ID=' ||:GROUPID ;      " + Environment.NewLine +
			"             END             " + Environment.NewLine +
			"             ELSE     " + Environment.NewLine +
			"             BEGIN     " + Environment.NewLine +
			"              STRGROUP= 'GV.PARENT_ID=0';      " + Environment.NewLine +
			"             END     " + Environment.NewLine +
			"             END       " + Environment.NewLine +

			"                 IF(SELTYPE=2) THEN /* RETRIEVES DEVICENAME FROM THE TABLE*/          " + Environment.NewLine +
			"              BEGIN          " + Environment.NewLine +
			"                STRDEVNAME= 'SELECT DISTINCT SUBSTRING(UPPER(DT.PRODUCT_ID) FROM 1 FOR CASE WHEN POSITION(''('' IN DT.PRODUCT_ID)>0 THEN POSITION(''('' IN DT.PRODUCT_ID)-1 '         " + Environment.NewLine +
			"                || 'ELSE CHARACTER_LENGTH(DT.PRODUCT_ID) END) AS PRODUCT_ID FROM DEVICELIST_TABLE DT '  " + Environment.NewLine +
			"                || 'WHERE DT.DEVICE_TYPE IN (1,5) ORDER BY UPPER(DT.PRODUCT_ID) ASC ';       " + Environment.NewLine +
			"                FOR EXECUTE STATEMENT(STRDEVNAME) INTO :PRODUCTID        " + Environment.NewLine +
			"              DO         " + Environment.NewLine +
			"              BEGIN         " + Environment.NewLine +
			"              SUSPEND;         " + Environment.NewLine +
			"              END          " + Environment.NewLine +
			"              END          " + Environment.NewLine +

			"             IF(SELTYPE=3) THEN  /* RETRIEVES DEVICE DETAILS FROM THE TABLE*/             " + Environment.NewLine +
			"             BEGIN             " + Environment.NewLine +
			"             STRDEVNAME=' SELECT DISTINCT(DT.DEVICELIST_ID),UPPER(DT.PRODUCT_ID),UPPER(DT.PRODUCT_DESC),(SELECT FIRST 1 COMPUTER_NAME FROM GROUP_PC_VIEW WHERE GROUP_ID= '||:GROUPID|| '),DT.LAST_CONNECTED FROM DEVICELIST_TABLE DT '             " + Environment.NewLine +
			"             || ' WHERE DT.DEVICE_TYPE IN (1,5) AND DT.DEVICELIST_ID NOT IN (SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID= '||:GROUPID|| ') '             " + Environment.NewLine +
			"             || ' AND UPPER(DT.PRODUCT_ID) LIKE('''||REPLACE(UPPER(:STRDEVICE),'''','''''')||'%'')'             " + Environment.NewLine +
			"             || ' ORDER BY CHARACTER_LENGTH(DT.PRODUCT_ID) ASC ';             " + Environment.NewLine +
			"             FOR EXECUTE STATEMENT(STRDEVNAME) INTO :DEVICELISTID, :PRODUCTID,:PRODUCTDESC,:COMPUTERNAME,:LASTCONNECTED             " + Environment.NewLine +
			"             DO             " + Environment.NewLine +
			"             BEGIN             " + Environment.NewLine +
			"             SUSPEND;             " + Environment.NewLine +
			"             END             " + Environment.NewLine +
			"             END               " + Environment.NewLine +

			"               IF(SELTYPE=4) THEN  /* CHECKS IF PRODUCTID IN ALLOWEDLIST*/             " + Environment.NewLine +
			"               BEGIN                   " + Environment.NewLine +
			"                  SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON             " + Environment.NewLine +
			"                  DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' AND DAT.FILTER_STATUS=:OBJID INTO :RETCOUNT;            " + Environment.NewLine +
			"                  SUSPEND;            " + Environment.NewLine +
			"               END             " + Environment.NewLine +

			"                  IF(SELTYPE=5) THEN  /* CHECKS TO DISPLAY PRODUCT ID WITHOUT SERIAL NUMBER*/             " + Environment.NewLine +
			"               BEGIN              " + Environment.NewLine +
			"                FOR SELECT DT.PRODUCT_ID FROM DEVICE_ALLOWEDLIST_TABLE DLT INNER JOIN DEVICELIST_TABLE DT             " + Environment.NewLine +
			"                ON DLT.DEVICELIST_ID = DT.DEVICELIST_ID WHERE GROUP_ID = :GROUPID AND DT.DEVICE_TYPE IN (1,5) INTO  :PRODUCTID            " + Environment.NewLine +
			"                DO             " + Environment.NewLine +
			"               BEGIN             " + Environment.NewLine +
			"                   SUSPEND;             " + Environment.NewLine +
			"               END             " + Environment.NewLine +
			"               END            " + Environment.NewLine +

			"                IF(SELTYPE=6) THEN  /* CHECKS IF PRODUCTID SHOULD BE DISPLAYED WITHOUT SERIAL NUMBER*/             " + Environment.NewLine +
			"               BEGIN                      " + Environment.NewLine +
			"                 SELECT COUNT(DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON             " + Environment.NewLine +
			"                  DT.DEVICELIST_ID=DAT.DEVICELIST_ID AND DAT.GROUP_ID=:GROUPID AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%' INTO :RETCOUNT;            " + Environment.NewLine +
			"                  SUSPEND;            " + Environment.NewLine +
			"               END       " + Environment.NewLine +

			"                 IF(SELTYPE=7) THEN  /* CHECKS WHETHER TO DISPLAY THE PRODUCTID IN COMBOBOX*/             " + Environment.NewLine +
			"               BEGIN            " + Environment.NewLine +
			"                 STRDEVNAME1=REPLACE(:STRDEVICE,'''','''''')||'(';    " + Environment.NewLine +
			"                 STRCOUNT1= (SELECT COUNT(DISTINCT DT.PRODUCT_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND GV.GROUP_ID=:GROUPID);   " + Environment.NewLine +
			"                 IF(STRCOUNT1>0) THEN   " + Environment.NewLine +
			"                 BEGIN                     " + Environment.NewLine +
			"                 STRCOUNT= 'SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND '      " + Environment.NewLine +
			"                 ||:STRGROUP           " + Environment.NewLine +
			"                 || 'AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%''';      " + Environment.NewLine +
			"                  FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR        " + Environment.NewLine +
			"                  DO      " + Environment.NewLine +
			"                  BEGIN      " + Environment.NewLine +
			"                 STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID          " + Environment.NewLine +
			"                  || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT JOIN GROUP_PC_VIEW GV ON GV.COMPUTER_ID=DT.COMPUTER_ID AND '||:STRGROUP           " + Environment.NewLine +
			"                  || ' AND DT.DEVICE_TYPE IN (1,5) WHERE UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%'')) '        " + Environment.NewLine +
			"                  || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';      " + Environment.NewLine +
			"                    FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT      " + Environment.NewLine +
			"                 DO                  " + Environment.NewLine +
			"                 SUSPEND;        " + Environment.NewLine +
			"                 END   " + Environment.NewLine +
			"                 END     " + Environment.NewLine +
			"                 ELSE   " + Environment.NewLine +
			"                 BEGIN   " + Environment.NewLine +
			"                    STRCOUNT= 'SELECT COUNT(DISTINCT DEVICELIST_ID) FROM DEVICELIST_TABLE DT '    " + Environment.NewLine +
			"                 || ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%''';      " + Environment.NewLine +
			"                  FOR EXECUTE STATEMENT (STRCOUNT) INTO :CNTR        " + Environment.NewLine +
			"                  DO      " + Environment.NewLine +
			"                  BEGIN      " + Environment.NewLine +
			"                 STRDEVNAME= 'SELECT DISTINCT ((SELECT COUNT(DAT.DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.GROUP_ID= '||:GROUPID          " + Environment.NewLine +
			"                  || 'AND DAT.DEVICELIST_ID IN( SELECT DISTINCT DEVICELIST_ID FROM DEVICELIST_TABLE DT '           " + Environment.NewLine +
			"                  || ' WHERE DT.DEVICE_TYPE IN (1,5) AND UPPER(PRODUCT_ID) LIKE ''' ||UPPER(:STRDEVNAME1) || '%'')) '        " + Environment.NewLine +
			"                  || ' -( CASE WHEN ' || :CNTR ||'  >0 THEN ' || :CNTR ||' ELSE 1 END )) FROM RDB$DATABASE ';      " + Environment.NewLine +
			"                    FOR EXECUTE STATEMENT (STRDEVNAME) INTO :RETCOUNT      " + Environment.NewLine +
			"                 DO                  " + Environment.NewLine +
			"                 SUSPEND;        " + Environment.NewLine +
			"                 END   " + Environment.NewLine +
			"                 END                 " + Environment.NewLine +
			"                END      " + Environment.NewLine +

			"                IF(SELTYPE=8) THEN          " + Environment.NewLine +
			"                BEGIN     " + Environment.NewLine +
			"                 DELETE FROM DEVICELIST_TABLE DT WHERE DT.COMPUTER_ID IN ( SELECT  COMPUTER_ID  FROM GROUP_PC_VIEW WHERE GROUP_ID=:GROUPID)          " + Environment.NewLine +
			"                AND UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) || '%' AND DT.DEVICE_TYPE IN (1,5) ;     " + Environment.NewLine +
			"                END  \t\t\t    " + Environment.NewLine +

			"                IF(SELTYPE=9) THEN          " + Environment.NewLine +
			"                BEGIN    " + Environment.NewLine +
			"                DELETE FROM DEVICE_ALLOWEDLIST_TABLE DAT WHERE DAT.DEVICELIST_ID IN (SELECT DT.DEVICELIST_ID FROM DEVICELIST_TABLE DT       " + Environment.NewLine +
			"                WHERE UPPER(DT.PRODUCT_ID) LIKE '' ||UPPER(:STRDEVICE) ||'%'         " + Environment.NewLine +
			"                AND DT.DEVICE_TYPE IN (1,5)) AND DAT.FILTER_STATUS=:OBJID AND DAT.GROUP_ID=:GROUPID;     " + Environment.NewLine +
			"                END       " + Environment.NewLine +
			"             END; ";
			#endregion

			// Types 3 and 7 splice the prefix into dynamic SQL with each single quote doubled, so
			// O'X becomes the literal 'O''X%'. The static branches use :STRDEVICE directly in
			// their LIKE expressions. Nothing here runs the script; the stored procedure changes
			// only when the returned text is executed against the database.
			return script;
		}

		#endregion
	}
}
