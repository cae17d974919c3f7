/*
 * Builds the Firebird SQL text for an upgrade step that adds an ENHANCED_CATEGORY_LOOKUP flag to
 * SETTINGS_TABLE, sets it to 0 and creates procedures to write and read it. Each method only
 * returns a string, and running them is left to the caller, with the column added before the
 * procedures that reference it.
 */
using System.Data.SqlClient;

namespace CalnoRa.Upgrade
{
    public class clsUpgrade_5_1_1_0
    {
        public string CREATE_ENHANCED_CATEGORY_LOOKUP_COLUMN()
        {
            string query = @"ALTER TABLE SETTINGS_TABLE ADD ENHANCED_CATEGORY_LOOKUP SMALLINT DEFAULT '0'";
            return (query);
        }
        public string SET_VALUE_FOR_CATEGORY_LOOKUP()
        {
            // Targets SETTINGS_ID 1, the same row the PUT procedure updates.
            string query = @"UPDATE SETTINGS_TABLE SET ENHANCED_CATEGORY_LOOKUP='0' WHERE SETTINGS_ID=1;";
            return (query);
        }
        public string SP_ENHANCED_CATEGORY_LOOKUP_PUT_BC() {
            string query = @"CREATE OR ALTER PROCEDURE ENHANCED_CATEGORY_LOOKUP_PUT_BC(
		                      CATEGORY_LOOKUP SMALLINT)
	                          AS
                              BEGIN
	                          UPDATE SETTINGS_TABLE SET ENHANCED_CATEGORY_LOOKUP=:CATEGORY_LOOKUP WHERE SETTINGS_ID=1;
	                          SUSPEND;
	                          END ";
            return (query);
        }
        public string SP_ENHANCED_CATEGORY_LOOKUP_GET_BC() {
            string query = @" CREATE OR ALTER PROCEDURE ENHANCED_CATEGORY_LOOKUP_GET_BC 
	                          RETURNS(  CATEGORY_LOOKUP SMALLINT)
	                          AS
	                          BEGIN
                              SELECT ENHANCED_CATEGORY_LOOKUP FROM SETTINGS_TABLE INTO :CATEGORY_LOOKUP;
                              SUSPEND;
	                          END ";
            return (query);
        }
    }
}
