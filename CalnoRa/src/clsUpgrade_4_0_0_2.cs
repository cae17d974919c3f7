/*
 * Builds the SQL text of two ALTER PROCEDURE statements that redefine stored procedures for
 * licence registration. The methods only return strings and run nothing, so the caller must
 * execute them against a database where both procedures and the tables they use
 * (REGISTRATION_TABLE, COMPUTER_FEATURES, UNMANAGED_TABLE, USER_FEATURES) already exist, since
 * ALTER cannot create a missing procedure. The two methods share no state and can be called in any
 * order. Each SQL line is joined with Environment.NewLine, so the line break is "\r\n" on Windows
 * and "\n" on other platforms.
 */
using System;

namespace CalnoRa
{
    /// <summary>
    /// Holds no fields, so one instance can be reused or a fresh one created for each call with the
    /// same result.
    /// </summary>
    public class clsUpgrade_4_0_0_2
    {
        /// <summary>
        /// Returns a selectable procedure that emits one row per REGISTRATION_TABLE row. Each row's
        /// SOLUTION code, 0 to 3, picks a fixed display name and one feature flag column (EAP, EBC,
        /// EBR or EPM). When MODE_OF_LICENCE is 0, USED_LICENCES counts entries with that flag set
        /// to 1 in both COMPUTER_FEATURES and UNMANAGED_TABLE. Otherwise it counts them in
        /// USER_FEATURES. SOLUTION 3 has no mode check and always uses the computer plus unmanaged
        /// sum.
        /// </summary>
        public string REGISTRATION_GET_DETAILS()
        {
            // Example: for a row with SOLUTION=1 and MODE_OF_LICENCE=0, with 5 COMPUTER_FEATURES
            // rows and 2 UNMANAGED_TABLE rows having EBC=1, the two counts give MANAGED_COUNT=5
            // and UNMANAGED_COUNT=2, so USED_LICENCES=7. COUNT returns 0 rather than null when
            // nothing matches, so the sum is always a number in these branches. The table column
            // NO_OF_LICENCES feeds the output NO_OF_LICENCE, which has no trailing S, so a rename
            // on either side must keep this mapping. SUSPEND sits after the IF chain, so every
            // registration row is emitted, whichever branch ran.
            return " ALTER PROCEDURE REGISTRATION_GET_DETAILS  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   ORGANIZATION VARCHAR(300) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   SOLUTION_NAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   SOLUTION SMALLINT,  " + Environment.NewLine +
                    "   NO_OF_LICENCE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   DAYS_MORE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   MODE_OF_LICENCE SMALLINT,  " + Environment.NewLine +
                    "   VERSION VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
                    "   USED_LICENCES INTEGER)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE MANAGED_COUNT INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE UNMANAGED_COUNT INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " FOR SELECT ORGANIZATION,  " + Environment.NewLine +
                    " SOLUTION,  " + Environment.NewLine +
                    " NO_OF_LICENCES,  " + Environment.NewLine +
                    " DAYS_MORE,  " + Environment.NewLine +
                    " MODE_OF_LICENCE,  " + Environment.NewLine +
                    " VERSION  " + Environment.NewLine +
                    " FROM  " + Environment.NewLine +
                    " REGISTRATION_TABLE  " + Environment.NewLine +
                    " INTO  " + Environment.NewLine +
                    " :ORGANIZATION,  " + Environment.NewLine +
                    " :SOLUTION,  " + Environment.NewLine +
                    " :NO_OF_LICENCE,  " + Environment.NewLine +
                    " :DAYS_MORE,  " + Environment.NewLine +
                    " :MODE_OF_LICENCE,  " + Environment.NewLine +
                    " :VERSION  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " DO  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " IF(SOLUTION=0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SOLUTION_NAME='AccessPatrol';  " + Environment.NewLine +
                    " IF(MODE_OF_LICENCE=0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EAP=1 INTO :MANAGED_COUNT;  " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EAP=1 INTO :UNMANAGED_COUNT;  " + Environment.NewLine +
                    " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EAP=1 INTO :USED_LICENCES;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE IF(SOLUTION=1) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SOLUTION_NAME='BrowseControl';  " + Environment.NewLine +
                    " IF(MODE_OF_LICENCE=0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO :MANAGED_COUNT;  " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO :UNMANAGED_COUNT;  " + Environment.NewLine +
                    " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_LICENCES;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE IF(SOLUTION=2) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SOLUTION_NAME='BrowseReporter';  " + Environment.NewLine +
                    " IF(MODE_OF_LICENCE=0) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBR=1 INTO :MANAGED_COUNT;  " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBR=1 INTO :UNMANAGED_COUNT;  " + Environment.NewLine +
                    " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBR=1 INTO :USED_LICENCES;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    " ELSE IF(SOLUTION=3) THEN  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    " SOLUTION_NAME='enPowerManager';  " + Environment.NewLine +
                    " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EPM=1 INTO :MANAGED_COUNT;  " + Environment.NewLine +
                    " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EPM=1 INTO :UNMANAGED_COUNT;  " + Environment.NewLine +
                    " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    " SUSPEND;  " + Environment.NewLine +
                    " END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "END;";
        }

        /// <summary>
        /// Returns a procedure that removes the registration for one SOLUTION code and returns
        /// exactly one row holding RETVAL. It first counts REGISTRATION_TABLE rows with that code.
        /// Only when the count is exactly 1 does it delete the row, clear the matching flag column
        /// and return RETVAL=1. A count of 0 or of 2 or more leaves every table untouched and
        /// returns RETVAL=0. For example, two rows with SOLUTION=2 give a count of 2, so neither
        /// row is deleted. A code outside 0 to 3 with one matching row is still deleted with
        /// RETVAL=1, but no flag column is cleared.
        /// </summary>
        public string REGISTRATION_REMOVE()
        {
            // The flag UPDATE statements have no WHERE clause, so removing a solution sets its
            // flag to 0 on every row of all three feature tables. This matches how
            // REGISTRATION_GET_DETAILS counts usage per flag, so a solution reads zero used
            // licences once it is removed. The IF blocks for the codes are separate rather than
            // ELSE IF, but only one can match a given SOLUTION. Each outcome path ends in its own
            // SUSPEND, so a caller that selects from the procedure always receives exactly one
            // row.
            return " ALTER PROCEDURE REGISTRATION_REMOVE(  " + Environment.NewLine +
                    "   SOLUTION SMALLINT)  " + Environment.NewLine +
                    " RETURNS(  " + Environment.NewLine +
                    "   RETVAL SMALLINT)  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE SOLUTION_COUNT INTEGER;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "   RETVAL=0;  " + Environment.NewLine +
                    "   SELECT COUNT(REG_ID) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT;  " + Environment.NewLine +
                    "   IF (SOLUTION_COUNT=1) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   DELETE FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION;  " + Environment.NewLine +
                    "   IF(SOLUTION=0) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   /*AP*/  " + Environment.NewLine +
                    "   UPDATE COMPUTER_FEATURES SET EAP=0;  " + Environment.NewLine +
                    "   UPDATE UNMANAGED_TABLE SET EAP=0;   " + Environment.NewLine +
                    "   UPDATE USER_FEATURES SET EAP=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   IF(SOLUTION=1) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   /*BC*/  " + Environment.NewLine +
                    "   UPDATE COMPUTER_FEATURES SET EBC=0;  " + Environment.NewLine +
                    "   UPDATE UNMANAGED_TABLE SET EBC=0;   " + Environment.NewLine +
                    "   UPDATE USER_FEATURES SET EBC=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   IF(SOLUTION=2) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   /*BR*/  " + Environment.NewLine +
                    "   UPDATE COMPUTER_FEATURES SET EBR=0;  " + Environment.NewLine +
                    "   UPDATE UNMANAGED_TABLE SET EBR=0;   " + Environment.NewLine +
                    "   UPDATE USER_FEATURES SET EBR=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   IF(SOLUTION=3) THEN  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   /*PM*/  " + Environment.NewLine +
                    "   UPDATE COMPUTER_FEATURES SET EPM=0;  " + Environment.NewLine +
                    "   UPDATE UNMANAGED_TABLE SET EPM=0;   " + Environment.NewLine +
                    "   UPDATE USER_FEATURES SET EPM=0;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   RETVAL=1;  " + Environment.NewLine +
                    "   SUSPEND;  " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   ELSE  " + Environment.NewLine +
                    "   BEGIN  " + Environment.NewLine +
                    "   RETVAL=0;  " + Environment.NewLine +
                    "   SUSPEND;  " + Environment.NewLine +
                    "   END  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "  END;";
        }
    }
}
