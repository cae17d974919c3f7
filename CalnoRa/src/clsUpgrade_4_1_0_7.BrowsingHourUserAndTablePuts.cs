using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// The hourly browsing of users, as the 4.2.0.0 step alters it; created here so that
        /// step finds it.
        /// </summary>
        public string GET_BROWSING_HOUR_USER()
        {
            return new clsUpgrade_4_2_0_0().GET_BROWSING_HOUR_USER().Replace("ALTER PROCEDURE GET_BROWSING_HOUR_USER", "CREATE OR ALTER PROCEDURE GET_BROWSING_HOUR_USER");
        }

        /// <summary>
        /// Adds a computer, or updates the one with the same name, and returns its id.
        /// </summary>
        public string COMPUTER_TABLE_PUT_BR()
        {
            return " CREATE OR ALTER PROCEDURE COMPUTER_TABLE_PUT_BR(COMPUTER_NAME VARCHAR(63), COMPUTER_KEY VARCHAR(50), IP_ADDRESS VARCHAR(64)) " + Environment.NewLine +
                   " RETURNS(COMPUTER_ID INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   COMPUTER_ID = NULL; " + Environment.NewLine +
                   "   SELECT FIRST 1 COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME) = UPPER(:COMPUTER_NAME) INTO :COMPUTER_ID; " + Environment.NewLine +
                   "   IF (COMPUTER_ID IS NULL) THEN " + Environment.NewLine +
                   "   BEGIN " + Environment.NewLine +
                   "     COMPUTER_ID = GEN_ID(COMPUTER_TABLE_GEN, 1); " + Environment.NewLine +
                   "     INSERT INTO COMPUTER_TABLE (COMPUTER_ID, COMPUTER_NAME, COMPUTER_KEY, IP_ADDRESS) VALUES (:COMPUTER_ID, :COMPUTER_NAME, :COMPUTER_KEY, :IP_ADDRESS); " + Environment.NewLine +
                   "   END " + Environment.NewLine +
                   "   ELSE " + Environment.NewLine +
                   "     UPDATE COMPUTER_TABLE SET COMPUTER_KEY = :COMPUTER_KEY, IP_ADDRESS = :IP_ADDRESS WHERE COMPUTER_ID = :COMPUTER_ID; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Stores one visited URL of a computer's user.
        /// </summary>
        public string URL_LOG_TABLE_PUT_BR()
        {
            return " CREATE OR ALTER PROCEDURE URL_LOG_TABLE_PUT_BR(CUID INTEGER, URL VARCHAR(255), DURL VARCHAR(255), VT TIMESTAMP, SP INTEGER, BRID SMALLINT) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   INSERT INTO URL_LOG_TABLE (COMPUTER_USER_ID, URL, DOMAIN_URL, VISITED_TIME, SESSION_PERIOD, BROWSER_ID) " + Environment.NewLine +
                   "   VALUES (:CUID, :URL, :DURL, :VT, :SP, :BRID); " + Environment.NewLine +
                   " END";
        }
    }
}
