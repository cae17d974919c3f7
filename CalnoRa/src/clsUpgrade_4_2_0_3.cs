using System;

namespace CalnoRa
{
    /// <summary>
    /// Statements of the 4.2.0.3 step: the procedures the server calls to store uploaded
    /// bandwidth and URL log rows, skipping URLs on the exclude list when URL upload of excluded
    /// sites is off.
    /// </summary>
    public class clsUpgrade_4_2_0_3
    {
        public string BW_LOG_TABLE_PUT_DETAILS_BR()
        {
            return " CREATE OR ALTER PROCEDURE BW_LOG_TABLE_PUT_DETAILS_BR( " + Environment.NewLine +
                   "   URL VARCHAR(255), SENT_BYTES BIGINT, RECEIVE_BYTES BIGINT, START_TIME TIMESTAMP, " + Environment.NewLine +
                   "   LAST_UPDATED TIMESTAMP, CURRENTDATE TIMESTAMP, CUID INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   URL_COUNT = 0; " + Environment.NewLine +
                   "   IF ((CUID IS NOT NULL) AND (CUID != 0)) THEN " + Environment.NewLine +
                   "   BEGIN " + Environment.NewLine +
                   "     SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(:URL) LIKE '%' || UPPER(EXCLUDE_URL) || '%' INTO :URL_COUNT; " + Environment.NewLine +
                   "     IF (URL_COUNT = 0) THEN " + Environment.NewLine +
                   "       INSERT INTO BW_LOG_TABLE (COMPUTER_USER_ID, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED) " + Environment.NewLine +
                   "       VALUES (:CUID, :URL, :SENT_BYTES, :RECEIVE_BYTES, :START_TIME, :LAST_UPDATED); " + Environment.NewLine +
                   "   END " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string URL_LOG_TABLE_PUT_DETAILS_BR()
        {
            return " CREATE OR ALTER PROCEDURE URL_LOG_TABLE_PUT_DETAILS_BR( " + Environment.NewLine +
                   "   RURLID INTEGER, URL VARCHAR(255), DURL VARCHAR(255), VT TIMESTAMP, SP INTEGER, BRID SMALLINT, CUID INTEGER) " + Environment.NewLine +
                   " RETURNS(RET_VAL INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " DECLARE VARIABLE URL_COUNT INTEGER; " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   RET_VAL = 0; " + Environment.NewLine +
                   "   IF ((CUID IS NOT NULL) AND (CUID != 0)) THEN " + Environment.NewLine +
                   "   BEGIN " + Environment.NewLine +
                   "     SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(:URL) LIKE '%' || UPPER(EXCLUDE_URL) || '%' INTO :URL_COUNT; " + Environment.NewLine +
                   "     IF (URL_COUNT = 0) THEN " + Environment.NewLine +
                   "     BEGIN " + Environment.NewLine +
                   "       INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, BROWSER_ID) " + Environment.NewLine +
                   "       VALUES (:CUID, :URL, :DURL, :VT, :SP, :BRID); " + Environment.NewLine +
                   "       RET_VAL = 1; " + Environment.NewLine +
                   "     END " + Environment.NewLine +
                   "   END " + Environment.NewLine +
                   "   ELSE " + Environment.NewLine +
                   "     RET_VAL = -1; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }
    }
}
