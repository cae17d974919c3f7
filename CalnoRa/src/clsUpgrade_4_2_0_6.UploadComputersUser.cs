/*
 * Produces, as one C# string, the text of an ALTER PROCEDURE statement that redefines a selectable
 * stored procedure listing computers with their connection status and last upload message and
 * time. The method only builds the text; running it against the database is left to the caller.
 * Inside the procedure, the input parameters pick one of four query texts, which are assembled
 * into a local variable, run with FOR EXECUTE STATEMENT, and each fetched row is returned to the
 * caller with SUSPEND.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_6
    {
        /// <summary>
        /// The returned procedure checks its branches in order. A nonzero USER_ID wins and the two
        /// condition strings are ignored. Otherwise, both conditions non-empty gives the user-group
        /// query joined by UNION ALL to the computer query. Only the computer condition gives the
        /// computer query alone, and only the group condition gives the group query alone. The
        /// condition strings are appended straight after IN, so each must already be a
        /// parenthesised list. For example, passing (3,7) for the computer condition ends the query
        /// with CT.COMPUTER_ID IN (3,7).
        /// </summary>
        public string UPLOAD_GET_COMPUTERS_USER_BR()
        {
            // Environment.NewLine sits inside the quoted SQL literals as well, so the generated
            // dynamic queries span several lines, which the SQL parser treats as whitespace.
            // :USER_ID is concatenated as text, so USER_ID 5 ends the first query with UT.USER_ID=
            // 5. User-based rows join REPORTER_TABLE with OBJECT_TYPE=2 on the user id and require
            // LOGIN_COUNT > 0 and LOGIN_STATUS=1. Computer-based rows use OBJECT_TYPE=1 on the
            // computer id. Every branch keeps only computers whose COMPUTER_FEATURES row has
            // EBR=1. In the union branch only the first SELECT is DISTINCT. The fixed text plus
            // both conditions, each up to 10000 characters, must fit STRQRY's 20500.
            return " ALTER PROCEDURE UPLOAD_GET_COMPUTERS_USER_BR(  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   STRCOMPCONDITION VARCHAR(10000),  " + Environment.NewLine +
                   "   STRGRPCONDITION VARCHAR(10000))  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   COMPUTERID INTEGER,  " + Environment.NewLine +
                   "   COMPUTERNAME VARCHAR(63),  " + Environment.NewLine +
                   "   CONNECTION_STATUS SMALLINT,  " + Environment.NewLine +
                   "   UPLOADMESSAGE VARCHAR(255),  " + Environment.NewLine +
                   "   LAST_UPLOAD_TIME TIMESTAMP)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE STRQRY VARCHAR(20500);  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " IF (USER_ID <> 0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " STRQRY = ' SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME  " + Environment.NewLine +
                   "     FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "     WHERE  " + Environment.NewLine +
                   "      UT.LOGIN_COUNT > 0  " + Environment.NewLine +
                   "        AND  " + Environment.NewLine +
                   "     CUT.LOGIN_STATUS=1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      RT.OBJECT_TYPE=2  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      RT.OBJECT_ID=UT.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.EBR=1  " + Environment.NewLine +
                   "       AND  " + Environment.NewLine +
                   "       UT.USER_ID= ' || :USER_ID;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE IF (STRCOMPCONDITION <> '' AND STRGRPCONDITION <> '') THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " STRQRY = 'SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME  " + Environment.NewLine +
                   "           FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "           WHERE UT.LOGIN_COUNT > 0 AND CUT.LOGIN_STATUS=1 AND CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                   "           AND  UT.USER_ID=CUT.USER_ID  AND  RT.OBJECT_TYPE=2  " + Environment.NewLine +
                   "           AND  RT.OBJECT_ID=UT.USER_ID  " + Environment.NewLine +
                   "           AND  " + Environment.NewLine +
                   "           CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   "           AND  " + Environment.NewLine +
                   "           CF.EBR=1  " + Environment.NewLine +
                   "           AND  " + Environment.NewLine +
                   "           UT.GROUP_ID IN  ' || :STRGRPCONDITION ||  " + Environment.NewLine +
                   "          ' UNION ALL SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME, CT.CONNECTION_STATUS,  " + Environment.NewLine +
                   "           RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "           WHERE RT.OBJECT_TYPE=1  AND RT.OBJECT_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                   "           AND  " + Environment.NewLine +
                   "           CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   "           AND  " + Environment.NewLine +
                   "           CF.EBR=1  " + Environment.NewLine +
                   "           AND  " + Environment.NewLine +
                   "           RT.OBJECT_ID=CF.COMPUTER_ID AND CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE IF (STRCOMPCONDITION <> '') THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " STRQRY = 'SELECT DISTINCT CT.COMPUTER_ID,  " + Environment.NewLine +
                   "        CT.COMPUTER_NAME,  " + Environment.NewLine +
                   "        CT.CONNECTION_STATUS,  " + Environment.NewLine +
                   "        RT.UPLOAD_MESSAGE,  " + Environment.NewLine +
                   "        RT.LAST_UPLOADED_TIME  " + Environment.NewLine +
                   "        FROM COMPUTER_TABLE CT,REPORTER_TABLE RT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "        WHERE  " + Environment.NewLine +
                   "        RT.OBJECT_TYPE=1  " + Environment.NewLine +
                   "        AND  " + Environment.NewLine +
                   "        RT.OBJECT_ID=CT.COMPUTER_ID  " + Environment.NewLine +
                   "        AND  " + Environment.NewLine +
                   "        CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   "        AND  " + Environment.NewLine +
                   "        CF.EBR=1  " + Environment.NewLine +
                   "        AND  " + Environment.NewLine +
                   "        RT.OBJECT_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   "        AND  " + Environment.NewLine +
                   "        CT.COMPUTER_ID IN ' || :STRCOMPCONDITION;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " ELSE IF (STRGRPCONDITION <> '') THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " STRQRY = 'SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME,CT.CONNECTION_STATUS, RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME  " + Environment.NewLine +
                   "  FROM COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT,USER_TABLE UT,REPORTER_TABLE RT,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "     WHERE  " + Environment.NewLine +
                   "     UT.LOGIN_COUNT > 0  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "     CUT.LOGIN_STATUS=1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CT.COMPUTER_ID=CUT.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      UT.USER_ID=CUT.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      RT.OBJECT_TYPE=2  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      RT.OBJECT_ID=UT.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.EBR=1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      UT.GROUP_ID IN  ' || :STRGRPCONDITION;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTERID,  " + Environment.NewLine +
                   "        :COMPUTERNAME,  " + Environment.NewLine +
                   "        :CONNECTION_STATUS,  " + Environment.NewLine +
                   "        :UPLOADMESSAGE,  " + Environment.NewLine +
                   "        :LAST_UPLOAD_TIME  " + Environment.NewLine +
                   "        DO  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "        SUSPEND;  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   " END";
        }
    }
}
