using System;
using System.IO;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
	//
    // OFFICIAL RELEASE VERSION 4.2.0 => 4.3.0
    //
    public partial class clsDataProcess
    {
        /// <summary>
        /// Acts only on a database whose stored version is exactly 4.2.0.6. The work falls into two
        /// phases: schema changes, SQL text from the upgrade object and the version stamp inside
        /// one transaction, then data seeding after the commit. Whether it succeeded can only be
        /// seen afterwards, in the stored version and in the log.
        /// </summary>
        public void UpgradeTo_4_3_0_0()
        {
            // Holds the text of the statement about to run and is overwritten before every
            // ExecuteNonQuery, so after an exception it still holds the statement that was being
            // prepared or executed.
            string strSQL = "";
            // Compared by exact string equality below, so any value other than the exact
            // predecessor version skips the whole upgrade block.
            string strCurrentVersion = "";

            // Starts as null and is set back to null right after the commit; the catch block
            // treats null as "nothing to roll back".
            FbTransaction objFbTransaction = null;
            FbConnection objFbConnection = null;
            // One command object carries every statement in the method; only its CommandText
            // changes, plus its Transaction after the commit.
            FbCommand objFbCommand = null;
            cwDB objCWDB;
            // Supplies most of the SQL text as strings. The DROP TRIGGER and UPDATE statements are
            // written inline in this method, which decides the order of everything and executes
            // it.
            clsUpgrade_4_3_0_0 objCWUpgradeTo;

            try
            {
                // Used in this method only to obtain the connection string.
                objCWDB = new cwDB();
                objCWUpgradeTo = new clsUpgrade_4_3_0_0();

                // The version is fetched once, before the connection below is opened, and the
                // single comparison that follows decides whether any upgrade statement runs at
                // all.
                strCurrentVersion = GetCurrentVerion();

                objFbConnection = new FbConnection(objCWDB.Get_ConnectionString());
                // The connection is opened ahead of the version check, so a database at another
                // version still goes through one open and one close.
                objFbConnection.Open();

                // Every DDL and procedure statement from here to the commit shares one
                // transaction. If one of them throws, the catch block rolls them all back,
                // including the version update.
                if (strCurrentVersion == "4.2.0.6")
                {
                    // The transaction is started only inside the version check. When the check
                    // fails it stays null, and the catch block relies on that to skip Rollback.
                    objFbTransaction = objFbConnection.BeginTransaction();
                    objFbCommand = new FbCommand();

                    // Binding both here means every ExecuteNonQuery up to the commit goes through
                    // the same connection and transaction, because this command object is never
                    // replaced.
                    objFbCommand.Connection = objFbConnection;
                    objFbCommand.Transaction = objFbTransaction;

                    // CATEGORY_TABLE
                    strSQL = objCWUpgradeTo.CATEGORY_TABLE();
                    // The table has to exist before its primary key is added in the next step.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.CATEGORY_TABLE_ADD_PRIMARY_KEY();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // GROUP_URL_CATEGORY_TABLE
                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_TABLE_BC();
                    // The second table follows the same two-step pattern as CATEGORY_TABLE: it is
                    // created first and its key is added in a separate statement, before its
                    // generator, trigger and foreign keys.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_TABLE_ADD_PRIMARY_KEY();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // The generator is created before the trigger that reads it. Creating the
                    // trigger first would fail because it refers to an object that does not exist
                    // yet.
                    strSQL = objCWUpgradeTo.GROUP_URL_CAT_TAB_BC_CAT_ID_GEN();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.BI_GROUP_URL_CAT_TAB_BC_CAT_ID();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // These foreign keys need CATEGORY_TABLE's primary key from above and the
                    // existing group table's key. That is why they come after both tables and
                    // their keys.
                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_TABLE_ADD_FOREIGN_KEY_CATEGORY_ID();
                    // Nothing has been committed yet, so a failure on either foreign key also
                    // undoes both new tables and everything else above.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_TABLE_ADD_FOREIGN_KEY_GROUP_ID();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_SETTINGS_TABLE
                    strSQL = objCWUpgradeTo.GROUP_SETTINGS_TABLE_ADD_CATEGORY_ENABLE();
                    // The new column is added here and given a value for existing rows only after
                    // the commit, further down. Until then, existing groups hold whatever the
                    // column's declared default gives them.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_SETTINGS_TABLE_DESC_CATEGORY_ENABLE();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();
                    
                    //CATEGORY_LIC_TABLE
                    strSQL = objCWUpgradeTo.CATEGORY_LIC_TABLE();
                    // The licence table follows the same order as the two category tables: create
                    // it, add its primary key, then the generator and its trigger.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.CATEGORY_LIC_TABLE_ADD_PRIMARY_KEY();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // The same generator-then-trigger order applies to the licence table's REG_ID.
                    strSQL = objCWUpgradeTo.CATEGORY_LIC_TABLE_REG_ID_GEN();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.BI_CATEGORY_LIC_TABLE_REG_ID();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_SETTINGS_TABLE
                    strSQL = objCWUpgradeTo.GROUP_SETTINGS_TABLE_CATEGORY_FILTER_MESSAGE();
                    // Statements that run after the commit write CATEGORY_FILTER_MESSAGE and
                    // CF_MESSAGE_TYPE for every group, so both must exist by the time this
                    // transaction commits. CF_REDIRECT_URL is not written by any later statement
                    // in this method.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_SETTINGS_TABLE_CF_MESSAGE_TYPE();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_SETTINGS_TABLE_CF_REDIRECT_URL();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_SETTINGS_TABLE_CF_MESSAGE_TYPE_DESC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SETTINGS_TABLE
                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_TRANSFER_ENCODING();
                    // The plain and _AP email tables get matching changes, plain table first, for
                    // both TRANSFER_ENCODING and the logon setting; only TRANSFER_ENCODING later
                    // receives a value for existing rows.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_TRANSFER_ENCODING_DESC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SETTINGS_TABLE_AP
                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_AP_TRANSFER_ENCODING();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_AP_TRANSFER_ENCODING_DESC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SETTINGS_TABLE
                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_LOGON_SETTING();
                    // Unlike TRANSFER_ENCODING, the logon setting is not given a value for
                    // existing rows anywhere in this method.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_LOGON_SETTING_DESC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SETTINGS_TABLE_AP
                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_AP_LOGON_SETTING();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_TABLE_AP_LOGON_SETTING_DESC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CATEGORY_SET_ENABLE_FILTER
                    strSQL = objCWUpgradeTo.CATEGORY_SET_ENABLE_FILTER_BC();
                    // From here to the trigger drops, each text is executed exactly as
                    // clsUpgrade_4_3_0_0 returns it, with no parameters, so any quoting or
                    // escaping must already be inside those strings.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CATEGORY_GET_ENABLE_FILTER_BC
                    strSQL = objCWUpgradeTo.CATEGORY_GET_ENABLE_FILTER_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_URL_CATEGORY_PUT_BC
                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_PUT_BC();
                    // Firebird resolves names when an object is created, so a text that refers to
                    // another object created in this run has to come after it in this sequence.
                    // Moving one of these calls earlier can break the whole upgrade.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_URL_CATEGORY_GET_BC
                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_GET_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_URL_CATEGORY_REMOVE_BC
                    strSQL = objCWUpgradeTo.GROUP_URL_CATEGORY_REMOVE_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CATEGORY_GET_ALL_BC
                    strSQL = objCWUpgradeTo.CATEGORY_GET_ALL_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CATEGORY_GET_GROUP_BC
                    strSQL = objCWUpgradeTo.CATEGORY_GET_GROUP_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CATEGORY_GET_NAMES_BC
                    strSQL = objCWUpgradeTo.CATEGORY_GET_NAMES_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_URL_PUT_WHITE_BLACK_BC
                    strSQL = objCWUpgradeTo.GROUP_URL_PUT_WHITE_BLACK_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CATEGORY_FILTER_GET_COUNT_BC
                    strSQL = objCWUpgradeTo.CATEGORY_FILTER_GET_COUNT_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_CATEGORY_URL_GET_EXIST_BC
                    strSQL = objCWUpgradeTo.GROUP_CATEGORY_URL_GET_EXIST_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_GET_CATEGORY_MESSAGES_BC
                    strSQL = objCWUpgradeTo.GROUP_GET_CATEGORY_MESSAGES_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_SET_CATEGORY_MESSAGES_BC
                    strSQL = objCWUpgradeTo.GROUP_SET_CATEGORY_MESSAGES_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_SET_DETAILS.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_SET_DETAILS();
                    // The CF_REGISTRATION texts run only after CATEGORY_LIC_TABLE, its generator
                    // and its trigger have been created above, which any reference to those
                    // objects needs.
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_GET_DETAILS.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_GET_DETAILS();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_KEY_VALIDATE.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_KEY_VALIDATE();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_REMOVE_DETAILS.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_REMOVE_DETAILS();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_GET_DETAILS_ALL.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_GET_DETAILS_ALL();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_SET_DAYS_MORE.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_SET_DAYS_MORE();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_SET_LIC.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_SET_LIC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_SUBSCRIPTION_EXIST.bc
                    strSQL = objCWUpgradeTo.CF_SUBSCRIPTION_EXIST();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CF_REGISTRATION_GET_DAYS.bc
                    strSQL = objCWUpgradeTo.CF_REGISTRATION_GET_DAYS();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SETTINGS_UPGRADE.bc
                    strSQL = objCWUpgradeTo.EMAIL_SETTINGS_UPGRADE();
                    objFbCommand.CommandText = strSQL;
                    // This is SQL text run inside the transaction. It is distinct from the
                    // UPGRADE_EMAIL_SETTINGS call made on the same upgrade object after the
                    // commit.
                    objFbCommand.ExecuteNonQuery();

                    //REGISTRATION_GET_DETAILS.bc
                    strSQL = objCWUpgradeTo.REGISTRATION_GET_DETAILS();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //OPERATOR_PUT.bc
                    strSQL = objCWUpgradeTo.OPERATOR_PUT();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //COPY_SET_SETTING_BC
                    strSQL = objCWUpgradeTo.COPY_SET_SETTING_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_GET_WHITELIST_BC
                    strSQL = objCWUpgradeTo.GROUP_GET_WHITELIST_BC();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_GET_SETTINGS_BR
                    strSQL = objCWUpgradeTo.EMAIL_GET_SETTINGS_BR();
                    objFbCommand.CommandText = strSQL;
                    // These four run after both email tables received their new columns above, so
                    // a text that names those columns can be created.
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_GET_SETTINGS_AP
                    strSQL = objCWUpgradeTo.EMAIL_GET_SETTINGS_AP();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SET_SETTINGS_BR
                    strSQL = objCWUpgradeTo.EMAIL_SET_SETTINGS_BR();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //EMAIL_SET_SETTINGS_AP
                    strSQL = objCWUpgradeTo.EMAIL_SET_SETTINGS_AP();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //CLEAR_SOLUTION_SETTINGS.sql
                    strSQL = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    objFbCommand.CommandText = strSQL;
                    // DROP TRIGGER needs the trigger to exist. If it does not, Firebird raises an
                    // error and the catch block rolls back the entire upgrade. Dropping first
                    // frees the name for the text that follows.
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.CLEAR_SOLUTION_SETTINGS();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    //GROUP_PUT_SETTINGS.sql
                    strSQL = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    objFbCommand.CommandText = strSQL;
                    // Same drop-then-create pair as above, with the same need for the trigger to
                    // exist beforehand.
                    objFbCommand.ExecuteNonQuery();

                    strSQL = objCWUpgradeTo.GROUP_PUT_SETTINGS();
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // Stamped inside the transaction, so the new version and all schema changes
                    // above commit together or not at all. Only the row with SETTINGS_ID=1 is
                    // changed.
                    strSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.0.0' WHERE SETTINGS_ID=1";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // This clears the stored source text of all user triggers. System objects are
                    // excluded by the RDB$SYSTEM_FLAG filter, where NULL or 0 marks a user object.
                    // Firebird runs triggers from their compiled BLR, so they keep working, but
                    // their source can no longer be read back from the database.
                    strSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // Same treatment for user stored procedures: the source is removed and the
                    // compiled BLR is left as it is.
                    strSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // Views are matched by RDB$VIEW_BLR being non-null. That limits this to
                    // RDB$RELATIONS rows that are views and leaves ordinary tables untouched.
                    strSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // Every statement above becomes permanent here together with the version
                    // stamp; nothing after this point can roll them back.
                    objFbTransaction.Commit();
                    // Nulling it keeps the catch block from calling Rollback on a transaction that
                    // has already been committed.
                    objFbTransaction = null;
                    objFbCommand.Transaction = null;

                    //CATEGORIES TABLE
                    Fill_Category_Table("1", "Abortion and pregnancy");
                    // The category table is filled only after the commit, once it exists with its
                    // key. Each call passes the id and the display name as strings.
                    Fill_Category_Table("2", "Ads");
                    Fill_Category_Table("3", "Adult");
                    Fill_Category_Table("4", "Adult dating");
                    Fill_Category_Table("5", "Alcohol");
                    Fill_Category_Table("6", "Astrology");
                    Fill_Category_Table("7", "Blogs and Forums");
                    Fill_Category_Table("8", "Books or comics");
                    Fill_Category_Table("9", "Business and services");
                    Fill_Category_Table("10", "CDN");
                    Fill_Category_Table("11", "Chats"); 
                    Fill_Category_Table("12", "Classifieds");
                    Fill_Category_Table("13", "Clothing");
                    Fill_Category_Table("14", "Cooking and food");
                    Fill_Category_Table("15", "Dating");
                    Fill_Category_Table("16", "Drugs");
                    Fill_Category_Table("17", "Education");
                    Fill_Category_Table("18", "Empty site");
                    Fill_Category_Table("19", "Entertainment");
                    // The apostrophe is written doubled, as a SQL string literal needs it.
                    Fill_Category_Table("20", "Error site can''t be accessed");
                    Fill_Category_Table("21", "DNS error site can''t be resolved");
                    Fill_Category_Table("22", "File hosting");
                    Fill_Category_Table("23", "Finance and real estate");
                    Fill_Category_Table("24", "Gambling");
                    Fill_Category_Table("25", "Games and toys");
                    Fill_Category_Table("26", "General");
                    Fill_Category_Table("27", "Government");
                    Fill_Category_Table("28", "Hacking");
                    Fill_Category_Table("29", "Hate");
                    Fill_Category_Table("30", "Hobbies");
                    Fill_Category_Table("31", "Home improvement");
                    Fill_Category_Table("32", "Humor");
                    Fill_Category_Table("33", "Hunting and fishing");
                    Fill_Category_Table("34", "Image and video hosting");
                    Fill_Category_Table("35", "Jobs");
                    Fill_Category_Table("36", "Kids safe");
                    Fill_Category_Table("37", "Legal");
                    Fill_Category_Table("38", "Life style and beauty");
                    Fill_Category_Table("39", "Link farm");
                    Fill_Category_Table("40", "Local");
                    Fill_Category_Table("41", "Medical");
                    Fill_Category_Table("42", "Military");
                    Fill_Category_Table("43", "Mixed adult");
                    Fill_Category_Table("44", "Mobile");
                    Fill_Category_Table("45", "Models");
                    Fill_Category_Table("46", "Music");
                    Fill_Category_Table("47", "News and magazines");
                    Fill_Category_Table("48", "General - not porn");
                    Fill_Category_Table("49", "Not safe");
                    Fill_Category_Table("50", "Online drugs");
                    Fill_Category_Table("51", "Online marketing");
                    Fill_Category_Table("52", "Online video or audio");
                    Fill_Category_Table("53", "Pets and aninals");
                    Fill_Category_Table("54", "Phishing");
                    Fill_Category_Table("55", "Politics");
                    Fill_Category_Table("56", "Porn");
                    Fill_Category_Table("57", "Portals");
                    Fill_Category_Table("58", "Profanity");
                    Fill_Category_Table("59", "Proxy");
                    Fill_Category_Table("60", "Religion");
                    Fill_Category_Table("61", "Safe");
                    Fill_Category_Table("62", "Science");
                    Fill_Category_Table("63", "Search engines");
                    Fill_Category_Table("64", "Sects");
                    Fill_Category_Table("65", "Semi nude and pin up");
                    Fill_Category_Table("66", "Sex education and sexuality");
                    Fill_Category_Table("67", "Shopping");
                    Fill_Category_Table("68", "Social networks");
                    Fill_Category_Table("69", "Spam or scam");
                    Fill_Category_Table("70", "Sports");
                    Fill_Category_Table("71", "Suicide");
                    Fill_Category_Table("72", "Technology and computers");
                    Fill_Category_Table("73", "Site under construction or not available");
                    Fill_Category_Table("74", "Unknown");
                    Fill_Category_Table("75", "URL shortner");
                    Fill_Category_Table("76", "Vacation and travel");
                    Fill_Category_Table("77", "Vehicles");
                    Fill_Category_Table("78", "Violence");
                    Fill_Category_Table("79", "Virus infected");
                    Fill_Category_Table("80", "Warez");
                    Fill_Category_Table("81", "Weapons");
                    Fill_Category_Table("82", "Web hosting");
                    Fill_Category_Table("83", "Web mail");
                    Fill_Category_Table("84", "Reference");
                    Fill_Category_Table("85", "Community and society");
                    Fill_Category_Table("86", "Software");
                    Fill_Category_Table("87", "Philosophy and psychology");
                    Fill_Category_Table("88", "History");
                    Fill_Category_Table("89", "Nonsense and time waste");
                    Fill_Category_Table("90", "Local IP");
                    Fill_Category_Table("91", "Swimsuits and underwear");
                    Fill_Category_Table("92", "Arts");
                    Fill_Category_Table("93", "Actors and models");
                    Fill_Category_Table("94", "Login page");
                    Fill_Category_Table("95", "Surveys and polls");
                    Fill_Category_Table("96", "Tobacco");
                    Fill_Category_Table("97", "ISP");
                    Fill_Category_Table("98", "Tracker");
                    Fill_Category_Table("99", "Bypass protection");
                    Fill_Category_Table("100", "Search block");
                    Fill_Category_Table("101", "Image block");
                    Fill_Category_Table("102", "Desktop themes");
                    Fill_Category_Table("103", "Depress domain");
                    Fill_Category_Table("104", "Depress page");
                    Fill_Category_Table("105", "Parenting and family");
                    Fill_Category_Table("106", "School cheats");
                    Fill_Category_Table("107", "Celebrity gossip");
                    Fill_Category_Table("108", "How to");
                    // 253 stands apart from the 1 to 108 range, so new categories can be appended
                    // after 108 without colliding with it.
                    Fill_Category_Table("253", "HostExt white list");

			        // There is no WHERE clause, so category filtering is switched on for every
			        // existing group, not just new ones.
			        strSQL="UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

			        // Sets the default block message for every group. CF_MESSAGE_TYPE=0 selects
			        // the message type rather than a redirect, going by the companion
			        // CF_REDIRECT_URL column added above.
			        strSQL=" UPDATE GROUP_SETTINGS_TABLE "
                        + " SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // Gives every existing email settings row a TRANSFER_ENCODING of 0, because
                    // the column was only just added.
                    strSQL=" UPDATE EMAIL_SETTINGS_TABLE "
                        + " SET TRANSFER_ENCODING=0;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();
                    
                    // The _AP table gets the same default, so both email settings tables start out
                    // with matching values.
                    strSQL=" UPDATE EMAIL_SETTINGS_TABLE_AP "
                        + " SET TRANSFER_ENCODING=0;";
                    objFbCommand.CommandText = strSQL;
                    objFbCommand.ExecuteNonQuery();

                    // Runs last, after the encoding columns exist and have values.
                    objCWUpgradeTo.UPGRADE_EMAIL_SETTINGS();
                }
            } 
            catch (Exception ex)
            {
                // Rollback is attempted only when a transaction was started. Errors thrown before
                // the version check, such as a connection failure, just get logged.
                if (objFbTransaction != null)
                    objFbTransaction.Rollback();
                // The exception is logged and not rethrown. Callers cannot tell from this method
                // whether the upgrade succeeded, so the stored version is the only reliable
                // signal.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);                
            }
            finally
            {
                // Runs on success, on failure and when the version does not match, so the
                // connection opened above is always released.
                objFbConnection.Close();
                objFbConnection = null;
                objFbCommand = null;
                objFbTransaction = null;
                objCWDB = null;
                objCWUpgradeTo = null;
            }
        } 

	//
    // OFFICIAL RELEASE VERSION 4.3.0.0 => 4.3.1.0
    //
    public void UpgradeTo_4_3_1_0()
	{
		string strSQL="";
		string strCurrentVersion="";

        FbTransaction objFbTransaction = null;
        FbConnection objFbConnection = null;
        FbCommand objFbCommand = null;
        // Needed only for its connection string; no upgrade object is used, because every
        // statement in this method is written inline.
        cwDB objCWDB;

        try
        {
            objCWDB = new cwDB();
            strCurrentVersion = GetCurrentVerion();

            objFbConnection = new FbConnection(objCWDB.Get_ConnectionString());
            objFbConnection.Open();
           
            if (strCurrentVersion == "4.3.0.0")
            {
                objFbTransaction = objFbConnection.BeginTransaction();
                objFbCommand = new FbCommand();

                objFbCommand.Connection = objFbConnection;
                objFbCommand.Transaction = objFbTransaction;

                // Its place ahead of the catalogue updates does not matter, since all four
                // statements commit or roll back together.
                strSQL="UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.1.0' WHERE SETTINGS_ID=1";
                objFbCommand.CommandText = strSQL;
                objFbCommand.ExecuteNonQuery();
                
                strSQL="UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                objFbCommand.CommandText = strSQL;
                objFbCommand.ExecuteNonQuery();

                strSQL="UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                objFbCommand.CommandText = strSQL;
                objFbCommand.ExecuteNonQuery();

                strSQL="UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                objFbCommand.CommandText = strSQL;
                objFbCommand.ExecuteNonQuery();
                
                // The version change and the cleared sources become permanent together here.
                objFbTransaction.Commit();
            }
        } 
        catch (Exception ex)
        {
            // Same as in the previous upgrade: rollback happens only if the transaction was
            // started, and the error is logged and swallowed.
            if (objFbTransaction != null)
                objFbTransaction.Rollback();
            // The log entry is the HRESULT from Marshal.GetHRForException, a colon and a space,
            // the exception message, a CRLF, then the stack trace.
            clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);                
        }
        finally
        {
            objFbConnection.Close();
            objFbConnection = null;
            objFbCommand = null;
            objFbTransaction = null;
            objCWDB = null;
        }
    }  
}
}
