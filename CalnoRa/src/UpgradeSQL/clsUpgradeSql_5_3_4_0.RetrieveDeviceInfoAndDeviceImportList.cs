/*
 * Builds the text of two T-SQL ALTER PROCEDURE batches for a database upgrade step, one redefining
 * RETRIEVE_DEVICE_INFO and one redefining DEVICE_IMPORT_LIST_AP. Each method only joins string
 * pieces and returns the result; nothing here opens a connection or runs the SQL. The two methods
 * share no state and can be called in either order. Each returned text starts with ALTER
 * PROCEDURE, so SQL Server accepts it only as the first statement of its own batch, and only where
 * a procedure of that name already exists.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_3_4_0
    {
        public string ALTER_STORED_PROCEDURE_RETRIEVE_DEVICE_INFO()
        {
            // The base product id is the upper-cased PRODUCT_ID cut before its first '('. For
            // ABC(1), CHARINDEX gives 4, so SUBSTRING keeps 3 characters, ABC; for ABC with no
            // '(', the CASE falls back to LEN and all 3 characters stay. The outer WHERE then
            // drops a row whose full id equals its base when some type 1 or 5 device has an id
            // LIKE that base followed by '(' and anything, so ABC is hidden once ABC(1) exists.
            // Every piece ends with NewLine because the -- remarks in the text run to end of line
            // and would otherwise swallow the code after them.
            string strSQL = " ALTER PROCEDURE [dbo].[RETRIEVE_DEVICE_INFO] " + System.Environment.NewLine +
                " @STRSEARCH VARCHAR(1000), " + System.Environment.NewLine +
                " @SELTYPE INTEGER, " + System.Environment.NewLine +
                " @GROUPID INTEGER, " + System.Environment.NewLine +
                " @STRDEVICE VARCHAR(100), " + System.Environment.NewLine +
                " @OBJID INTEGER " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                " AS " + System.Environment.NewLine +
                " DECLARE @STRDEVNAME NVARCHAR(MAX); " + System.Environment.NewLine +
                " DECLARE @GROUPDETAILS NVARCHAR(100); " + System.Environment.NewLine +
                " DECLARE @STRDEVNAME1 NVARCHAR(1000); " + System.Environment.NewLine +
                " DECLARE @CNTR INTEGER =0; " + System.Environment.NewLine +
                " DECLARE @STRGROUP NVARCHAR(100); " + System.Environment.NewLine +
                " DECLARE @STRCOUNT NVARCHAR(1000); " + System.Environment.NewLine +
                " DECLARE @STRCOUNT1 NVARCHAR(1000); " + System.Environment.NewLine +
                " DECLARE @GROUPIDA INTEGER; " + System.Environment.NewLine +
                " DECLARE @DEVICETYPE NVARCHAR(100); " + System.Environment.NewLine +
                " DECLARE @DEVICENAME NVARCHAR(100); " + System.Environment.NewLine +
                " DECLARE @DEVICELISTID INTEGER; " + System.Environment.NewLine +
                " DECLARE @PRODUCTID NVARCHAR(255); " + System.Environment.NewLine +
                " DECLARE @PRODUCTDESC NVARCHAR(500); " + System.Environment.NewLine +
                " DECLARE @COMPUTERNAME NVARCHAR(100); " + System.Environment.NewLine +
                " DECLARE @LASTCONNECTED TIMESTAMP; " + System.Environment.NewLine +
                " DECLARE @RETCOUNT INTEGER; " + System.Environment.NewLine +
                " DECLARE @GROUPIDRET INTEGER; " + System.Environment.NewLine +
                " DECLARE @SELECTEDMODE SMALLINT=0; " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                "                 --SET @SELECTEDMODE=(SELECT GROUP_TYPE FROM GROUP_TABLE WHERE GROUP_ID=@GROUPID); " + System.Environment.NewLine +
                "                 SET @SELECTEDMODE=0; " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                " \t\t\t\tIF (@SELECTEDMODE=0)   --// PC MODE " + System.Environment.NewLine +
                " \t\t\t\tBEGIN " + System.Environment.NewLine +
                "                  IF(@SELTYPE=1)  " + System.Environment.NewLine +
                "                  BEGIN " + System.Environment.NewLine +
                "                   " + System.Environment.NewLine +
                "                  IF(@OBJID=0)  " + System.Environment.NewLine +
                "                   BEGIN " + System.Environment.NewLine +
                "                   " + System.Environment.NewLine +
                "                     IF(@STRSEARCH IS NULL OR LEN(@STRSEARCH)<=0)  " + System.Environment.NewLine +
                "                     BEGIN                                   " + System.Environment.NewLine +
                "                     SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT CT.COMPUTER_ALIAS AS [PCUSERNAME], CT.COMPUTER_ID AS [PCUSERID], SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + System.Environment.NewLine +
                "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], CT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID '  " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10))+ ') '   " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + System.Environment.NewLine +
                "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + System.Environment.NewLine +
                " \t\t\t\t\t              " + System.Environment.NewLine +
                "                      EXECUTE sp_executesql @STRDEVNAME " + System.Environment.NewLine +
                "                    END                   " + System.Environment.NewLine +
                "                    ELSE " + System.Environment.NewLine +
                "                     BEGIN " + System.Environment.NewLine +
                "                      SET @STRDEVNAME='SELECT * FROM ( SELECT DISTINCT CT.COMPUTER_ALIAS AS [PCUSERNAME], CT.COMPUTER_ID AS [PCUSERID],SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + System.Environment.NewLine +
                "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], CT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID AND UPPER(CT.COMPUTER_NAME) LIKE (''%' + UPPER(REPLACE(@STRSEARCH, '''', '''''')) + '%'') ' " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + System.Environment.NewLine +
                "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                "                       EXECUTE sp_executesql @STRDEVNAME                " + System.Environment.NewLine +
                "                    END  " + System.Environment.NewLine +
                "                   END " + System.Environment.NewLine +
                "                   ELSE " + System.Environment.NewLine +
                "                   BEGIN " + System.Environment.NewLine +
                "                      SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT CT.COMPUTER_ALIAS AS [PCUSERNAME], CT.COMPUTER_ID AS [PCUSERID] ,SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + System.Environment.NewLine +
                "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], CT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN COMPUTER_TABLE CT ON DT.COMPUTER_ID=CT.COMPUTER_ID AND CT.COMPUTER_ID=' + CAST(@OBJID  AS NVARCHAR(10))  " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + System.Environment.NewLine +
                "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5))  G ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + System.Environment.NewLine +
                "                     EXECUTE sp_executesql @STRDEVNAME    " + System.Environment.NewLine +
                "                   END                    " + System.Environment.NewLine +
                "                   END  " + System.Environment.NewLine +
                " \t\t\t\t  END " + System.Environment.NewLine +
                " \t\t\t\t  ELSE   --// USER MODE " + System.Environment.NewLine +
                " \t\t\t\t  BEGIN " + System.Environment.NewLine +
                " \t\t\t\t  IF(@SELTYPE=1)  " + System.Environment.NewLine +
                "                  BEGIN " + System.Environment.NewLine +
                "                   " + System.Environment.NewLine +
                "                  IF(@OBJID=0)  " + System.Environment.NewLine +
                "                   BEGIN " + System.Environment.NewLine +
                "                   " + System.Environment.NewLine +
                "                     IF(@STRSEARCH IS NULL OR LEN(@STRSEARCH)<=0)  " + System.Environment.NewLine +
                "                     BEGIN                                   " + System.Environment.NewLine +
                "                     SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT UT.USER_NAME AS [PCUSERNAME], UT.USER_ID AS [PCUSERID], SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + System.Environment.NewLine +
                "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], UT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON UT.USER_ID=UT.USER_ID '  " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10))+ ') '   " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + System.Environment.NewLine +
                "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + System.Environment.NewLine +
                " \t\t\t\t\t              " + System.Environment.NewLine +
                "                      EXECUTE sp_executesql @STRDEVNAME " + System.Environment.NewLine +
                "                    END                   " + System.Environment.NewLine +
                "                    ELSE " + System.Environment.NewLine +
                "                     BEGIN " + System.Environment.NewLine +
                "                      SET @STRDEVNAME='SELECT * FROM ( SELECT DISTINCT UT.USER_NAME AS [PCUSERNAME], UT.USER_ID AS [PCUSERID],SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + System.Environment.NewLine +
                "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], UT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON UT.USER_ID=UT.USER_ID AND UPPER(UT.USER_NAME) LIKE (''%' + UPPER(REPLACE(@STRSEARCH, '''', '''''')) + '%'') ' " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + System.Environment.NewLine +
                "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5)) G ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                "                       EXECUTE sp_executesql @STRDEVNAME                " + System.Environment.NewLine +
                "                    END  " + System.Environment.NewLine +
                "                   END " + System.Environment.NewLine +
                "                   ELSE " + System.Environment.NewLine +
                "                   BEGIN " + System.Environment.NewLine +
                "                      SET @STRDEVNAME=' SELECT * FROM (SELECT DISTINCT UT.USER_NAME AS [PCUSERNAME], UT.USER_ID AS [PCUSERID] ,SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 '       " + System.Environment.NewLine +
                "                       + ' ELSE LEN(DT.PRODUCT_ID) END) AS [PRODUCTID], UPPER(DT.PRODUCT_ID) AS [DEVICENAME], UPPER(DT.PRODUCT_DESC) AS [PRODUCTDESC], DT.DEVICELIST_ID AS [DEVICELISTID], DT.LAST_CONNECTED AS [LASTCONNECTED], UT.GROUP_ID AS [GROUPIDRET] FROM DEVICELIST_TABLE DT JOIN USER_TABLE UT ON DT.USER_ID=UT.USER_ID AND UT.USER_ID=' + CAST(@OBJID  AS NVARCHAR(10))  " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DEVICELIST_ID FROM DEVICE_ALLOWEDLIST_TABLE WHERE GROUP_ID='+ CAST(@GROUPID AS NVARCHAR(10))  + ') ' " + System.Environment.NewLine +
                "                       + ' AND DT.DEVICELIST_ID NOT IN ( SELECT DLT.DEVICELIST_ID FROM DEVICELIST_TABLE DLT WHERE SUBSTRING(UPPER(DLT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DLT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DLT.PRODUCT_ID)-1 ELSE LEN(DLT.PRODUCT_ID) END) IN (SELECT SUBSTRING(UPPER(DT.PRODUCT_ID), 1 ,CASE WHEN CHARINDEX(''('' , DT.PRODUCT_ID)>0 ' " + System.Environment.NewLine +
                "                       + ' THEN CHARINDEX(''('' ,DT.PRODUCT_ID)-1 ELSE LEN(DT.PRODUCT_ID) END) FROM DEVICELIST_TABLE DT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID=DT.DEVICELIST_ID ' " + System.Environment.NewLine +
                "                       + '  AND DAT.FILTER_STATUS=1  AND DAT.GROUP_ID=' + CAST(@GROUPID AS NVARCHAR(10)) +' )) AND DT.DEVICE_TYPE IN (1,5))  G ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' WHERE G.DEVICELISTID NOT IN (\tSELECT DEVICELIST_ID  FROM DEVICELIST_TABLE  WHERE UPPER(PRODUCT_ID)= UPPER(G.PRODUCTID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' AND (SELECT COUNT(DEVICELIST_ID) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) ' " + System.Environment.NewLine +
                " \t\t\t\t\t  + ' LIKE '''' + UPPER(G.PRODUCTID)  + ''(%''  AND DEVICE_TYPE IN (1,5) ) > 0)  ORDER BY 7 DESC';  " + System.Environment.NewLine +
                "                     EXECUTE sp_executesql @STRDEVNAME    " + System.Environment.NewLine +
                "                   END                    " + System.Environment.NewLine +
                "                   END  " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                " \t\t\t\t  END " + System.Environment.NewLine +
                " \t\t\t\t                         " + System.Environment.NewLine +
                "               END;  ";

            // Two quote levels are in play. Inside the @STRDEVNAME literals, '' becomes one quote
            // in the generated query, and REPLACE doubles each quote in @STRSEARCH so that a quote
            // typed into the search stays inside the LIKE '%...%' pattern instead of closing it.
            // In the computer branch, the search is matched against upper-cased COMPUTER_NAME,
            // while the returned PCUSERNAME column shows COMPUTER_ALIAS, so a matching row may not
            // display the typed text. @GROUPID and @OBJID enter the query text through CAST to
            // NVARCHAR before sp_executesql runs it.
            return strSQL;
        }

        public string ALTER_STORED_PROCEDURE_DEVICE_IMPORT_LIST_AP()
        {
            // @LAST_CONNECTED is parsed with style 101, which reads the month first, then the day,
            // then a four-digit year; text in another layout makes CONVERT raise an error before
            // any lookup runs. @COMPUTERID starts as NULL, and SELECT TOP 1 into it leaves it NULL
            // when the group has no rows, which is what triggers the COMPUTER_TABLE fallback.
            // Neither TOP 1 has an ORDER BY, so which computer is chosen among several is up to
            // the server. SCOPE_IDENTITY reads the identity from this procedure's own INSERT, not
            // from one fired by a trigger.
            string strSQL = "  ALTER PROCEDURE [dbo].[DEVICE_IMPORT_LIST_AP] " + System.Environment.NewLine +
                "   @GROUP_ID INTEGER, " + System.Environment.NewLine +
                "   @PRODUCT_ID VARCHAR(300), " + System.Environment.NewLine +
                "   @PRODUCT_DESC VARCHAR(500), " + System.Environment.NewLine +
                "   @DEVICE_TYPE SMALLINT, " + System.Environment.NewLine +
                "   @LAST_CONNECTED VARCHAR(40) " + System.Environment.NewLine +
                "  " + System.Environment.NewLine +
                " AS " + System.Environment.NewLine +
                " DECLARE @DEVICE_COUNT INTEGER; " + System.Environment.NewLine +
                " DECLARE @COMPUTERID INTEGER; " + System.Environment.NewLine +
                " DECLARE @RET_VAL INTEGER; " + System.Environment.NewLine +
                " DECLARE @_LAST_CONNECTED DATETIME; " + System.Environment.NewLine +
                " BEGIN " + System.Environment.NewLine +
                "   SET @DEVICE_COUNT = 0; " + System.Environment.NewLine +
                "   SET @RET_VAL = 0; " + System.Environment.NewLine +
                "   SET @_LAST_CONNECTED=CONVERT(DATETIME,@LAST_CONNECTED,101); " + System.Environment.NewLine +
                "   SELECT @DEVICE_COUNT=COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID); " + System.Environment.NewLine +
                "   IF (@DEVICE_COUNT = 0)  " + System.Environment.NewLine +
                "   BEGIN " + System.Environment.NewLine +
                "    SELECT TOP 1 @COMPUTERID=COMPUTER_ID FROM GROUP_PC_VIEW WHERE GROUP_ID=@GROUP_ID; " + System.Environment.NewLine +
                "         IF(@COMPUTERID IS NULL)   " + System.Environment.NewLine +
                "          BEGIN  " + System.Environment.NewLine +
                "          SET @COMPUTERID= (SELECT TOP 1 COMPUTER_ID FROM COMPUTER_TABLE);  " + System.Environment.NewLine +
                "          END  " + System.Environment.NewLine +
                "          IF(@COMPUTERID IS NOT NULL)   " + System.Environment.NewLine +
                "          BEGIN " + System.Environment.NewLine +
                "    \t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED) " + System.Environment.NewLine +
                "    \t\tVALUES(@COMPUTERID,@PRODUCT_ID,@PRODUCT_DESC, @DEVICE_TYPE,@_LAST_CONNECTED); " + System.Environment.NewLine +
                "        SET @RET_VAL=SCOPE_IDENTITY(); " + System.Environment.NewLine +
                "        END " + System.Environment.NewLine +
                "        END " + System.Environment.NewLine +
                "        SELECT @RET_VAL AS [RET_VAL]; " + System.Environment.NewLine +
                "       END; ";

            // Because product ids are compared with UPPER on both sides, ABC(1) and abc(1) count
            // as the same device here, in line with the upper-casing RETRIEVE_DEVICE_INFO applies
            // when it derives base ids. The batch contains no GO separator, so the returned string
            // is a single statement.
            return strSQL;
        }

    }
}
