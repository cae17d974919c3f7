/*
 * Sets up and fills category data in a Firebird database. One method only builds the text of a
 * CREATE OR ALTER PROCEDURE statement and returns it for the caller to run. The stored procedure
 * it defines reads CATEGORY_TABLE, keeps a set of selected category ids in
 * SPECIFIC_CATEGORY_TABLE_BR, and can reset that set from DRILL_DOWN_DEFAULT. A second method
 * inserts one CATEGORY_TABLE row through cwDB and logs failures instead of throwing them. The last
 * method passes a fixed list of 154 category name and id pairs, one call at a time, to
 * Update_Category_Table.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// Returns DDL only and executes nothing, so the procedure exists in the database only
        /// after the caller runs the returned text. CREATE OR ALTER lets that text be run again
        /// over an existing definition. The procedure branches on SELTYPE, and values outside 0 to
        /// 4 fall through every IF and return no rows. SELTYPE 0 returns each distinct CUSTOM_NAME
        /// and CATEGORY_ID pair of CATEGORY_TABLE, sorted by name in ascending order; GROUP BY 1,2
        /// folds duplicate pairs into one row. SELTYPE 2 deletes the SPECIFIC_CATEGORY_TABLE_BR
        /// rows whose CATEGORY_ID equals CATEGORYID and emits no rows.
        /// </summary>
        public string ALTER_GET_CATEGORY_DETAILS_BR()
        {
            // SELTYPE 1 adds CATEGORYID to SPECIFIC_CATEGORY_TABLE_BR unless it is already there.
            // The dynamic query splices the id into a CASE that yields 0 for a matching row and
            // NULL for any other row. IF(CHKCNTRA=0) is not true for NULL, so only a match clears
            // CHKCNTR from its starting 1. For example, with rows 5 and 9 and CATEGORYID 9, the
            // second row gives 0 and nothing is inserted; with CATEGORYID 7, both rows give NULL
            // and 7 is inserted. An empty table also leads to an insert. SUSPEND inside the loop
            // emits one output row per existing row.
            string strCommand = " CREATE OR ALTER PROCEDURE GET_CATEGORY_DETAILS_BR( " + Environment.NewLine +
            "   SELTYPE SMALLINT, " + Environment.NewLine +
            "   CATEGORYID INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   CATEGORYNAME VARCHAR(50), " + Environment.NewLine +
            "   SELCATEGORY VARCHAR(50), " + Environment.NewLine +
            "   CATEGORYIDS INTEGER, " + Environment.NewLine +
            "   SELCATID INTEGER, " + Environment.NewLine +
            "   DEFAULTCAT VARCHAR(50), " + Environment.NewLine +
            "   DEFAULTID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE STR1 VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE STR2 VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE STR3 VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE STR4 VARCHAR(1000); " + Environment.NewLine +
            " DECLARE VARIABLE CHKCNTR SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE CHKCNTRA SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE RESETVAL INTEGER; " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  CHKCNTR=1;  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  IF(SELTYPE=0) THEN  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "     STR='SELECT CUSTOM_NAME, CATEGORY_ID FROM CATEGORY_TABLE GROUP BY 1,2 ORDER BY 1 ASC';   " + Environment.NewLine +
            "          FOR EXECUTE STATEMENT(STR) INTO :CATEGORYNAME,:CATEGORYIDS  " + Environment.NewLine +
            "          DO  " + Environment.NewLine +
            "          BEGIN   " + Environment.NewLine +
            "           SUSPEND;  " + Environment.NewLine +
            "          END   " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  IF(SELTYPE=1) THEN  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "    STR1='SELECT CASE WHEN CATEGORY_ID='||:CATEGORYID || ' THEN 0 END FROM SPECIFIC_CATEGORY_TABLE_BR ';  " + Environment.NewLine +
            "    FOR EXECUTE STATEMENT(STR1) INTO :CHKCNTRA  " + Environment.NewLine +
            "    DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "     IF(CHKCNTRA=0) THEN  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "     CHKCNTR=0;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "      SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "      " + Environment.NewLine +
            "    IF(CHKCNTR=1) THEN   " + Environment.NewLine +
            "       BEGIN  " + Environment.NewLine +
            "         INSERT INTO SPECIFIC_CATEGORY_TABLE_BR (CATEGORY_ID) VALUES(:CATEGORYID);     " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     IF(SELTYPE=2) THEN  " + Environment.NewLine +
            "     BEGIN     " + Environment.NewLine +
            "       DELETE FROM SPECIFIC_CATEGORY_TABLE_BR WHERE CATEGORY_ID=:CATEGORYID;     " + Environment.NewLine +
            "     END    " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     IF(SELTYPE=3) THEN  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     STR2= 'SELECT CT.CUSTOM_NAME, SCT.CATEGORY_ID FROM SPECIFIC_CATEGORY_TABLE_BR SCT JOIN CATEGORY_TABLE CT  " + Environment.NewLine +
            "     ON CT.CATEGORY_ID=SCT.CATEGORY_ID';  " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT(STR2) INTO:SELCATEGORY,:SELCATID  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "     SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "     END   " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     IF(SELTYPE=4) THEN  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     STR3= 'SELECT CT.CUSTOM_NAME, DD.DEFAULT_IDS FROM DRILL_DOWN_DEFAULT DD JOIN CATEGORY_TABLE CT  " + Environment.NewLine +
            "     ON CT.CATEGORY_ID=DD.DEFAULT_IDS';  " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT(STR3) INTO:DEFAULTCAT,:DEFAULTID  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "     SUSPEND;  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "     DELETE FROM SPECIFIC_CATEGORY_TABLE_BR;    " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     STR4=' SELECT DEFAULT_IDS FROM DRILL_DOWN_DEFAULT ';\t  " + Environment.NewLine +
            "     FOR EXECUTE STATEMENT(STR4) INTO :RESETVAL  " + Environment.NewLine +
            "     DO  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "     INSERT INTO SPECIFIC_CATEGORY_TABLE_BR (CATEGORY_ID) VALUES(:RESETVAL);     " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "     END   " + Environment.NewLine +
            "     END   " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  END;";
             // SELTYPE 3 returns the CUSTOM_NAME and id of each selected category; the inner join
             // drops any selected id that has no CATEGORY_TABLE row. SELTYPE 4 first returns one
             // name and id row per match of DEFAULT_IDS to CATEGORY_TABLE. It then empties
             // SPECIFIC_CATEGORY_TABLE_BR and copies every DEFAULT_IDS value into it, which resets
             // the selection to the defaults. In a selectable Firebird procedure, execution pauses
             // at each SUSPEND until the next fetch. So this reset, like the SELTYPE 1 insert,
             // runs only when the caller reads the result set to its end.
             return strCommand;
        }
        /// <summary>
        /// Inserts one CATEGORY_TABLE row, writing strCategoryID into CATEGORY_ID, strCategoryName
        /// into CATEGORY_NAME and defaultCategory into CUSTOM_NAME. Any exception, whether from
        /// constructing cwDB or from ExecuteQuery, is caught and logged and not rethrown, so the
        /// caller gets no signal that the insert failed.
        /// </summary>
        public void Fill_Category_Table(string strCategoryID, string strCategoryName, string defaultCategory)
        {
            cwDB clDB;
            String strQuery = ""; 
            try
            {
                {
                    // A new cwDB is created on every call, and nothing from it is kept after this
                    // method returns.
                    clDB = new cwDB();
                    // Each argument is placed inside a quoted SQL literal. A null becomes an empty
                    // string, and each single quote is doubled so it cannot end the literal early;
                    // for example, a name of Kid's Zone is sent as 'Kid''s Zone'. The id is also
                    // sent as quoted text, so any conversion to the column's type happens in the
                    // database.
                    strQuery = "INSERT INTO CATEGORY_TABLE(CATEGORY_ID,CATEGORY_NAME,CUSTOM_NAME) VALUES('" + (strCategoryID ?? "").Replace("'", "''") + "' ,'" + (strCategoryName ?? "").Replace("'", "''") + "', '" + (defaultCategory ?? "").Replace("'", "''") + "');";
                    clDB.ExecuteQuery(strQuery);                    
                }
            }
            catch (Exception ex)
            {
                // The log entry is the exception's HRESULT from Marshal.GetHRForException, then a
                // colon and the message, then the stack trace on the next line.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                clDB = null;
            }
        }
        /// <summary>
        /// Calls Update_Category_Table once per category, 154 calls in all, each passing a display
        /// name and its numeric id. Ids 1 to 150 are consecutive and follow call order, and the
        /// last four calls jump to 246, 247, 248 and 253. What each call does with its pair is up
        /// to Update_Category_Table.
        /// </summary>
        public void FillValuesinCategoryTable()
        {
            // The string is the name and the integer is the category id, and the pairing is fixed
            // here. Moving a name to another line or editing its number changes which id that name
            // is passed with.
            Update_Category_Table("Abortion and pregnancy", 1);
            Update_Category_Table("Ads",2);
            Update_Category_Table("Adult",3);
            Update_Category_Table("Adult dating",4);
            Update_Category_Table("Alcohol",5);
            Update_Category_Table("Astrology",6);
            Update_Category_Table("Blogs and Forums",7);
            Update_Category_Table("Books or comics",8);
            Update_Category_Table("Business and services",9);
            Update_Category_Table("CDN",10);
            Update_Category_Table("Chats",11);
            Update_Category_Table("Classifieds",12);
            Update_Category_Table("Clothing",13);
            Update_Category_Table("Food",14);
            Update_Category_Table("Dating",15);
            Update_Category_Table("Drugs",16);
            Update_Category_Table("Education",17);
            Update_Category_Table("Empty Site",18);
            Update_Category_Table("Entertainment",19);
            Update_Category_Table("Error Site cannot be accessed",20);
            Update_Category_Table("DNS Error Site cannot be resolved",21);
            Update_Category_Table("File hosting",22);
            Update_Category_Table("Finance and real estate",23);
            Update_Category_Table("Gambling",24);
            Update_Category_Table("Computer games",25);
            Update_Category_Table("General",26);
            Update_Category_Table("Government",27);
            Update_Category_Table("Hacking",28);
            Update_Category_Table("Hate",29);
            Update_Category_Table("Hobbies",30);
            Update_Category_Table("Home improvement",31);
            Update_Category_Table("Humor",32);
            Update_Category_Table("Hunting and fishing",33);
            Update_Category_Table("Image and video hosting",34);
            Update_Category_Table("Jobs",35);
            Update_Category_Table("Kids safe",36);
            Update_Category_Table("Legal",37);
            Update_Category_Table("Life style and beauty",38);
            Update_Category_Table("Link farm",39);
            Update_Category_Table("Local",40);
            Update_Category_Table("Medical",41);
            Update_Category_Table("Military",42);
            Update_Category_Table("Mixed adult",43);
            Update_Category_Table("Mobile",44);
            Update_Category_Table("Models",45);
            Update_Category_Table("Music",46);
            Update_Category_Table("News and magazines", 47);
            Update_Category_Table("Internal category", 48);
            Update_Category_Table("Not safe", 49);
            Update_Category_Table("Online drugs", 50);
            Update_Category_Table("Online marketing", 51);
            Update_Category_Table("Online video or audio", 52);
            Update_Category_Table("Pets and aninals", 53);
            Update_Category_Table("Phishing", 54);
            Update_Category_Table("Politics", 55);
            Update_Category_Table("Porn", 56);
            Update_Category_Table("Portals", 57);
            Update_Category_Table("Profanity", 58);
            Update_Category_Table("Proxy", 59);
            Update_Category_Table("Religion", 60);
            Update_Category_Table("Safe", 61);
            Update_Category_Table("Science", 62);
            Update_Category_Table("Search engines", 63);
            Update_Category_Table("Sects", 64);
            Update_Category_Table("Semi nude and pin up", 65);
            Update_Category_Table("Sex education and sexuality",66);
            Update_Category_Table("Shopping",67);
            Update_Category_Table("Social networks",68);
            Update_Category_Table("Spam or scam",69);
            Update_Category_Table("Sports",70);
            Update_Category_Table("Suicide",71);
            Update_Category_Table("Technology and computers",72);
            Update_Category_Table("Site under construction or not available",73);
            Update_Category_Table("General not porn",74);
            Update_Category_Table("URL Shortner",75);
            Update_Category_Table("Vacation and travel",76);
            Update_Category_Table("Vehicles",77);
            Update_Category_Table("Violence",78);
            Update_Category_Table("Virus infected",79);
            Update_Category_Table("Warez",80);
            Update_Category_Table("Weapons",81);
            Update_Category_Table("Web hosting",82);
            Update_Category_Table("Web mail",83);
            Update_Category_Table("Reference",84);
            Update_Category_Table("Community and society",85);
            Update_Category_Table("Software",86);
            Update_Category_Table("Philosophy and psychology",87);
            Update_Category_Table("History",88);
            Update_Category_Table("Nonsense and time waste",89);
            Update_Category_Table("Local IP",90);
            Update_Category_Table("Swimsuits and underwear",91);
            Update_Category_Table("Arts",92);
            Update_Category_Table("Actors and models",93);
            Update_Category_Table("Login page",94);
            Update_Category_Table("Surveys and polls",95);
            Update_Category_Table("Tobacco",96);
            Update_Category_Table("ISP",97);
            Update_Category_Table("Tracker",98);
            Update_Category_Table("Bypass protection",99);
            Update_Category_Table("Search block",100);
            Update_Category_Table("Image block",101);
            Update_Category_Table("Desktop themes",102);
            Update_Category_Table("Depress domain",103);
            Update_Category_Table("Depress page",104);
            Update_Category_Table("Parenting and family",105);
            Update_Category_Table("School cheats",106);
            Update_Category_Table("Celebrity gossip",107);
            Update_Category_Table("How to",108);
            Update_Category_Table("Illegal",109);
            Update_Category_Table("Recreation",110);
            Update_Category_Table("Bookmarks",111);
            Update_Category_Table("Money spam",112);
            Update_Category_Table("Directories",113);
            Update_Category_Table("Site/Graphic design",114);
            Update_Category_Table("Weather", 115);
            Update_Category_Table("Knowledge", 116);
            Update_Category_Table("KidsEntertainment", 117);
            Update_Category_Table("Nature", 118);
            Update_Category_Table("Diet", 119);
            Update_Category_Table("Anorexy", 120);
            Update_Category_Table("SelfHelp", 121);
            Update_Category_Table("Relationships", 122);
            Update_Category_Table("Paranormal", 123);
            Update_Category_Table("Images CDN", 124);
            Update_Category_Table("Images CDN unknown", 125);
            Update_Category_Table("LGBT", 126);
            Update_Category_Table("Marketing or ads", 127);
            Update_Category_Table("Magazines", 128);
            Update_Category_Table("Forums", 129);
            Update_Category_Table("User generated content", 130);
            Update_Category_Table("Tele Communications", 131);
            Update_Category_Table("Gender specific", 132);
            Update_Category_Table("Annoyances", 133);
            Update_Category_Table("Crime", 134);
            Update_Category_Table("Person", 135);
            Update_Category_Table("Grief", 136);
            Update_Category_Table("Retirement", 137);
            Update_Category_Table("Other drugs", 138);
            Update_Category_Table("Pharmacy", 139);
            Update_Category_Table("Songs download", 140);
            Update_Category_Table("Lookup", 141);
            Update_Category_Table("Movies download", 142);
            Update_Category_Table("Consumer reviews", 143);
            Update_Category_Table("API", 144);
            Update_Category_Table("Legal Movies", 145);
            Update_Category_Table("Legal Songs", 146);
            Update_Category_Table("Bitcoin", 147);
            Update_Category_Table("Victim help", 148);
            Update_Category_Table("Rewards", 149);
            Update_Category_Table("Photography", 150);
            // From here the ids leave the run of 1 to 150: 246, 247 and 248 follow, and ids 151 to
            // 245 and 249 to 252 are never passed.
            Update_Category_Table("Upper level error", 246);
            Update_Category_Table("Upper level content", 247);
            Update_Category_Table("Not HTML", 248);
            // This last pair, id 253, carries the highest id passed by this method.
            Update_Category_Table("HostExt white list", 253);
        }
    }
}
