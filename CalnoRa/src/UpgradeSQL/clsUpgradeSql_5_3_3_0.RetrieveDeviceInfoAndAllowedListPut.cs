/*
 * Builds the text of two SQL Server ALTER PROCEDURE statements and hands each back as a string,
 * running nothing itself. The first redefines RETRIEVE_DEVICE_INFO, which builds a device-listing
 * query in @STRDEVNAME and runs it through sp_executesql, leaving out devices that a group's
 * allowed list already covers. The second redefines ALLOWED_LIST_PUT_AP, which adds or removes
 * DEVICE_ALLOWEDLIST_TABLE rows for one device and group. Both procedures use that same table, so
 * a row written by the second, and its FILTER_STATUS, decides what the first one hides. The two
 * methods share no state and can be called in either order.
 */
using System;

namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
        public string ALTER_PROCEDURE_RETRIEVE_DEVICE_INFO()
        {
            // Each line ends with Environment.NewLine so the -- comments inside the SQL stop at
            // their own line instead of swallowing the rest of the procedure. All three query
            // variants share one shape: PRODUCTID is the upper-cased PRODUCT_ID cut before its
            // first '(', so 'abc(12)' gives CHARINDEX 4 and SUBSTRING 1..3 = 'ABC', while 'abc'
            // stays whole as 'ABC'. A device of type 1 or 5 is dropped when its DEVICELIST_ID is
            // on the group's allowed list, or when its cut PRODUCTID equals the cut PRODUCTID of
            // any device holding a FILTER_STATUS = 1 entry for that group, so one such entry hides
            // every sibling.
            string strCreateProcedure = " ALTER PROCEDURE [dbo].[RETRIEVE_DEVICE_INFO] " + Environment.NewLine
                     + " @STRSEARCH VARCHAR(1000), " + Environment.NewLine
                     + " @SELTYPE INTEGER, " + Environment.NewLine
                     + " @GROUPID INTEGER, " + Environment.NewLine
                     + " @STRDEVICE VARCHAR(100), " + Environment.NewLine
                     + " @OBJID INTEGER " + Environment.NewLine
                    + " AS " + Environment.NewLine
                    + " DECLARE @STRDEVNAME NVARCHAR(MAX); " + Environment.NewLine
                    + " DECLARE @GROUPDETAILS NVARCHAR(100); " + Environment.NewLine
                    + " DECLARE @STRDEVNAME1 NVARCHAR(1000); " + Environment.NewLine
                    + " DECLARE @CNTR INTEGER =0; " + Environment.NewLine
                    + " DECLARE @STRGROUP NVARCHAR(100); " + Environment.NewLine
                    + " DECLARE @STRCOUNT NVARCHAR(1000); " + Environment.NewLine
                    + " DECLARE @STRCOUNT1 NVARCHAR(1000); " + Environment.NewLine
                    + " DECLARE @GROUPIDA INTEGER; " + Environment.NewLine
                    + " DECLARE @DEVICETYPE NVARCHAR(100); " + Environment.NewLine
                    + " DECLARE @DEVICENAME NVARCHAR(100); " + Environment.NewLine
                    + " DECLARE @DEVICELISTID INTEGER; " + Environment.NewLine
                    + " DECLARE @PRODUCTID NVARCHAR(100); " + Environment.NewLine
                    + " DECLARE @PRODUCTDESC NVARCHAR(500); " + Environment.NewLine
                    + " DECLARE @COMPUTERNAME NVARCHAR(100); " + Environment.NewLine
                    + " DECLARE @LASTCONNECTED TIMESTAMP; " + Environment.NewLine
                    + " DECLARE @RETCOUNT INTEGER; " + Environment.NewLine
                    + " DECLARE @GROUPIDRET INTEGER; " + Environment.NewLine
                    + " DECLARE @SELECTEDMODE SMALLINT=0; " + Environment.NewLine
                    + " BEGIN " + Environment.NewLine 
                    + "                 --SET @SELECTEDMODE=(SELECT GROUP_TYPE FROM GROUP_TABLE WHERE GROUP_ID=@GROUPID); " + Environment.NewLine 
                    + "                 SET @SELECTEDMODE=0; " + Environment.NewLine 
                    + " \t\t\t\tIF (@SELECTEDMODE=0)   --// PC MODE " + Environment.NewLine 
                    + " \t\t\t\tBEGIN " + Environment.NewLine 
                    + "                  IF(@SELTYPE=1)  " + Environment.NewLine
                    + "                  BEGIN " + Environment.NewLine
                    + "                  IF(@OBJID=0)  " + Environment.NewLine
                    + "                   BEGIN " + Environment.NewLine
                    + "                     IF(@STRSEARCH IS NULL OR LEN(@STRSEARCH)<=0)  " + Environment.NewLine
                    + "                     BEGIN                                   " + Environment.NewLine
                    + "                     SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT CT.COMPUTER_ALIAS AS [PCUSERNAME], CT.COMPUTER_ID AS [PCUSERID], SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine
                       + "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], CT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID '  " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10))+ ') '   " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + Environment.NewLine
                       + "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + Environment.NewLine
                       + "                      EXECUTE sp_executesql @STRDEVNAME " + Environment.NewLine
                       + "                    END                   " + Environment.NewLine
                       + "                    ELSE " + Environment.NewLine
                       + "                     BEGIN " + Environment.NewLine
                       + "                      SET @STRDEVNAME='SELECT * FROM ( SELECT DISTINCT CT.COMPUTER_ALIAS AS [PCUSERNAME], CT.COMPUTER_ID AS [PCUSERID],SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine
                       + "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], CT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID AND UPPER(CT.COMPUTER_NAME) LIKE (''%' + UPPER(REPLACE(@STRSEARCH, '''', '''''')) + '%'') ' " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + Environment.NewLine
                       + "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + Environment.NewLine
                       + "                       EXECUTE sp_executesql @STRDEVNAME                " + Environment.NewLine
                       + "                    END  " + Environment.NewLine
                       + "                   END " + Environment.NewLine
                       + "                   ELSE " + Environment.NewLine
                       + "                   BEGIN " + Environment.NewLine
                       + "                      SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT CT.COMPUTER_ALIAS AS [PCUSERNAME], CT.COMPUTER_ID AS [PCUSERID] ,SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine
                       + "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], CT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=' + CAST(@OBJID  AS NVARCHAR(10))  " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + Environment.NewLine
                       + "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5))  G ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + Environment.NewLine
                       + "                     EXECUTE sp_executesql @STRDEVNAME    " + Environment.NewLine
                       + "                   END                    " + Environment.NewLine
                       + "                   END  " + Environment.NewLine
                       + " \t\t\t\t  END " + Environment.NewLine
                       + " \t\t\t\t  ELSE   --// USER MODE " + Environment.NewLine
                       + " \t\t\t\t  BEGIN " + Environment.NewLine
                       + " \t\t\t\t  IF(@SELTYPE=1)  " + Environment.NewLine
                       + "                  BEGIN " + Environment.NewLine
                       + "                  IF(@OBJID=0)  " + Environment.NewLine
                       + "                   BEGIN " + Environment.NewLine
                       + "                     IF(@STRSEARCH IS NULL OR LEN(@STRSEARCH)<=0)  " + Environment.NewLine
                       + "                     BEGIN                                   " + Environment.NewLine
                       + "                     SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT UT.USER_NAME AS [PCUSERNAME], UT.USER_ID AS [PCUSERID], SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine
                       + "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], UT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON UT.USER_ID=UT.USER_ID '  " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10))+ ') '   " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + Environment.NewLine
                       + "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + Environment.NewLine
                       + "                      EXECUTE sp_executesql @STRDEVNAME " + Environment.NewLine
                       + "                    END                   " + Environment.NewLine
                       + "                    ELSE " + Environment.NewLine
                       + "                     BEGIN " + Environment.NewLine
                       + "                      SET @STRDEVNAME='SELECT * FROM ( SELECT DISTINCT UT.USER_NAME AS [PCUSERNAME], UT.USER_ID AS [PCUSERID],SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine
                       + "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], UT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON UT.USER_ID=UT.USER_ID AND UPPER(UT.USER_NAME) LIKE (''%' + UPPER(REPLACE(@STRSEARCH, '''', '''''')) + '%'') ' " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + Environment.NewLine
                       + "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + Environment.NewLine
                       + "                       EXECUTE sp_executesql @STRDEVNAME                " + Environment.NewLine
                       + "                    END  " + Environment.NewLine
                       + "                   END " + Environment.NewLine
                       + "                   ELSE " + Environment.NewLine
                       + "                   BEGIN " + Environment.NewLine
                       + "                      SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT UT.USER_NAME AS [PCUSERNAME], UT.USER_ID AS [PCUSERID] ,SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + Environment.NewLine
                       + "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], UT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON DT.USER_ID=UT.USER_ID AND UT.USER_ID=' + CAST(@OBJID  AS NVARCHAR(10))  " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + Environment.NewLine
                       + "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + Environment.NewLine
                       + "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + Environment.NewLine
                       + "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5))  G ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + Environment.NewLine
                       + " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + Environment.NewLine
                       + "                     EXECUTE sp_executesql @STRDEVNAME    " + Environment.NewLine
                       + "                   END                    " + Environment.NewLine
                       + "                   END  " + Environment.NewLine
                       + " \t\t\t\t  END " + Environment.NewLine
                       + "               END;  ";
            // The returned text is nested twice: quotes inside the dynamic query are doubled once
            // for the outer literal, so ''('' reaches sp_executesql as '(', and REPLACE doubles
            // any quote in @STRSEARCH before it is embedded. The final WHERE drops a row whose
            // full PRODUCT_ID equals its own cut PRODUCTID when some type 1 or 5 device has a
            // PRODUCT_ID LIKE PRODUCTID + '(%': with 'ABC' and 'ABC(1)' both present, the bare
            // 'ABC' row goes. ORDER BY 7 sorts descending on LASTCONNECTED, the seventh column of
            // G, so reordering the select list changes the sort key.
            return strCreateProcedure;
        }

        public string ALTER_PROCEDURE_ALLOWED_LIST_PUT_AP()
        {
            // @DEVICE_NAME becomes LOWER(@DEVICENAME) + '(%', so 'ABC' gives the pattern 'abc(%',
            // which matches a lowered PRODUCT_ID such as 'abc(7)' but not a bare 'abc'; the '' on
            // each side are empty literals and add nothing. With status 1 the count is of group
            // rows whose device matches that pattern; with status 0 the group's matching
            // FILTER_STATUS = 1 rows are deleted first, even on a removal call, and the count is
            // of rows for @DEVICE_LIST_ID alone. @PRODUCT_COUNT is VARCHAR and is converted to a
            // number when compared with 0.
            string strCreateProcedure = " ALTER PROCEDURE [dbo].[ALLOWED_LIST_PUT_AP] " + Environment.NewLine
                        + "   @ACTIVE_STATUS SMALLINT, " + Environment.NewLine
                        + "   @DEVICE_LIST_ID INTEGER, " + Environment.NewLine
                        + "   @GROUP_ID INTEGER, " + Environment.NewLine
                        + "   @FILTER_STATUS SMALLINT, " + Environment.NewLine
                        + "   @DEVICENAME VARCHAR(1000) " + Environment.NewLine
                        + " AS " + Environment.NewLine
                        + " BEGIN  " + Environment.NewLine
                        + " DECLARE @PRODUCT_COUNT VARCHAR(50); " + Environment.NewLine
                        + " DECLARE @DEVICE_NAME VARCHAR(1000); " + Environment.NewLine
                        + " DECLARE @RET_VAL INTEGER; " + Environment.NewLine
                        + "  SET @RET_VAL = 0;  " + Environment.NewLine
                        + "  /* inserting product id to the allowed list table */  " + Environment.NewLine
                        + "   SET @PRODUCT_COUNT = 0;  " + Environment.NewLine
                        + "  IF(@FILTER_STATUS=1)  /*VENDOR*/ " + Environment.NewLine
                        + "  BEGIN " + Environment.NewLine
                        + "  SET @DEVICE_NAME=LOWER(@DEVICENAME) + '(%';  " + Environment.NewLine
                        + "  SET @PRODUCT_COUNT= (SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE DAT JOIN DEVICELIST_TABLE DT ON  DAT.DEVICELIST_ID= DT.DEVICELIST_ID  " + Environment.NewLine
                        + "  AND DAT.GROUP_ID = @GROUP_ID  " + Environment.NewLine
                        + "  AND LOWER(DT.PRODUCT_ID) LIKE ''+ @DEVICE_NAME +''); " + Environment.NewLine
                        + "  END  " + Environment.NewLine
                        + "   ELSE IF(@FILTER_STATUS=0)  /*SERIAL NUMBER*/ " + Environment.NewLine
                        + "  BEGIN " + Environment.NewLine
                        + "   SET @DEVICE_NAME=LOWER(@DEVICENAME) + '(%' ; " + Environment.NewLine
                        + "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN  " + Environment.NewLine
                        + "  (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE  WHERE LOWER(PRODUCT_ID) LIKE ''+ @DEVICE_NAME +'') AND FILTER_STATUS=1 AND GROUP_ID = @GROUP_ID; " + Environment.NewLine
                        + "  SET @PRODUCT_COUNT= (SELECT COUNT(*) FROM DEVICE_ALLOWEDLIST_TABLE DAT JOIN DEVICELIST_TABLE DT ON  DAT.DEVICELIST_ID= DT.DEVICELIST_ID AND DAT.DEVICELIST_ID = @DEVICE_LIST_ID AND DAT.GROUP_ID = @GROUP_ID ); " + Environment.NewLine
                        + "  END " + Environment.NewLine
                        + "  IF (@PRODUCT_COUNT = 0 AND @ACTIVE_STATUS = 1)   " + Environment.NewLine
                        + "  BEGIN  " + Environment.NewLine
                        + "  INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + Environment.NewLine
                        + "  DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS)  " + Environment.NewLine
                        + "  VALUES (  " + Environment.NewLine
                        + "  @DEVICE_LIST_ID, @ACTIVE_STATUS, @GROUP_ID,@FILTER_STATUS);  " + Environment.NewLine
                        + "  END  " + Environment.NewLine
                        + "  ELSE IF(@PRODUCT_COUNT > 0 AND @ACTIVE_STATUS = 1)   " + Environment.NewLine
                        + "  BEGIN  " + Environment.NewLine
                        + "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID IN  " + Environment.NewLine
                        + "  (SELECT DEVICELIST_ID FROM DEVICELIST_TABLE  WHERE LOWER(PRODUCT_ID) LIKE ''+ @DEVICE_NAME +'') AND GROUP_ID = @GROUP_ID; " + Environment.NewLine
                        + "  INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + Environment.NewLine
                        + "  DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS)  " + Environment.NewLine
                        + "  VALUES (  " + Environment.NewLine
                        + "  @DEVICE_LIST_ID, @ACTIVE_STATUS, @GROUP_ID,@FILTER_STATUS);  " + Environment.NewLine
                        + "  END  " + Environment.NewLine
                        + "  ELSE IF (@ACTIVE_STATUS = 0)   " + Environment.NewLine
                        + "  BEGIN  " + Environment.NewLine
                        + "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE DEVICELIST_ID = @DEVICE_LIST_ID AND GROUP_ID = @GROUP_ID;  " + Environment.NewLine
                        + "  SET @RET_VAL = 0;  " + Environment.NewLine
                        + "  END " + Environment.NewLine
                        + "  SELECT @RET_VAL AS [RET_VAL]; " + Environment.NewLine
                        + "  END; ";
            // The count then picks the write: 0 with @ACTIVE_STATUS 1 inserts one row; above 0
            // with @ACTIVE_STATUS 1 first deletes every group row, of either filter status, whose
            // device matches the pattern and then inserts; @ACTIVE_STATUS 0 deletes only this
            // device's row in the group. Any other @ACTIVE_STATUS writes nothing. ALTER PROCEDURE
            // has to be the first statement of its batch in SQL Server, so each returned text must
            // be sent as a batch of its own.
            return strCreateProcedure;
        }
    }
}
