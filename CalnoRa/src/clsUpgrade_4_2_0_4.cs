using System;

namespace CalnoRa
{
    /// <summary>
    /// Statements of the 4.2.0.4 step: the count of a report profile's URLs (008 clsProfile),
    /// and the two log procedures of 4.2.0.3 for a database that comes from 4.2.0.2.
    /// </summary>
    public class clsUpgrade_4_2_0_4
    {
        public string BW_LOG_TABLE_PUT_DETAILS_BR()
        {
            return new clsUpgrade_4_2_0_3().BW_LOG_TABLE_PUT_DETAILS_BR();
        }

        public string URL_LOG_TABLE_PUT_DETAILS_BR()
        {
            return new clsUpgrade_4_2_0_3().URL_LOG_TABLE_PUT_DETAILS_BR();
        }

        public string PROFILE_URL_GET_COUNT_BR()
        {
            return " CREATE OR ALTER PROCEDURE PROFILE_URL_GET_COUNT_BR(PROFILE_ID INTEGER) " + Environment.NewLine +
                   " RETURNS(URL_COUNT INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   SELECT COUNT(*) FROM PROFILE_URL_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :URL_COUNT; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }
    }
}
