/*
 * Builds the text of the SQL statements for one database schema upgrade and returns each statement
 * as a string. Only UPGRADE_EMAIL_SETTINGS touches the database itself. The strings are DDL and
 * procedural SQL for a server that uses generators, BEFORE INSERT triggers and selectable
 * procedures, which emit rows with SUSPEND. The class has no fields, so its methods share no state
 * and can be called in any order. The statements they return, however, must be executed so that
 * every table, column, generator and procedure exists before anything that names it. Multi-line
 * bodies are joined with Environment.NewLine, so the stored source text carries the host's line
 * breaks.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa
{
    /// <summary>
    /// Supplies the SQL text for each step of this upgrade, one method per statement. Tables and
    /// generators come before the keys, triggers and procedures that refer to them, and the columns
    /// come before the procedures and migration that read them.
    /// </summary>
    public class clsUpgrade_4_3_0_0
    {
        /// <summary>
        /// Creates the category master table that every category procedure in this class reads. No
        /// generator or trigger is defined for CATEGORY_ID, and none of the procedures here inserts
        /// into this table. Rows must therefore arrive with their ids already set by whatever loads
        /// them, or the NOT NULL check rejects them. CATEGORY_NAME is nullable and 250 characters
        /// wide. That matches the VARCHAR(250) outputs of GROUP_URL_CATEGORY_GET_BC,
        /// CATEGORY_GET_ALL_BC, CATEGORY_GET_GROUP_BC and CATEGORY_GET_NAMES_BC, so names pass
        /// through without truncation.
        /// </summary>
        public string CATEGORY_TABLE()
        {
            // Each fragment ends in spaces before the newline, and the server treats those as
            // whitespace. With a CR LF newline, the three pieces reach the server as three source
            // lines. CATEGORY_ID is declared NOT NULL because the primary key added by
            // CATEGORY_TABLE_ADD_PRIMARY_KEY needs a column that can never be NULL.
            return (" CREATE TABLE CATEGORY_TABLE (  "
            + Environment.NewLine +
            " CATEGORY_ID INTEGER  NOT NULL,  "
            + Environment.NewLine +
            " CATEGORY_NAME VARCHAR(250));");
        }
        /// <summary>
        /// Must run after CATEGORY_TABLE and before
        /// GROUP_URL_CATEGORY_TABLE_ADD_FOREIGN_KEY_CATEGORY_ID, because a foreign key can only
        /// reference a column covered by a primary or unique key. Once it is in place, inserting a
        /// second category with an id already in use fails.
        /// </summary>
        public string CATEGORY_TABLE_ADD_PRIMARY_KEY()
        {
            // The key is added without a constraint name, so the server picks one. The later
            // statements refer only to the column CATEGORY_ID, never to this constraint, so the
            // generated name does not matter to them.
            return ("ALTER TABLE CATEGORY_TABLE ADD PRIMARY KEY (CATEGORY_ID);");
        }
        /// <summary>
        /// Creates the table that links groups to categories, one GROUP_ID and one CATEGORY_ID per
        /// row. GROUP_URL_CATEGORY_PUT_BC adds rows and GROUP_URL_CATEGORY_REMOVE_BC deletes them.
        /// COPY_SET_SETTING_BC setting 8 replaces a group's rows. CLEAR_SOLUTION_SETTINGS empties
        /// the table. CATEGORY_GET_NAMES_BC reports any category that has a row here for the group
        /// as 'Blocked', and GROUP_URL_CATEGORY_GET_BC and CATEGORY_GET_GROUP_BC list the linked
        /// and unlinked categories of a group.
        /// </summary>
        public string GROUP_URL_CATEGORY_TABLE_BC()
        {
            // GROUP_URL_CATEGORY_ID is NOT NULL, yet neither insert in this class supplies it. The
            // BEFORE INSERT trigger BI_GROUP_URL_CAT_TAB_BC_CAT_ID fills it before the row is
            // checked, so the trigger has to exist before any link row is written. GROUP_ID is NOT
            // NULL, while CATEGORY_ID may be NULL.
            return (" CREATE TABLE GROUP_URL_CATEGORY_TABLE_BC (  "
            + Environment.NewLine +
           "   GROUP_URL_CATEGORY_ID INTEGER NOT NULL,  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER NOT NULL,  "
            + Environment.NewLine +
            "  CATEGORY_ID INTEGER);");
        }
        /// <summary>
        /// Must follow GROUP_URL_CATEGORY_TABLE_BC. The column it covers is filled by the trigger
        /// from its own generator, so rows inserted without an id get distinct values and pass this
        /// key.
        /// </summary>
        public string GROUP_URL_CATEGORY_TABLE_ADD_PRIMARY_KEY()
        {
            // The method name says GROUP_URL_CATEGORY_TABLE, but the statement alters
            // GROUP_URL_CATEGORY_TABLE_BC, and the statement is what takes effect on the server.
            return ("ALTER TABLE GROUP_URL_CATEGORY_TABLE_BC ADD PRIMARY KEY (GROUP_URL_CATEGORY_ID);");
        }
        /// <summary>
        /// A generator is a server-side counter that is not rolled back with a transaction. An id
        /// handed out for an insert that later fails or rolls back is not reused, so
        /// GROUP_URL_CATEGORY_ID values can have gaps. Nothing in these procedures assumes they are
        /// consecutive.
        /// </summary>
        public string GROUP_URL_CAT_TAB_BC_CAT_ID_GEN()
        {
            // A new generator starts at 0, so the first GEN_ID(GROUP_URL_CAT_TAB_BC_CAT_ID_GEN, 1)
            // in the trigger yields 1, the next 2, and so on. The name must match the one used
            // inside BI_GROUP_URL_CAT_TAB_BC_CAT_ID exactly.
            return ("CREATE GENERATOR GROUP_URL_CAT_TAB_BC_CAT_ID_GEN;");
        }
        /// <summary>
        /// POSITION 0 puts this trigger first among the table's BEFORE INSERT triggers. Worked
        /// example: GROUP_URL_CATEGORY_PUT_BC inserts CATEGORY_ID 3 and GROUP_ID 7 without an id,
        /// so NEW.GROUP_URL_CATEGORY_ID arrives as NULL. The trigger sets it to the next generator
        /// value, say 1, and the procedure's follow-up SELECT reads that 1 back as RET_VAL.
        /// COPY_SET_SETTING_BC setting 8 gets its ids the same way.
        /// </summary>
        public string BI_GROUP_URL_CAT_TAB_BC_CAT_ID()
        {
            // The trigger fills the id from the generator only when none is given, so explicit ids
            // are kept. The generator must be created before this trigger.
            return (" CREATE TRIGGER BI_GROUP_URL_CAT_TAB_BC_CAT_ID FOR GROUP_URL_CATEGORY_TABLE_BC  "
            + Environment.NewLine +
            " ACTIVE BEFORE INSERT  "
            + Environment.NewLine +
            " POSITION 0  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   IF (NEW.GROUP_URL_CATEGORY_ID IS NULL) THEN  "
            + Environment.NewLine +
            "       NEW.GROUP_URL_CATEGORY_ID = GEN_ID(GROUP_URL_CAT_TAB_BC_CAT_ID_GEN, 1);  "
            + Environment.NewLine +
            "END;");
        }
        /// <summary>
        /// A link whose CATEGORY_ID is NULL is not checked against CATEGORY_TABLE, because foreign
        /// keys skip NULL values. Any non-NULL id must already exist in CATEGORY_TABLE, or the
        /// insert fails with a constraint error. That applies to inserts from
        /// GROUP_URL_CATEGORY_PUT_BC and from COPY_SET_SETTING_BC setting 8 alike. Because of the
        /// cascade, deleting every category also empties the link table.
        /// </summary>
        public string GROUP_URL_CATEGORY_TABLE_ADD_FOREIGN_KEY_CATEGORY_ID()
        {
            // ON DELETE CASCADE removes a group's links when its category row is deleted.
            // CATEGORY_TABLE and its primary key must exist before this constraint is added.
            return ("ALTER TABLE GROUP_URL_CATEGORY_TABLE_BC ADD CONSTRAINT FK_GRP_URL_CAT_TAB_BC_ID FOREIGN KEY (CATEGORY_ID) REFERENCES CATEGORY_TABLE(CATEGORY_ID) ON DELETE CASCADE;");
        }
        /// <summary>
        /// With both foreign keys in place, a link row disappears when either its group or its
        /// category is deleted, so stored links always point at an existing group and category.
        /// GROUP_TABLE.GROUP_ID must be a primary or unique key for the server to accept this
        /// constraint. The two constraints have different names, so both can exist on the same
        /// table.
        /// </summary>
        public string GROUP_URL_CATEGORY_TABLE_ADD_FOREIGN_KEY_GROUP_ID()
        {
            // Deleting a group removes its category links. GROUP_TABLE must already exist.
            return ("ALTER TABLE GROUP_URL_CATEGORY_TABLE_BC ADD CONSTRAINT FK_GROUP_URL_CAT_TAB_BC_GRP_ID FOREIGN KEY (GROUP_ID) REFERENCES GROUP_TABLE(GROUP_ID) ON DELETE CASCADE;");
        }
        /// <summary>
        /// Settings rows inserted without naming this column get 1. GROUP_PUT_SETTINGS does name
        /// it, so a new group takes its parent's value instead. CLEAR_SOLUTION_SETTINGS sets it
        /// back to 1 on every settings row. Reads and writes go through
        /// CATEGORY_GET_ENABLE_FILTER_BC and CATEGORY_SET_ENABLE_FILTER_BC, and COPY_SET_SETTING_BC
        /// setting 8 copies it between groups.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_ADD_CATEGORY_ENABLE()
        {
            // CATEGORY_ENABLE is 1 for enabled and 0 for disabled, as the description written
            // below states.
            return ("ALTER TABLE GROUP_SETTINGS_TABLE ADD CATEGORY_ENABLE SMALLINT DEFAULT 1;");
        }
        /// <summary>
        /// COMMENT ON COLUMN names the column itself, so it must run after
        /// GROUP_SETTINGS_TABLE_ADD_CATEGORY_ENABLE, or the server rejects it. The description is
        /// metadata only and does not limit the values the column accepts.
        /// CATEGORY_SET_ENABLE_FILTER_BC stores whatever SMALLINT it is given.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_DESC_CATEGORY_ENABLE()
        {
            // Writes a column description straight into the system table. The literal spans a line
            // break, so the stored text holds a newline between the two values.
            return (" COMMENT ON COLUMN GROUP_SETTINGS_TABLE.CATEGORY_ENABLE IS 'Enabled-1    Disabled-0';");
        }
        /// <summary>
        /// Creates the table that holds the subscription details for category filtering. Every
        /// procedure that reads it counts its rows first and acts on the result. The licence count
        /// and day fields are VARCHAR(100) text rather than numbers. They are therefore stored and
        /// returned exactly as written, and any sorting or comparison on them follows text rules,
        /// not numeric ones.
        /// </summary>
        public string CATEGORY_LIC_TABLE()
        {
            // REG_ID is SMALLINT NOT NULL, and BI_CATEGORY_LIC_TABLE_REG_ID fills it from
            // CATEGORY_LIC_TABLE_REG_ID_GEN, so a generated id must fit the SMALLINT range of
            // -32768 to 32767. START_DATE and STOP_DATE are TIMESTAMP. LAST_ACCESSED is
            // VARCHAR(100), and every procedure here that reads or writes this table passes it
            // through as text.
            return (" CREATE TABLE CATEGORY_LIC_TABLE (  "
            + Environment.NewLine +
            "   REG_ID SMALLINT NOT NULL,  "
            + Environment.NewLine +
            "   ORGANIZATION VARCHAR(300),  "
            + Environment.NewLine +
            "   NO_OF_LICENCES VARCHAR(100),  "
            + Environment.NewLine +
            "   NO_OF_DAYS VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   START_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   STOP_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   LAST_ACCESSED VARCHAR(100),  "
            + Environment.NewLine +
            "   ACTIVATION_CODE VARCHAR(300),  "
            + Environment.NewLine +
            "   VERSION VARCHAR(20));");
        }
        /// <summary>
        /// Must follow CATEGORY_LIC_TABLE. The procedures count COUNT(REG_ID), which counts every
        /// row only because REG_ID can never be NULL. The NOT NULL column and this key guarantee
        /// that, so the counts they use to choose between insert, update and read match the real
        /// number of rows.
        /// </summary>
        public string CATEGORY_LIC_TABLE_ADD_PRIMARY_KEY()
        {
            // A row inserted with an explicit REG_ID equal to one already stored is rejected by
            // this key.
            return ("ALTER TABLE CATEGORY_LIC_TABLE ADD PRIMARY KEY (REG_ID);");
        }
        /// <summary>
        /// This counter is separate from the link table's generator, so REG_ID values and
        /// GROUP_URL_CATEGORY_ID values advance independently. Emptying the table with
        /// CF_REGISTRATION_REMOVE_DETAILS or CLEAR_SOLUTION_SETTINGS does not rewind it, so the
        /// next subscription row takes the next value rather than 1.
        /// </summary>
        public string CATEGORY_LIC_TABLE_REG_ID_GEN()
        {
            // Starts at 0, so the first subscription row inserted through the trigger gets REG_ID
            // 1.
            return ("CREATE GENERATOR CATEGORY_LIC_TABLE_REG_ID_GEN;");
        }
        /// <summary>
        /// CF_REGISTRATION_SET_DETAILS inserts without REG_ID and relies on this trigger. On a
        /// fresh table its first call stores REG_ID 1. If CF_REGISTRATION_REMOVE_DETAILS then
        /// empties the table, the following insert receives 2, because the generator keeps
        /// counting.
        /// </summary>
        public string BI_CATEGORY_LIC_TABLE_REG_ID()
        {
            // As with the link table, REG_ID comes from the generator only when it is NULL.
            // CATEGORY_LIC_TABLE_REG_ID_GEN must exist first.
            return (" CREATE TRIGGER BI_CATEGORY_LIC_TABLE_REG_ID FOR CATEGORY_LIC_TABLE  "
            + Environment.NewLine +
            " ACTIVE BEFORE INSERT  "
            + Environment.NewLine +
            " POSITION 0  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   IF (NEW.REG_ID IS NULL) THEN  "
            + Environment.NewLine +
            "       NEW.REG_ID = GEN_ID(CATEGORY_LIC_TABLE_REG_ID_GEN, 1);  "
            + Environment.NewLine +
            "END;");
        }
        /// <summary>
        /// Holds the category message text for the group. The column has no default, so rows that
        /// exist when it is added read NULL until something writes it.
        /// GROUP_SET_CATEGORY_MESSAGES_BC, COPY_SET_SETTING_BC setting 8 and GROUP_PUT_SETTINGS
        /// write it, and CLEAR_SOLUTION_SETTINGS sets it to its fixed blocked-URL text on every
        /// settings row.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_CATEGORY_FILTER_MESSAGE()
        {
            // The 255-character width matches the CATEGORY_FILTER_MESSAGE parameters, outputs and
            // variables in GROUP_GET_CATEGORY_MESSAGES_BC, GROUP_SET_CATEGORY_MESSAGES_BC,
            // COPY_SET_SETTING_BC and GROUP_PUT_SETTINGS, so values move between them without
            // truncation.
            return ("ALTER TABLE GROUP_SETTINGS_TABLE ADD CATEGORY_FILTER_MESSAGE VARCHAR(255);");
        }
        /// <summary>
        /// CLEAR_SOLUTION_SETTINGS resets this column to 0 on every settings row.
        /// GROUP_SET_CATEGORY_MESSAGES_BC stores whatever SMALLINT it receives, since no check
        /// constraint limits the value to 0 or 1.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_CF_MESSAGE_TYPE()
        {
            // CF_MESSAGE_TYPE is 0 to show the message in the browser and 1 to show a web page.
            return ("ALTER TABLE GROUP_SETTINGS_TABLE ADD CF_MESSAGE_TYPE SMALLINT DEFAULT 0;");
        }
        /// <summary>
        /// The column has no default, so it is NULL until written. GROUP_SET_CATEGORY_MESSAGES_BC
        /// writes it on every call. CLEAR_SOLUTION_SETTINGS does not touch it, so a stored redirect
        /// survives that reset while the message and its type are restored.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_CF_REDIRECT_URL()
        {
            // Same 255-character width as the CF_REDIRECT_URL parameter of
            // GROUP_SET_CATEGORY_MESSAGES_BC and the output of GROUP_GET_CATEGORY_MESSAGES_BC.
            return ("ALTER TABLE GROUP_SETTINGS_TABLE ADD CF_REDIRECT_URL VARCHAR(255);");
        }
        /// <summary>
        /// Must run after GROUP_SETTINGS_TABLE_CF_MESSAGE_TYPE has added the column it describes.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_CF_MESSAGE_TYPE_DESC()
        {
            // The description stays on one line, with a comma separating the meanings of the two
            // values.
            return (" COMMENT ON COLUMN GROUP_SETTINGS_TABLE.CF_MESSAGE_TYPE IS '0-Display in browser ,  1-Display Web Page';");
        }
        /// <summary>
        /// Settings rows inserted without naming this column get 0. EMAIL_SET_SETTINGS_BR writes
        /// it, EMAIL_GET_SETTINGS_BR returns it, and CLEAR_SOLUTION_SETTINGS sets it back to 0 when
        /// solution 2 is removed. Any SMALLINT is accepted, since no check constraint is added.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_TRANSFER_ENCODING()
        {
            // TRANSFER_ENCODING is 0 for none, 1 for quoted-printable and 2 for Base64.
            return ("ALTER TABLE EMAIL_SETTINGS_TABLE ADD TRANSFER_ENCODING SMALLINT DEFAULT 0;");
        }
        /// <summary>
        /// Must follow EMAIL_SETTINGS_TABLE_TRANSFER_ENCODING. Worked example: the stored
        /// description reads as three lines, '0-None', '1-Quoted Printable' and '2-Base 64'.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_TRANSFER_ENCODING_DESC()
        {
            // The C# escapes \r\n put real CRLF line breaks into the stored description.
            return (" COMMENT ON COLUMN EMAIL_SETTINGS_TABLE.TRANSFER_ENCODING IS '0-None\r\n1-Quoted Printable\r\n2-Base 64';");
        }
        /// <summary>
        /// Adds the same column to the second e-mail table with the same default of 0, so both
        /// tables use the same value codes. EMAIL_SET_SETTINGS_AP writes it, EMAIL_GET_SETTINGS_AP
        /// returns it, and CLEAR_SOLUTION_SETTINGS resets it to 0 when solution 0 is removed.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_AP_TRANSFER_ENCODING()
        {
            // Must run before EMAIL_GET_SETTINGS_AP and EMAIL_SET_SETTINGS_AP are altered, since
            // both name TRANSFER_ENCODING on EMAIL_SETTINGS_TABLE_AP.
            return ("ALTER TABLE EMAIL_SETTINGS_TABLE_AP ADD TRANSFER_ENCODING SMALLINT DEFAULT 0;");
        }
        /// <summary>
        /// Must follow EMAIL_SETTINGS_TABLE_AP_TRANSFER_ENCODING.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_AP_TRANSFER_ENCODING_DESC()
        {
            // Stores the same three-line description as on the first e-mail table.
            return (" COMMENT ON COLUMN EMAIL_SETTINGS_TABLE_AP.TRANSFER_ENCODING IS '0-None\r\n1-Quoted Printable\r\n2-Base 64';");
        }
        /// <summary>
        /// EMAIL_SETTINGS_UPGRADE later sets this column from AUTHENTICATE, so the column must
        /// exist before that procedure is created or run. CLEAR_SOLUTION_SETTINGS resets it to 0 in
        /// the first e-mail table when solution 2 is removed. EMAIL_SET_SETTINGS_BR writes it on
        /// every call.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_LOGON_SETTING()
        {
            // LOGON_SETTING is 0 to reuse the e-mail account details and 1 to use separate logon
            // details.
            return ("ALTER TABLE EMAIL_SETTINGS_TABLE ADD LOGON_SETTING SMALLINT DEFAULT 0;");
        }
        /// <summary>
        /// Must follow EMAIL_SETTINGS_TABLE_LOGON_SETTING.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_LOGON_SETTING_DESC()
        {
            // Stored as two lines, '0 - Use same settings of email info' and '1 - Use logon
            // settings ', with the trailing space kept inside the quotes.
            return (" COMMENT ON COLUMN EMAIL_SETTINGS_TABLE.LOGON_SETTING IS '0 - Use same settings of email info\r\n1 - Use logon settings ';");
        }
        /// <summary>
        /// Adds the column to the second e-mail table with the same default of 0.
        /// EMAIL_SETTINGS_UPGRADE fills it from that table's own AUTHENTICATE value, independently
        /// of the first table.
        /// </summary>
        public string EMAIL_SETTINGS_TABLE_AP_LOGON_SETTING()
        {
            // Must run before EMAIL_SETTINGS_UPGRADE, EMAIL_SET_SETTINGS_AP and
            // CLEAR_SOLUTION_SETTINGS, each of which names LOGON_SETTING on
            // EMAIL_SETTINGS_TABLE_AP.
            return ("ALTER TABLE EMAIL_SETTINGS_TABLE_AP ADD LOGON_SETTING SMALLINT DEFAULT 0;");
        }
        public string EMAIL_SETTINGS_TABLE_AP_LOGON_SETTING_DESC()
        {
            // Stores the same two-line description as on the first e-mail table.
            return (" COMMENT ON COLUMN EMAIL_SETTINGS_TABLE_AP.LOGON_SETTING IS '0 - Use same settings of email info\r\n1 - Use logon settings ';");
        }
        /// <summary>
        /// Sets CATEGORY_ENABLE for one group. A group without a settings row is silently left
        /// unchanged.
        /// </summary>
        public string CATEGORY_SET_ENABLE_FILTER_BC()
        {
            // The parameter names follow the columns. Inside the statement a bare name is the
            // column and a colon-prefixed name is the parameter, so
            // CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER copies the parameter into the column. Any
            // SMALLINT is stored as given, not only 0 and 1. The procedure has no RETURNS clause,
            // so it is executed for its effect and yields no row. Example: GROUP_ID 7 with 0 turns
            // filtering off for that group only.
            return (" CREATE PROCEDURE CATEGORY_SET_ENABLE_FILTER_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER,  "
            + Environment.NewLine +
            "   ENABLE_CATEGORY_FILTER SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  /*ENABLES OR DISABLES CATEGORY FILTER*/  "
            + Environment.NewLine +
            " UPDATE GROUP_SETTINGS_TABLE SET  "
            + Environment.NewLine +
            "   CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER  "
            + Environment.NewLine +
            "   WHERE  "
            + Environment.NewLine +
            "   GROUP_ID=:GROUP_ID;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Yields one row per settings row of the group, so none when the group has no settings.
        /// </summary>
        public string CATEGORY_GET_ENABLE_FILTER_BC()
        {
            // Worked example: a group whose settings row holds CATEGORY_ENABLE 0 yields one row
            // with ENABLE_CATEGORY_FILTER 0. A settings row inserted without naming the column
            // yields 1, from the column default. The FOR SELECT loop passes each fetched row out
            // through SUSPEND, so callers select from this procedure rather than execute it. A
            // NULL GROUP_ID matches no row, so it yields nothing.
            return (" CREATE PROCEDURE CATEGORY_GET_ENABLE_FILTER_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   ENABLE_CATEGORY_FILTER SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " FOR SELECT  CATEGORY_ENABLE  "
            + Environment.NewLine +
            "       FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :GROUP_ID  "
            + Environment.NewLine +
            "       INTO  "
            + Environment.NewLine +
            "       :ENABLE_CATEGORY_FILTER  "
            + Environment.NewLine +
            "   DO  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "         SUSPEND;  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Links a category to a group only if that pair is not linked yet; the table has no unique
        /// constraint on the pair. RET_VAL stays 0 when the link already existed. Otherwise it
        /// receives the GROUP_URL_CATEGORY_ID assigned by the BI trigger.
        /// </summary>
        public string GROUP_URL_CATEGORY_PUT_BC()
        {
            // Worked example: with an empty link table, CATEGORY_ID 3 and GROUP_ID 7 count 0, so
            // the pair is inserted. The trigger assigns GROUP_URL_CATEGORY_ID 1, the SELECT reads
            // that 1 back, and 1 is returned. A second identical call counts 1, skips the insert
            // and returns 0. A CATEGORY_ID missing from CATEGORY_TABLE makes the insert fail on
            // the foreign key, so the call raises an error instead of returning a row. The
            // read-back is a singleton SELECT on the pair and relies on the count check keeping
            // one row per pair.
            return (" CREATE PROCEDURE GROUP_URL_CATEGORY_PUT_BC(  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER,  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VAL SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RET_VAL=0;  "
            + Environment.NewLine +
            " SELECT COUNT(CATEGORY_ID) FROM GROUP_URL_CATEGORY_TABLE_BC WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:GROUP_ID INTO :CATEGORY_COUNT;  "
            + Environment.NewLine +
            " IF (CATEGORY_COUNT=0) THEN  "
            + Environment.NewLine +
            " /*INSERT THE DETAILS*/  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID)  "
            + Environment.NewLine +
            "   VALUES  "
            + Environment.NewLine +
            "   (:CATEGORY_ID,:GROUP_ID);  "
            + Environment.NewLine +
            "   SELECT GROUP_URL_CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:GROUP_ID INTO :RET_VAL;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Returns the group's linked categories sorted by name.
        /// </summary>
        public string GROUP_URL_CATEGORY_GET_BC()
        {
            // This is an inner join through the link table, so a link whose CATEGORY_ID is NULL
            // matches no category row and is left out. Example: group 7 linked to category 2 named
            // 'B' and category 9 named 'A' yields (9, 'A') and then (2, 'B'). A group with no
            // links yields no rows, and a NULL GROUP_ID matches nothing.
            return (" CREATE PROCEDURE GROUP_URL_CATEGORY_GET_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER,  "
            + Environment.NewLine +
            "   CATEGORY_NAME VARCHAR(250))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  FOR SELECT CT.CATEGORY_ID, CT.CATEGORY_NAME FROM GROUP_URL_CATEGORY_TABLE_BC GCT, CATEGORY_TABLE CT  "
            + Environment.NewLine +
            "  WHERE  "
            + Environment.NewLine +
            "  (GCT.GROUP_ID=:GROUP_ID  "
            + Environment.NewLine +
            "  AND  "
            + Environment.NewLine +
            "  GCT.CATEGORY_ID =CT.CATEGORY_ID) ORDER BY CT.CATEGORY_NAME  "
            + Environment.NewLine +
            "  INTO  "
            + Environment.NewLine +
            "  :CATEGORY_ID,  "
            + Environment.NewLine +
            "  :CATEGORY_NAME  "
            + Environment.NewLine +
            "  DO  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "    SUSPEND;  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// RET_VAL is 1 when at least one link row for the pair was deleted, and 0 when there was
        /// nothing to remove.
        /// </summary>
        public string GROUP_URL_CATEGORY_REMOVE_BC()
        {
            // The single DELETE removes every row for the pair, so duplicates written by other
            // inserts, such as COPY_SET_SETTING_BC setting 8, go in one call. Example: two rows
            // for CATEGORY_ID 3 and GROUP_ID 7 give CATEGORY_COUNT 2, both are deleted and RET_VAL
            // is 1. A repeat call counts 0 and returns 0. The procedure ends with SUSPEND, so
            // selecting from it yields exactly one row.
            return (" CREATE PROCEDURE GROUP_URL_CATEGORY_REMOVE_BC(  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER,  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VAL SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RET_VAL=0;  "
            + Environment.NewLine +
            " SELECT COUNT(CATEGORY_ID) FROM GROUP_URL_CATEGORY_TABLE_BC WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:GROUP_ID INTO :CATEGORY_COUNT;  "
            + Environment.NewLine +
            " IF (CATEGORY_COUNT>=1) THEN  "
            + Environment.NewLine +
            " /*REMOVE THE CATEGORY*/  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   DELETE FROM GROUP_URL_CATEGORY_TABLE_BC  WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:GROUP_ID;  "
            + Environment.NewLine +
            "   RET_VAL=1;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Returns every category sorted by id.
        /// </summary>
        public string CATEGORY_GET_ALL_BC()
        {
            // The procedure takes no input, so RETURNS follows its name directly. It lists
            // categories whether or not any group links to them, and an empty CATEGORY_TABLE
            // yields no rows. Sorting by id gives a fixed order even when several names repeat or
            // are NULL, because ids are unique under the primary key.
            return (" CREATE PROCEDURE CATEGORY_GET_ALL_BC  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER,  "
            + Environment.NewLine +
            "   CATEGORY_NAME VARCHAR(250))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  FOR SELECT CATEGORY_ID, CATEGORY_NAME FROM  "
            + Environment.NewLine +
            "  CATEGORY_TABLE   "
            + Environment.NewLine +
            "  ORDER BY CATEGORY_ID  "
            + Environment.NewLine +
            "  INTO  "
            + Environment.NewLine +
            "  :CATEGORY_ID,  "
            + Environment.NewLine +
            "  :CATEGORY_NAME  "
            + Environment.NewLine +
            "  DO  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "    SUSPEND;  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Returns the categories not yet linked to the group, sorted by name.
        /// </summary>
        public string CATEGORY_GET_GROUP_BC()
        {
            // Worked example: categories 1 'News', 2 'Games' and 3 'Ads', with group 7 linked only
            // to 2, yield (3, 'Ads') and then (1, 'News'). A group with no links gets every
            // category. A category linked to several groups is left out only for the group passed
            // in. Each call runs the subquery against the link table, so the result reflects links
            // added or removed just before it.
            return (" CREATE PROCEDURE CATEGORY_GET_GROUP_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER,  "
            + Environment.NewLine +
            "   CATEGORY_NAME VARCHAR(250))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  FOR SELECT CATEGORY_ID, CATEGORY_NAME FROM  "
            + Environment.NewLine +
            "  CATEGORY_TABLE   "
            + Environment.NewLine +
            "  WHERE  "
            + Environment.NewLine +
            "  CATEGORY_ID NOT IN (  "
            + Environment.NewLine +
            "  SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC   "
            + Environment.NewLine +
            "  WHERE  "
            + Environment.NewLine +
            "  GROUP_ID=:GROUP_ID) ORDER BY CATEGORY_NAME  "
            + Environment.NewLine +
            "  INTO  "
            + Environment.NewLine +
            "  :CATEGORY_ID,  "
            + Environment.NewLine +
            "  :CATEGORY_NAME  "
            + Environment.NewLine +
            "  DO  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "    SUSPEND;  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Returns every category whose id appears in the comma-separated STRCATEGORY_IDS list,
        /// each with its blocked status for the group. Spaces are stripped and the list is wrapped
        /// in commas so whole ids are matched. For example, '3, 12' becomes ',3,12,', which matches
        /// '%,12,%' but not '%,1,%' or '%,2,%'. An empty list becomes ',,' and matches no category.
        /// Ids that are not in CATEGORY_TABLE produce no row.
        /// </summary>
        public string CATEGORY_GET_NAMES_BC()
        {
            // The loop walks CATEGORY_TABLE, not the list, so an id repeated in the list still
            // gives one row. There is no ORDER BY, so row order is not defined. A NULL list makes
            // the concatenation NULL, LIKE evaluates to unknown, and no row is returned. For each
            // matched category, one COUNT on the link table decides the status. COUNT is never
            // negative, so one of the two branches always runs, and both outputs are reassigned
            // before every SUSPEND.
            return (" CREATE PROCEDURE CATEGORY_GET_NAMES_BC(  "
            + Environment.NewLine +
            "   STRCATEGORY_IDS VARCHAR(250),  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   CATEGORY_NAME VARCHAR(250),  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER,  "
            + Environment.NewLine +
            "   STR_BLOCKED_STATUS VARCHAR(50),  "
            + Environment.NewLine +
            "   BLOCKED_STATUS SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " STR_BLOCKED_STATUS='';  "
            + Environment.NewLine +
            " BLOCKED_STATUS=0;  "
            + Environment.NewLine +
            " CATEGORY_COUNT=0;  "
            + Environment.NewLine +
            " FOR SELECT CATEGORY_NAME,CATEGORY_ID FROM CATEGORY_TABLE WHERE   "
            + Environment.NewLine +
            "      ',' || REPLACE(:STRCATEGORY_IDS, ' ', '') || ',' LIKE '%,' || CATEGORY_ID || ',%'  "
            + Environment.NewLine +
            "      INTO :CATEGORY_NAME,:CATEGORY_ID  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "       SELECT COUNT(CATEGORY_ID) FROM GROUP_URL_CATEGORY_TABLE_BC WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:GROUP_ID INTO :CATEGORY_COUNT;  "
            + Environment.NewLine +
            "       IF(CATEGORY_COUNT>=1)THEN  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "        STR_BLOCKED_STATUS='Blocked';  "
            + Environment.NewLine +
            "        BLOCKED_STATUS=1;  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "       ELSE IF(CATEGORY_COUNT=0) THEN  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "        STR_BLOCKED_STATUS='Not Blocked';  "
            + Environment.NewLine +
            "        BLOCKED_STATUS=0;  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "       SUSPEND;  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Puts a URL on a group's allowed list (CATEGORY_TYPE=1) or blocked list
        /// (CATEGORY_TYPE=2). A URL is moved out of the opposite list first, so it never sits in
        /// both for one group. Unknown URLs are first added to URL_TABLE with URL_CATEGORY_ID 1.
        /// URLs are matched case-insensitively. RET_VAL is 1 when the URL was added, -1 when it was
        /// already in the target list, and 0 for any other CATEGORY_TYPE.
        /// </summary>
        public string GROUP_URL_PUT_WHITE_BLACK_BC()
        {
            // Worked example: group 4 has a URL, stored in lower case, on its blocked list, and
            // the call passes the same URL in capitals with CATEGORY_TYPE 1. The case-insensitive
            // count finds it, so URL_TABLE is untouched and the URL_ID lookup succeeds. The
            // blocked count is 1, so that row is deleted. The allowed count is 0, so a row is
            // inserted and RET_VAL is 1. A repeat call returns -1. An unknown URL is inserted
            // before CATEGORY_TYPE is checked, so it stays in URL_TABLE even when RET_VAL is 0.
            // URL_ID is not supplied on that insert, so URL_TABLE must assign it.
            return (" CREATE PROCEDURE GROUP_URL_PUT_WHITE_BLACK_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER,  "
            + Environment.NewLine +
            "   URL VARCHAR(101),  "
            + Environment.NewLine +
            "   CATEGORY_TYPE SMALLINT)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VAL INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_BLACK_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_WHITE_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RET_VAL=0;  "
            + Environment.NewLine +
            "  SELECT COUNT(URL_ID) FROM URL_TABLE WHERE LOWER(URL)=LOWER(:URL) INTO URL_COUNT;  "
            + Environment.NewLine +
            "  IF (URL_COUNT=0) THEN  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "    /*ADD THE URL INTO URL_LOG_TABLE*/  "
            + Environment.NewLine +
            "    INSERT INTO URL_TABLE (URL, URL_CATEGORY_ID) VALUES (:URL, 1);  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            "  SELECT URL_ID FROM URL_TABLE WHERE LOWER(URL)=LOWER(:URL) INTO :URL_ID;  "
            + Environment.NewLine +
            "    IF (URL_ID IS NOT NULL) THEN  "
            + Environment.NewLine +
            "    BEGIN  "
            + Environment.NewLine +
            "      IF(CATEGORY_TYPE=1) THEN  "
            + Environment.NewLine +
            " \t  BEGIN  "
            + Environment.NewLine +
            " \t   /* ADD TO WHITELIST*/  "
            + Environment.NewLine +
            "        /* CHECK URL IS ALREADY ADDED IN BLACKLIST */  "
            + Environment.NewLine +
            "         SELECT COUNT(URL_ID) FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID INTO :URL_BLACK_COUNT;  "
            + Environment.NewLine +
            "         IF (URL_BLACK_COUNT>=1) THEN  "
            + Environment.NewLine +
            "          BEGIN  "
            + Environment.NewLine +
            "             /*REMOVE IT FROM THE BLACKLIST AND ADD IT TO THE WHITELIST*/  "
            + Environment.NewLine +
            "              DELETE FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID;  "
            + Environment.NewLine +
            "          END  "
            + Environment.NewLine +
            "          SELECT COUNT(URL_ID) FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID INTO :URL_WHITE_COUNT;  "
            + Environment.NewLine +
            "            IF (URL_WHITE_COUNT=0) THEN  "
            + Environment.NewLine +
            "              BEGIN  "
            + Environment.NewLine +
            "                 INSERT INTO GROUP_WHITELIST_TABLE (  "
            + Environment.NewLine +
            "                      GROUP_ID, URL_ID)  "
            + Environment.NewLine +
            "                 VALUES (:GROUP_ID,:URL_ID);  "
            + Environment.NewLine +
            "                 RET_VAL=1;  "
            + Environment.NewLine +
            "              END  "
            + Environment.NewLine +
            "              ELSE  "
            + Environment.NewLine +
            "              BEGIN  "
            + Environment.NewLine +
            "                 RET_VAL=-1;  "
            + Environment.NewLine +
            "              END  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "       ELSE IF(CATEGORY_TYPE=2)THEN  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "        /*ADD TO BLACKLIST*/  "
            + Environment.NewLine +
            "         /* CHECK URL IS ALREADY ADDED IN WHITELIST */  "
            + Environment.NewLine +
            "          SELECT COUNT(URL_ID) FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID INTO :URL_WHITE_COUNT;  "
            + Environment.NewLine +
            "          IF (URL_WHITE_COUNT>=1) THEN  "
            + Environment.NewLine +
            "          BEGIN  "
            + Environment.NewLine +
            "             DELETE FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID;  "
            + Environment.NewLine +
            "          END  "
            + Environment.NewLine +
            "          /* CHECK URL IS ALREADY ADDED IN BALCKLIST */  "
            + Environment.NewLine +
            "             SELECT COUNT(URL_ID) FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID INTO :URL_BLACK_COUNT;  "
            + Environment.NewLine +
            "             IF (URL_BLACK_COUNT=0) THEN  "
            + Environment.NewLine +
            "              BEGIN  "
            + Environment.NewLine +
            "                   INSERT INTO GROUP_BLACKLIST_TABLE (  "
            + Environment.NewLine +
            "                   GROUP_ID,  "
            + Environment.NewLine +
            "                   URL_ID)  "
            + Environment.NewLine +
            "                   VALUES (  "
            + Environment.NewLine +
            "                   :GROUP_ID,  "
            + Environment.NewLine +
            "                   :URL_ID);  "
            + Environment.NewLine +
            "              RET_VAL=1;  "
            + Environment.NewLine +
            "             END  "
            + Environment.NewLine +
            "             ELSE  "
            + Environment.NewLine +
            "             BEGIN  "
            + Environment.NewLine +
            "               RET_VAL=-1;  "
            + Environment.NewLine +
            "             END  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "    END  "
            + Environment.NewLine +
            "    ELSE  "
            + Environment.NewLine +
            "    BEGIN  "
            + Environment.NewLine +
            "      RET_VAL=0;  "
            + Environment.NewLine +
            "    END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Returns the total number of rows in CATEGORY_TABLE; 0 when it is empty.
        /// </summary>
        public string CATEGORY_FILTER_GET_COUNT_BC()
        {
            // The procedure takes no input. COUNT over the whole table always returns a row, so
            // RETVAL is overwritten even when CATEGORY_TABLE is empty. Links are not consulted, so
            // the result counts how many categories exist, not how many a group uses.
            return (" CREATE PROCEDURE CATEGORY_FILTER_GET_COUNT_BC  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RETVAL INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RETVAL=0;  "
            + Environment.NewLine +
            " SELECT COUNT(CATEGORY_ID) FROM CATEGORY_TABLE INTO RETVAL;  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Reports which list holds the URL for the group: 1 for allowed, which is checked first
        /// and wins, 2 for blocked, and 0 when the URL is unknown or in neither list. The URL is
        /// matched case-insensitively.
        /// </summary>
        public string GROUP_CATEGORY_URL_GET_EXIST_BC()
        {
            // URL_ID is set to 0 before the lookup, and a singleton SELECT that finds no row
            // leaves it unchanged. An unknown URL therefore still reaches the list checks, looked
            // up as URL_ID 0. Example: a URL on both lists of group 4 returns 1, because the
            // blocked list is read only when the allowed count is 0. GROUP_URL_PUT_WHITE_BLACK_BC
            // never leaves one URL on both lists, so that case only arises from rows written by
            // other statements.
            return (" CREATE PROCEDURE GROUP_CATEGORY_URL_GET_EXIST_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER,  "
            + Environment.NewLine +
            "   URL VARCHAR(101))  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VAL INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_BLACK_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_WHITE_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RET_VAL=0;  "
            + Environment.NewLine +
            " URL_ID=0;  "
            + Environment.NewLine +
            "    SELECT URL_ID FROM URL_TABLE WHERE LOWER(URL)=LOWER(:URL) INTO :URL_ID;  "
            + Environment.NewLine +
            "    IF (URL_ID IS NOT NULL) THEN  "
            + Environment.NewLine +
            "    BEGIN  "
            + Environment.NewLine +
            "       /*CHECK IN ALLOWED LIST*/  "
            + Environment.NewLine +
            "      SELECT COUNT(URL_ID) FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID INTO :URL_WHITE_COUNT;  "
            + Environment.NewLine +
            "       IF (URL_WHITE_COUNT>=1) THEN  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "        RET_VAL=1;  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "       ELSE  "
            + Environment.NewLine +
            "       BEGIN     "
            + Environment.NewLine +
            "        /*CHECK IN BLOCKED LIST*/  "
            + Environment.NewLine +
            "         SELECT COUNT(URL_ID) FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID=:GROUP_ID AND URL_ID=:URL_ID INTO :URL_BLACK_COUNT;     "
            + Environment.NewLine +
            "         IF (URL_BLACK_COUNT>=1) THEN  "
            + Environment.NewLine +
            "         BEGIN  "
            + Environment.NewLine +
            "          RET_VAL=2;  "
            + Environment.NewLine +
            "         END  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "    END  "
            + Environment.NewLine +
            "    ELSE  "
            + Environment.NewLine +
            "    BEGIN  "
            + Environment.NewLine +
            "       RET_VAL=0;  "
            + Environment.NewLine +
            "    END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Returns one row even when the group has no settings row; the fields are then NULL.
        /// </summary>
        public string GROUP_GET_CATEGORY_MESSAGES_BC()
        {
            // A singleton SELECT fills the three outputs, and one SUSPEND follows, so exactly one
            // row comes back. The outputs come in the order message, type, redirect URL, which
            // matches the parameter order of GROUP_SET_CATEGORY_MESSAGES_BC after GROUP_ID. A row
            // read here can therefore be passed back there field by field.
            return (" CREATE PROCEDURE GROUP_GET_CATEGORY_MESSAGES_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   CATEGORY_FILTER_MESSAGE VARCHAR(255),  "
            + Environment.NewLine +
            "   CF_MESSAGE_TYPE SMALLINT,  "
            + Environment.NewLine +
            "   CF_REDIRECT_URL VARCHAR(255))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /* GETS THE CATEGORY MESSAGE SETTINGS FOR A GROUP */  "
            + Environment.NewLine +
            "       SELECT CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "              CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "              CF_REDIRECT_URL  "
            + Environment.NewLine +
            "       FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=:GROUP_ID  "
            + Environment.NewLine +
            "       INTO :CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "            :CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "            :CF_REDIRECT_URL;  "
            + Environment.NewLine +
            "  SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// CF_REDIRECT_URL defaults to NULL, so callers may omit it. When omitted, it clears any
        /// stored redirect.
        /// </summary>
        public string GROUP_SET_CATEGORY_MESSAGES_BC()
        {
            // All three columns are overwritten together. A caller changing only the message must
            // pass the current type and redirect as well, for example as read from
            // GROUP_GET_CATEGORY_MESSAGES_BC. With no settings row for GROUP_ID, the UPDATE
            // touches nothing and no error is raised. There is no RETURNS clause, so the procedure
            // is executed rather than selected from.
            return (" CREATE PROCEDURE GROUP_SET_CATEGORY_MESSAGES_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER,  "
            + Environment.NewLine +
            "   CATEGORY_FILTER_MESSAGE VARCHAR(255),  "
            + Environment.NewLine +
            "   CF_MESSAGE_TYPE SMALLINT,  "
            + Environment.NewLine +
            "   CF_REDIRECT_URL VARCHAR(255) DEFAULT NULL)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /* UPDATES CATEGORY FILTER GROUPS MESSAGES */  "
            + Environment.NewLine +
            "        UPDATE GROUP_SETTINGS_TABLE  "
            + Environment.NewLine +
            "        SET  "
            + Environment.NewLine +
            "        CATEGORY_FILTER_MESSAGE = :CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "        CF_MESSAGE_TYPE = :CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "        CF_REDIRECT_URL = :CF_REDIRECT_URL  "
            + Environment.NewLine +
            "        WHERE  "
            + Environment.NewLine +
            "        GROUP_ID = :GROUP_ID;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// CATEGORY_LIC_TABLE is treated as a single-row table. It inserts when the table is empty;
        /// otherwise the UPDATE has no WHERE clause and overwrites every row.
        /// </summary>
        public string CF_REGISTRATION_SET_DETAILS()
        {
            // Worked example: on an empty table LIC_COUNT is 0, so the row is inserted and the
            // trigger gives it the next REG_ID. The next call sees LIC_COUNT 1 and updates that
            // row in place, keeping its REG_ID. Every column is written from its parameter, so a
            // NULL argument stores NULL. REG_ID is not a parameter and this procedure never
            // changes it. There is no RETURNS clause, so the call yields no row.
            return (" CREATE PROCEDURE CF_REGISTRATION_SET_DETAILS(  "
            + Environment.NewLine +
            "   ORGANIZATION VARCHAR(300),  "
            + Environment.NewLine +
            "   NO_OF_LICENCES VARCHAR(100),  "
            + Environment.NewLine +
            "   NO_OF_DAYS VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   START_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   STOP_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   LAST_ACCESSED VARCHAR(100),  "
            + Environment.NewLine +
            "   ACTIVATION_CODE VARCHAR(300),  "
            + Environment.NewLine +
            "   VERSION VARCHAR(20))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT;  "
            + Environment.NewLine +
            "   IF (LIC_COUNT=0) THEN  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "     /*INSERT CATEGORY REGISTRATION DETAILS*/  "
            + Environment.NewLine +
            "     INSERT INTO  CATEGORY_LIC_TABLE (  "
            + Environment.NewLine +
            "     ORGANIZATION,  "
            + Environment.NewLine +
            "     NO_OF_LICENCES,  "
            + Environment.NewLine +
            "     NO_OF_DAYS,  "
            + Environment.NewLine +
            "     DAYS_MORE,  "
            + Environment.NewLine +
            "     START_DATE,  "
            + Environment.NewLine +
            "     STOP_DATE,  "
            + Environment.NewLine +
            "     LAST_ACCESSED,  "
            + Environment.NewLine +
            "     ACTIVATION_CODE,  "
            + Environment.NewLine +
            "     VERSION  "
            + Environment.NewLine +
            "     )  "
            + Environment.NewLine +
            "     VALUES  "
            + Environment.NewLine +
            "     (  "
            + Environment.NewLine +
            "     :ORGANIZATION,  "
            + Environment.NewLine +
            "     :NO_OF_LICENCES,  "
            + Environment.NewLine +
            "     :NO_OF_DAYS,  "
            + Environment.NewLine +
            "     :DAYS_MORE,  "
            + Environment.NewLine +
            "     :START_DATE,  "
            + Environment.NewLine +
            "     :STOP_DATE,  "
            + Environment.NewLine +
            "     :LAST_ACCESSED,  "
            + Environment.NewLine +
            "     :ACTIVATION_CODE,  "
            + Environment.NewLine +
            "     :VERSION  "
            + Environment.NewLine +
            "     );  "
            + Environment.NewLine +
            "     END  "
            + Environment.NewLine +
            "     ELSE  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "      /*UPDATE CATEGORY REGISTRATION DETAILS*/  "
            + Environment.NewLine +
            "       UPDATE CATEGORY_LIC_TABLE SET ORGANIZATION=:ORGANIZATION,  "
            + Environment.NewLine +
            "       NO_OF_LICENCES=:NO_OF_LICENCES,  "
            + Environment.NewLine +
            "       NO_OF_DAYS=:NO_OF_DAYS,  "
            + Environment.NewLine +
            "       DAYS_MORE=:DAYS_MORE,  "
            + Environment.NewLine +
            "       START_DATE=:START_DATE,  "
            + Environment.NewLine +
            "       STOP_DATE=:STOP_DATE,  "
            + Environment.NewLine +
            "       LAST_ACCESSED=:LAST_ACCESSED,  "
            + Environment.NewLine +
            "       ACTIVATION_CODE=:ACTIVATION_CODE,  "
            + Environment.NewLine +
            "       VERSION=:VERSION;  "
            + Environment.NewLine +
            "     END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Fills the output only when CATEGORY_LIC_TABLE holds exactly one row. When it holds none
        /// or several, the fields stay NULL and a single row of NULLs is still returned. Used
        /// licences are counted only when ORGANIZATION is not NULL. Licence mode 0 (read from the
        /// SOLUTION=1 registration) counts managed plus unmanaged computers with EBC=1. Any other
        /// mode counts users with EBC=1.
        /// </summary>
        public string CF_REGISTRATION_GET_DETAILS()
        {
            // Worked example: take one subscription row with ORGANIZATION set, the SOLUTION=1
            // registration in mode 0, three COMPUTER_FEATURES rows and two UNMANAGED_TABLE rows
            // with EBC=1. USED_LICENCES is then 5. MODE_OF_LICENSE starts unset, so if no
            // SOLUTION=1 row exists it stays NULL, the test MODE_OF_LICENSE=0 is not true, and
            // users are counted instead. When ORGANIZATION is NULL, USED_LICENCES is never
            // assigned and comes back NULL. Unlike CF_REGISTRATION_GET_DETAILS_ALL, this procedure
            // does not return VERSION.
            return (" CREATE PROCEDURE CF_REGISTRATION_GET_DETAILS  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   ORGANIZATION VARCHAR(300),  "
            + Environment.NewLine +
            "   NO_OF_LICENCES VARCHAR(100),  "
            + Environment.NewLine +
            "   NO_OF_DAYS VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   START_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   STOP_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   LAST_ACCESSED VARCHAR(100),  "
            + Environment.NewLine +
            "   ACTIVATION_CODE VARCHAR(300),  "
            + Environment.NewLine +
            "   USED_LICENCES INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE MODE_OF_LICENSE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE MANAGED_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE UNMANAGED_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT;  "
            + Environment.NewLine +
            "   IF (LIC_COUNT=1) THEN  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "     SELECT   "
            + Environment.NewLine +
            "     ORGANIZATION,  "
            + Environment.NewLine +
            "     NO_OF_LICENCES,  "
            + Environment.NewLine +
            "     NO_OF_DAYS,  "
            + Environment.NewLine +
            "     DAYS_MORE,  "
            + Environment.NewLine +
            "     START_DATE,  "
            + Environment.NewLine +
            "     STOP_DATE,  "
            + Environment.NewLine +
            "     LAST_ACCESSED,  "
            + Environment.NewLine +
            "     ACTIVATION_CODE  "
            + Environment.NewLine +
            " FROM  "
            + Environment.NewLine +
            " CATEGORY_LIC_TABLE   "
            + Environment.NewLine +
            " INTO  "
            + Environment.NewLine +
            "     :ORGANIZATION,  "
            + Environment.NewLine +
            "     :NO_OF_LICENCES,  "
            + Environment.NewLine +
            "     :NO_OF_DAYS,  "
            + Environment.NewLine +
            "     :DAYS_MORE,  "
            + Environment.NewLine +
            "     :START_DATE,  "
            + Environment.NewLine +
            "     :STOP_DATE,  "
            + Environment.NewLine +
            "     :LAST_ACCESSED,  "
            + Environment.NewLine +
            "     :ACTIVATION_CODE;  "
            + Environment.NewLine +
            "     END  "
            + Environment.NewLine +
            "       "
            + Environment.NewLine +
            "  IF(ORGANIZATION IS NOT NULL) THEN  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=1 INTO :MODE_OF_LICENSE;  "
            + Environment.NewLine +
            "       "
            + Environment.NewLine +
            "     IF(MODE_OF_LICENSE=0) THEN  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "       SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO :MANAGED_COUNT;  "
            + Environment.NewLine +
            "       SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO :UNMANAGED_COUNT;  "
            + Environment.NewLine +
            "       USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  "
            + Environment.NewLine +
            "     END  "
            + Environment.NewLine +
            "     ELSE  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "       SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_LICENCES;  "
            + Environment.NewLine +
            "     END  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// RET_VALUE is 1 when some stored ACTIVATION_CODE equals the key exactly, and 0 otherwise.
        /// </summary>
        public string CF_REGISTRATION_KEY_VALIDATE()
        {
            // A NULL key makes the comparison unknown for every row, so LIC_COUNT stays 0 and
            // RET_VALUE is 0. An empty table also gives 0. Only the result is returned, never the
            // stored code. The procedure ends with SUSPEND, so selecting from it yields one row
            // carrying RET_VALUE.
            return (" CREATE PROCEDURE CF_REGISTRATION_KEY_VALIDATE(  "
            + Environment.NewLine +
            "   ACTIVATION_KEY VARCHAR(300))  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VALUE INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  LIC_COUNT=0;  "
            + Environment.NewLine +
            "  SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE WHERE  ACTIVATION_CODE=:ACTIVATION_KEY INTO :LIC_COUNT;  "
            + Environment.NewLine +
            "  IF(LIC_COUNT=0) THEN  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "   RET_VALUE=0;  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            "  ELSE  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "  RET_VALUE=1;  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Removes every subscription row.
        /// </summary>
        public string CF_REGISTRATION_REMOVE_DETAILS()
        {
            // The procedure takes no arguments and returns nothing. The generator behind REG_ID is
            // not reset, so a later CF_REGISTRATION_SET_DETAILS inserts a new row with the next
            // id. CLEAR_SOLUTION_SETTINGS runs the same DELETE when the SOLUTION=1 registration
            // row is deleted. Afterwards CF_SUBSCRIPTION_EXIST returns RETVAL 0, and
            // CF_REGISTRATION_GET_DETAILS returns a single row of NULLs.
            return (" CREATE PROCEDURE CF_REGISTRATION_REMOVE_DETAILS  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   DELETE FROM CATEGORY_LIC_TABLE;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// CUR_DATE carries the server's current timestamp on each row. It yields nothing when
        /// there is no subscription.
        /// </summary>
        public string CF_REGISTRATION_GET_DETAILS_ALL()
        {
            // CUR_DATE is read once before the loop, so every row from one call carries the same
            // value. A caller can compare it with STOP_DATE using the server's clock rather than
            // its own. The output order differs from the table's column order: STOP_DATE comes
            // before ACTIVATION_CODE, and START_DATE is not returned. Callers that read by
            // position must follow this RETURNS list.
            return (" CREATE PROCEDURE CF_REGISTRATION_GET_DETAILS_ALL  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   ORGANIZATION VARCHAR(300),  "
            + Environment.NewLine +
            "   NO_OF_LICENCES VARCHAR(100),  "
            + Environment.NewLine +
            "   NO_OF_DAYS VARCHAR(100),  "
            + Environment.NewLine +
            "   STOP_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   ACTIVATION_CODE VARCHAR(300),  "
            + Environment.NewLine +
            "   LAST_ACCESSED VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   CUR_DATE TIMESTAMP,  "
            + Environment.NewLine +
            "   VERSION VARCHAR(20))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " CUR_DATE=CURRENT_TIMESTAMP;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " FOR SELECT ORGANIZATION,  "
            + Environment.NewLine +
            " NO_OF_LICENCES,  "
            + Environment.NewLine +
            " NO_OF_DAYS,  "
            + Environment.NewLine +
            " STOP_DATE,  "
            + Environment.NewLine +
            " ACTIVATION_CODE,  "
            + Environment.NewLine +
            " LAST_ACCESSED,  "
            + Environment.NewLine +
            " DAYS_MORE,  "
            + Environment.NewLine +
            " VERSION  "
            + Environment.NewLine +
            " FROM  "
            + Environment.NewLine +
            " CATEGORY_LIC_TABLE  "
            + Environment.NewLine +
            " INTO  "
            + Environment.NewLine +
            " :ORGANIZATION,  "
            + Environment.NewLine +
            " :NO_OF_LICENCES,  "
            + Environment.NewLine +
            " :NO_OF_DAYS,  "
            + Environment.NewLine +
            " :STOP_DATE,  "
            + Environment.NewLine +
            " :ACTIVATION_CODE,  "
            + Environment.NewLine +
            " :LAST_ACCESSED,  "
            + Environment.NewLine +
            " :DAYS_MORE,  "
            + Environment.NewLine +
            " :VERSION  "
            + Environment.NewLine +
            " DO  "
            + Environment.NewLine +
            "   BEGIN  "
            + Environment.NewLine +
            "    SUSPEND;  "
            + Environment.NewLine +
            "   END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Updates every subscription row; there is no WHERE clause.
        /// </summary>
        public string CF_REGISTRATION_SET_DAYS_MORE()
        {
            // Writes the three parameters as given. With an empty table nothing is updated and no
            // error is raised. Unlike CF_REGISTRATION_SET_DETAILS it never inserts, so a
            // subscription must already exist for the values to be kept. ORGANIZATION,
            // NO_OF_LICENCES, START_DATE, ACTIVATION_CODE and VERSION are left unchanged.
            return (" CREATE PROCEDURE CF_REGISTRATION_SET_DAYS_MORE(  "
            + Environment.NewLine +
            "   LAST_ACCESSED VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   STOP_DATE TIMESTAMP)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " UPDATE CATEGORY_LIC_TABLE SET  "
            + Environment.NewLine +
            " LAST_ACCESSED=:LAST_ACCESSED,  "
            + Environment.NewLine +
            " DAYS_MORE=:DAYS_MORE,  "
            + Environment.NewLine +
            " STOP_DATE=:STOP_DATE;  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// When a subscription exists, overwrites NO_OF_LICENCES and DAYS_MORE on every row with a
        /// fixed value. It does nothing when the table is empty.
        /// </summary>
        public string CF_REGISTRATION_SET_LIC()
        {
            // The procedure takes no parameters and returns none; the values it writes are fixed
            // in the statement. The count check only decides whether the UPDATE runs. On a one-row
            // table, that row gets both fields replaced, while VERSION, the dates, ORGANIZATION
            // and ACTIVATION_CODE keep their stored values.
            return (" CREATE PROCEDURE CF_REGISTRATION_SET_LIC  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " LIC_COUNT=0;  "
            + Environment.NewLine +
            " SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT;  "
            + Environment.NewLine +
            "   IF (LIC_COUNT>0) THEN  "
            + Environment.NewLine +
            "   BEGIN  "
            + Environment.NewLine +
            "   UPDATE CATEGORY_LIC_TABLE SET NO_OF_LICENCES='A5',DAYS_MORE='A5';  "
            + Environment.NewLine +
            "   END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// RETVAL is 1 with DAYS_MORE filled when any subscription row exists. Otherwise RETVAL is
        /// 0 and DAYS_MORE is an empty string. One row is always returned.
        /// </summary>
        public string CF_SUBSCRIPTION_EXIST()
        {
            // Worked example: with one subscription row whose DAYS_MORE is '30', the result is
            // RETVAL 1 and DAYS_MORE '30'. After CF_REGISTRATION_REMOVE_DETAILS, it is RETVAL 0
            // and DAYS_MORE ''. The DAYS_MORE read is a singleton SELECT over the whole table,
            // matching the one-row layout that CF_REGISTRATION_SET_DETAILS keeps. A stored NULL
            // comes back as NULL, not as the empty string, because the SELECT overwrites the
            // starting value.
            return (" CREATE PROCEDURE CF_SUBSCRIPTION_EXIST  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RETVAL SMALLINT,  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " LIC_COUNT=0;  "
            + Environment.NewLine +
            " DAYS_MORE='';  "
            + Environment.NewLine +
            " RETVAL=0;  "
            + Environment.NewLine +
            "   SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT;  "
            + Environment.NewLine +
            "   IF (LIC_COUNT>0) THEN  "
            + Environment.NewLine +
            "   BEGIN  "
            + Environment.NewLine +
            "    RETVAL=1;  "
            + Environment.NewLine +
            "    SELECT DAYS_MORE FROM CATEGORY_LIC_TABLE INTO :DAYS_MORE;  "
            + Environment.NewLine +
            "   END  "
            + Environment.NewLine +
            "   ELSE  "
            + Environment.NewLine +
            "   BEGIN  "
            + Environment.NewLine +
            "    RETVAL=0;  "
            + Environment.NewLine +
            "   END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Always returns exactly one row. Every field starts at 0 or an empty string. The licence
        /// mode is read from the SOLUTION=1 registration even when no subscription exists. The
        /// subscription fields are overwritten only when CATEGORY_LIC_TABLE has at least one row.
        /// </summary>
        public string CF_REGISTRATION_GET_DAYS()
        {
            // Worked example: with no SOLUTION=1 registration and no subscription, the row is (0,
            // '', '', ''), because a singleton SELECT that finds nothing leaves the starting
            // values in place. A subscription row holding NO_OF_LICENCES '10' and DAYS_MORE '7'
            // replaces the empty strings with those values. The output is named NO_OF_LICENCE
            // while the column is NO_OF_LICENCES. INTO maps values by position, so the names need
            // not match.
            return (" CREATE PROCEDURE CF_REGISTRATION_GET_DAYS  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   MODE_OF_LICENCE SMALLINT,  "
            + Environment.NewLine +
            "   NO_OF_LICENCE VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   VERSION VARCHAR(20))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " LIC_COUNT=0;  "
            + Environment.NewLine +
            " MODE_OF_LICENCE=0;  "
            + Environment.NewLine +
            " NO_OF_LICENCE='';  "
            + Environment.NewLine +
            " DAYS_MORE='';  "
            + Environment.NewLine +
            " VERSION='';  "
            + Environment.NewLine +
            " SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =1 INTO :MODE_OF_LICENCE;  "
            + Environment.NewLine +
            " SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT;  "
            + Environment.NewLine +
            " IF (LIC_COUNT>0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  SELECT NO_OF_LICENCES,DAYS_MORE,VERSION FROM CATEGORY_LIC_TABLE INTO :NO_OF_LICENCE,:DAYS_MORE,:VERSION;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// One-time migration. It sets LOGON_SETTING from the existing AUTHENTICATE value in both
        /// e-mail tables: 0 stays 0 and 1 becomes 1. Any other value, or NULL, leaves LOGON_SETTING
        /// untouched at its column default of 0. The LOGON_SETTING columns must already exist when
        /// this runs. Each singleton SELECT expects at most one row per table, and each UPDATE
        /// applies to every row.
        /// </summary>
        public string EMAIL_SETTINGS_UPGRADE()
        {
            // Reads AUTHENTICATE from each table once, then handles each table on its own value,
            // so one table's setting never affects the other. Example: AUTHENTICATE 1 in
            // EMAIL_SETTINGS_TABLE and 0 in EMAIL_SETTINGS_TABLE_AP set LOGON_SETTING to 1 in the
            // first table and 0 in the second. UPGRADE_EMAIL_SETTINGS invokes this procedure by
            // name, so this CREATE must have run before that call.
            return (" CREATE PROCEDURE EMAIL_SETTINGS_UPGRADE  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE AUTHENTICATE_BR SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE AUTHENTICATE_AP SMALLINT;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT AUTHENTICATE FROM EMAIL_SETTINGS_TABLE INTO :AUTHENTICATE_BR;  "
            + Environment.NewLine +
            " SELECT AUTHENTICATE FROM EMAIL_SETTINGS_TABLE_AP INTO :AUTHENTICATE_AP;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*BR EMAIL SETTINGS UPGRADATION*/  "
            + Environment.NewLine +
            " IF (AUTHENTICATE_BR=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " UPDATE EMAIL_SETTINGS_TABLE SET LOGON_SETTING=0;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE IF(AUTHENTICATE_BR=1) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " UPDATE EMAIL_SETTINGS_TABLE SET LOGON_SETTING=1;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*AP EMAIL SETTINGS UPGRADATION*/  "
            + Environment.NewLine +
            " IF (AUTHENTICATE_AP=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " UPDATE EMAIL_SETTINGS_TABLE_AP SET LOGON_SETTING=0;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE IF(AUTHENTICATE_AP=1) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " UPDATE EMAIL_SETTINGS_TABLE_AP SET LOGON_SETTING=1;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Rewrites the registration listing. It emits one row per REGISTRATION_TABLE row in
        /// ascending SOLUTION order, naming solutions 0 to 3 and counting their used licences.
        /// Right after the SOLUTION=1 row, and only when CATEGORY_LIC_TABLE holds exactly one row,
        /// it emits one more row with SOLUTION=5. That extra row takes the subscription's
        /// organization, licence count, days and version, but reuses the licence mode and used
        /// count just computed for solution 1. BC_EXIST is set back to 0 after that SUSPEND, so the
        /// extra row appears at most once per call.
        /// </summary>
        public string REGISTRATION_GET_DETAILS()
        {
            // ALTER PROCEDURE replaces the body and signature of a procedure that must already
            // exist. Worked example: registration rows for SOLUTION 0, 1 and 2 plus one
            // subscription row give four rows in this order: solution 0, solution 1, the
            // SOLUTION=5 row, then solution 2. LIC_COUNT is read once before the loop, so any
            // subscription count other than 1 suppresses the extra row for the whole call.
            // Solution 3 always counts computers, whatever its MODE_OF_LICENCE. The extra row's
            // fields are reloaded from REGISTRATION_TABLE on the next iteration.
            return (" ALTER PROCEDURE REGISTRATION_GET_DETAILS  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   ORGANIZATION VARCHAR(300),  "
            + Environment.NewLine +
            "   SOLUTION_NAME VARCHAR(100),  "
            + Environment.NewLine +
            "   SOLUTION SMALLINT,  "
            + Environment.NewLine +
            "   NO_OF_LICENCE VARCHAR(100),  "
            + Environment.NewLine +
            "   DAYS_MORE VARCHAR(100),  "
            + Environment.NewLine +
            "   MODE_OF_LICENCE SMALLINT,  "
            + Environment.NewLine +
            "   VERSION VARCHAR(20),  "
            + Environment.NewLine +
            "   USED_LICENCES INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE MANAGED_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE UNMANAGED_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE LIC_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE BC_EXIST SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE BC_MODE_OF_LICENSE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CF_USED_LICENCES INTEGER;  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " BC_EXIST=0;  "
            + Environment.NewLine +
            " BC_MODE_OF_LICENSE=0;  "
            + Environment.NewLine +
            " CF_USED_LICENCES=0;  "
            + Environment.NewLine +
            " SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT;  "
            + Environment.NewLine +
            " FOR SELECT ORGANIZATION,  "
            + Environment.NewLine +
            " SOLUTION,  "
            + Environment.NewLine +
            " NO_OF_LICENCES,  "
            + Environment.NewLine +
            " DAYS_MORE,  "
            + Environment.NewLine +
            " MODE_OF_LICENCE,  "
            + Environment.NewLine +
            " VERSION  "
            + Environment.NewLine +
            " FROM  "
            + Environment.NewLine +
            " REGISTRATION_TABLE ORDER BY SOLUTION ASC  "
            + Environment.NewLine +
            " INTO  "
            + Environment.NewLine +
            " :ORGANIZATION,  "
            + Environment.NewLine +
            " :SOLUTION,  "
            + Environment.NewLine +
            " :NO_OF_LICENCE,  "
            + Environment.NewLine +
            " :DAYS_MORE,  "
            + Environment.NewLine +
            " :MODE_OF_LICENCE,  "
            + Environment.NewLine +
            " :VERSION  "
            + Environment.NewLine +
            " DO  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " IF(SOLUTION=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SOLUTION_NAME='AccessPatrol';  "
            + Environment.NewLine +
            " IF(MODE_OF_LICENCE=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EAP=1 INTO :MANAGED_COUNT;  "
            + Environment.NewLine +
            " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EAP=1 INTO :UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EAP=1 INTO :USED_LICENCES;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE IF(SOLUTION=1) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " BC_EXIST=1;  "
            + Environment.NewLine +
            " BC_MODE_OF_LICENSE=:MODE_OF_LICENCE;  "
            + Environment.NewLine +
            " SOLUTION_NAME='BrowseControl';  "
            + Environment.NewLine +
            " IF(MODE_OF_LICENCE=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO :MANAGED_COUNT;  "
            + Environment.NewLine +
            " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO :UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " CF_USED_LICENCES=:USED_LICENCES;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_LICENCES;  "
            + Environment.NewLine +
            " CF_USED_LICENCES=:USED_LICENCES;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE IF(SOLUTION=2) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SOLUTION_NAME='BrowseReporter';  "
            + Environment.NewLine +
            " IF(MODE_OF_LICENCE=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBR=1 INTO :MANAGED_COUNT;  "
            + Environment.NewLine +
            " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBR=1 INTO :UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBR=1 INTO :USED_LICENCES;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " ELSE IF(SOLUTION=3) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " SOLUTION_NAME='enPowerManager';  "
            + Environment.NewLine +
            " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EPM=1 INTO :MANAGED_COUNT;  "
            + Environment.NewLine +
            " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EPM=1 INTO :UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            "  IF(BC_EXIST=1) THEN  "
            + Environment.NewLine +
            "  BEGIN  "
            + Environment.NewLine +
            "     IF (LIC_COUNT=1) THEN  "
            + Environment.NewLine +
            "     BEGIN  "
            + Environment.NewLine +
            "       FOR SELECT   "
            + Environment.NewLine +
            "       ORGANIZATION,  "
            + Environment.NewLine +
            "       NO_OF_LICENCES,  "
            + Environment.NewLine +
            "       DAYS_MORE,  "
            + Environment.NewLine +
            "       VERSION  "
            + Environment.NewLine +
            "       FROM  "
            + Environment.NewLine +
            "       CATEGORY_LIC_TABLE   "
            + Environment.NewLine +
            "       INTO  "
            + Environment.NewLine +
            "       :ORGANIZATION,  "
            + Environment.NewLine +
            "       :NO_OF_LICENCE,  "
            + Environment.NewLine +
            "       :DAYS_MORE,  "
            + Environment.NewLine +
            "       :VERSION  "
            + Environment.NewLine +
            "       DO  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "        SOLUTION=5;  "
            + Environment.NewLine +
            "        SOLUTION_NAME='BrowseControl - Category Filtering';  "
            + Environment.NewLine +
            "        MODE_OF_LICENCE=BC_MODE_OF_LICENSE;  "
            + Environment.NewLine +
            "        USED_LICENCES=:CF_USED_LICENCES;  "
            + Environment.NewLine +
            "        SUSPEND;  "
            + Environment.NewLine +
            "        BC_EXIST=0;  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "     END  "
            + Environment.NewLine +
            "   END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Operator names must be unique regardless of case. RET_VAL is 1 on insert and 0 when the
        /// name is taken. Each per-module operation string starts as all zeros, with lengths 6, 9,
        /// 24, 17 and 6. Those lengths must match what the client reads. CREATED_DATE and
        /// LAST_ACCESSED are set to today.
        /// </summary>
        public string OPERATOR_PUT()
        {
            // ALTER PROCEDURE, so OPERATOR_PUT must already exist. Example: with an operator
            // stored as 'Admin', a call with 'ADMIN' finds OPCOUNT 1 because UPPER is applied to
            // both sides, so nothing is inserted and RET_VAL is 0. OPERATOR_OPERATIONS is stored
            // exactly as passed, separately from the five per-module strings, and the width
            // parameters are stored as given. OPERATOR_ID is not supplied, so OPERATOR_TABLE must
            // assign it. DAYS_MORE is always inserted as 91, fixed in the statement.
            return (" ALTER PROCEDURE OPERATOR_PUT(  "
            + Environment.NewLine +
            "   OPERATOR_NAME VARCHAR(90),  "
            + Environment.NewLine +
            "   OPERATOR_DESCRIPTION VARCHAR(50),  "
            + Environment.NewLine +
            "   OPERATOR_PASSWORD VARCHAR(256),  "
            + Environment.NewLine +
            "   OPERATOR_PERMISSIONS INTEGER,  "
            + Environment.NewLine +
            "   OPERATOR_OPERATIONS VARCHAR(256),  "
            + Environment.NewLine +
            "   TREEVIEW_WIDTH INTEGER,  "
            + Environment.NewLine +
            "   ALIAS_WIDTH INTEGER,  "
            + Environment.NewLine +
            "   COMPUTER_WIDTH INTEGER,  "
            + Environment.NewLine +
            "   IP_WIDTH INTEGER,  "
            + Environment.NewLine +
            "   CONNECTION_WIDTH INTEGER,  "
            + Environment.NewLine +
            "   STATUS_WIDTH INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VAL INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE OPCOUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "  OPERATOR_OPERATIONS_CW ='000000';  "
            + Environment.NewLine +
            "  OPERATOR_OPERATIONS_AP ='000000000';  "
            + Environment.NewLine +
            "  OPERATOR_OPERATIONS_BC ='000000000000000000000000';  "
            + Environment.NewLine +
            "  OPERATOR_OPERATIONS_BR ='00000000000000000';  "
            + Environment.NewLine +
            "  OPERATOR_OPERATIONS_PM ='000000';  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " SELECT COUNT(OPERATOR_ID)  "
            + Environment.NewLine +
            "       FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME)  "
            + Environment.NewLine +
            "       INTO :OPCOUNT;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " IF (OPCOUNT=0) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   INSERT INTO OPERATOR_TABLE (  "
            + Environment.NewLine +
            "     OPERATOR_NAME,  "
            + Environment.NewLine +
            "     OPERATOR_DESCRIPTION,  "
            + Environment.NewLine +
            "     OPERATOR_PASSWORD,  "
            + Environment.NewLine +
            "     OPERATOR_PERMISSIONS,  "
            + Environment.NewLine +
            "     OPERATOR_OPERATIONS,  "
            + Environment.NewLine +
            "     TREEVIEW_WIDTH,  "
            + Environment.NewLine +
            "     ALIAS_WIDTH,  "
            + Environment.NewLine +
            "     COMPUTER_WIDTH,  "
            + Environment.NewLine +
            "     IP_WIDTH,  "
            + Environment.NewLine +
            "     CONNECTION_WIDTH,  "
            + Environment.NewLine +
            "     STATUS_WIDTH,  "
            + Environment.NewLine +
            "     OPERATOR_OPERATIONS_CW,  "
            + Environment.NewLine +
            "      OPERATOR_OPERATIONS_AP,  "
            + Environment.NewLine +
            "     OPERATOR_OPERATIONS_BC,  "
            + Environment.NewLine +
            "     OPERATOR_OPERATIONS_BR,  "
            + Environment.NewLine +
            "     OPERATOR_OPERATIONS_PM,  "
            + Environment.NewLine +
            "     CREATED_DATE,  "
            + Environment.NewLine +
            "     DAYS_MORE,  "
            + Environment.NewLine +
            "     LAST_ACCESSED  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "     )  "
            + Environment.NewLine +
            "   VALUES (  "
            + Environment.NewLine +
            "     :OPERATOR_NAME,  "
            + Environment.NewLine +
            "     :OPERATOR_DESCRIPTION,  "
            + Environment.NewLine +
            "     :OPERATOR_PASSWORD,  "
            + Environment.NewLine +
            "     :OPERATOR_PERMISSIONS,  "
            + Environment.NewLine +
            "     :OPERATOR_OPERATIONS,  "
            + Environment.NewLine +
            "     :TREEVIEW_WIDTH,  "
            + Environment.NewLine +
            "     :ALIAS_WIDTH,  "
            + Environment.NewLine +
            "     :COMPUTER_WIDTH,  "
            + Environment.NewLine +
            "     :IP_WIDTH,  "
            + Environment.NewLine +
            "     :CONNECTION_WIDTH,  "
            + Environment.NewLine +
            "     :STATUS_WIDTH,  "
            + Environment.NewLine +
            "     :OPERATOR_OPERATIONS_CW,  "
            + Environment.NewLine +
            "     :OPERATOR_OPERATIONS_AP,  "
            + Environment.NewLine +
            "     :OPERATOR_OPERATIONS_BC,  "
            + Environment.NewLine +
            "     :OPERATOR_OPERATIONS_BR,  "
            + Environment.NewLine +
            "     :OPERATOR_OPERATIONS_PM,  "
            + Environment.NewLine +
            "     CURRENT_DATE,  "
            + Environment.NewLine +
            "     91,  "
            + Environment.NewLine +
            "     CURRENT_DATE  "
            + Environment.NewLine +
            "     );  "
            + Environment.NewLine +
            "     RET_VAL=1;  "
            + Environment.NewLine +
            "  END  "
            + Environment.NewLine +
            " ELSE  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RET_VAL=0;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " SUSPEND;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Copies one area of settings, chosen by SETTING, from group SOURCE to group DESTINATION.
        /// Nothing runs and RET_VAL stays 0 unless SOURCE exists with the given GROUP_TYPE. SETTING
        /// values 1, 2, 3, 4, 7 and 8 clear the destination's rows for that area before copying.
        /// SETTING 6 merges instead: it inserts missing categories and updates existing ones.
        /// SETTING 8 is the category filter area added here. It replaces the destination's category
        /// links and copies the enable flag, message, message type and redirect URL.
        /// </summary>
        public string COPY_SET_SETTING_BC()
        {
            // ALTER PROCEDURE over an existing procedure. Any SETTING outside 1, 2, 3, 4, 6, 7 and
            // 8, such as 5, copies nothing yet still returns RET_VAL 1 once SOURCE is found.
            // TEMP_GROUP_ID starts NULL and stays NULL when no group matches, which keeps the
            // guard closed. Setting 1 takes MAX(GROUP_SCHEDULER_ID) as the id of the scheduler row
            // just inserted and attaches the custom allowed list to it. Setting 7 copies each
            // EXE_NAME once, even if the source lists it twice.
            return (" ALTER PROCEDURE COPY_SET_SETTING_BC(  "
            + Environment.NewLine +
            "   SETTING INTEGER,  "
            + Environment.NewLine +
            "   SOURCE INTEGER,  "
            + Environment.NewLine +
            "   DESTINATION INTEGER,  "
            + Environment.NewLine +
            "   GROUP_TYPE INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   RET_VAL INTEGER)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE EXE_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DAILY_WEEKLY SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE WEEKDAYS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE MONTHS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SCH_TYPE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SCHEDULER_TYPE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE INTERNET_STATE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE START_TIME TIME;  "
            + Environment.NewLine +
            " DECLARE VARIABLE STOP_TIME TIME;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SCH_TIME TIME;  "
            + Environment.NewLine +
            " DECLARE VARIABLE PORT_NUMBER INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE FILTER_TYPE INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE PORT_TYPE VARCHAR(30);  "
            + Environment.NewLine +
            " DECLARE VARIABLE APPBLOCKER_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE BLOCKED_URL_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE AVOID_IMAGE_FILTER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DISABLE_STYLE_FILTER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE BLOCK_DOWNLOADS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE BLOCK_AUDIO_DOWNLOADS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE BLOCK_VIDEO_DOWNLOADS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ALWAYS_BLOCK_PORT SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DISABLE_APP_MESSAGE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DISABLE_URL_MESSAGE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE EXE_NAME VARCHAR(100);  "
            + Environment.NewLine +
            " DECLARE VARIABLE EXE_DESC VARCHAR(150);  "
            + Environment.NewLine +
            " DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;  "
            + Environment.NewLine +
            " DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_GROUP_SETTINGS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SCHEDULE_TYPE INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE TIMER_TYPE INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ON_INTERNET SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE RUN_STARTUP SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SET_INTERNET_ON SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CLIENT_PASSWORD VARCHAR(20);  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DEVICE_LOCK INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_SHT_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_SHT_TIME INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_DISPLAY_URL VARCHAR(200);  "
            + Environment.NewLine +
            " DECLARE VARIABLE CUSTOM_SCHEDULE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_SCHEDULER_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_SCHEDULER_ID2 INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE EXECOUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE BYEPASS_EXE_NAME VARCHAR(100);  "
            + Environment.NewLine +
            " DECLARE VARIABLE BYEPASS_EXE_DESC VARCHAR(150);  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE FILTER_STATUS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE QUOTA INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE QUOTA_MESSAGE VARCHAR(100);  "
            + Environment.NewLine +
            " DECLARE VARIABLE QUOTA_SESSION INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE QUOTA_ON SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE TEMP_QUOTA INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE USER_NOTIFICATION SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE TEMP_QUOTA_DATE DATE;  "
            + Environment.NewLine +
            " DECLARE VARIABLE NOTIFY_TIME INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_CATEGORY_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_CATEGORY_FILTER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " RET_VAL = 0;  "
            + Environment.NewLine +
            " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " IF (TEMP_GROUP_ID IS NOT NULL) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/  "
            + Environment.NewLine +
            " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/  "
            + Environment.NewLine +
            " IF (SETTING = 1) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "      /* COPY INTERNET SETTINGS */  "
            + Environment.NewLine +
            "      /* FIRST SCHEDULER  */  "
            + Environment.NewLine +
            "      DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=1;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE  FROM GROUP_SCHEDULER_TABLE  "
            + Environment.NewLine +
            "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=1 INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME, CUSTOM_SCHEDULE,GROUP_TYPE)  "
            + Environment.NewLine +
            "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME, :CUSTOM_SCHEDULE,:GROUP_TYPE);  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "         IF (CUSTOM_SCHEDULE = 1 OR CUSTOM_SCHEDULE = 2 ) THEN  "
            + Environment.NewLine +
            "         BEGIN  "
            + Environment.NewLine +
            "              /* COPY CUSTOM ALLOWED LIST SETTINGS*/  "
            + Environment.NewLine +
            "              SELECT MAX(GROUP_SCHEDULER_ID) FROM GROUP_SCHEDULER_TABLE INTO :GROUP_SCHEDULER_ID2;  "
            + Environment.NewLine +
            "              FOR SELECT URL_ID FROM CUSTOM_ALLOWEDLIST_TABLE WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID INTO :URL_ID  "
            + Environment.NewLine +
            "              DO BEGIN  "
            + Environment.NewLine +
            "                 INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID, URL_ID) VALUES(:GROUP_SCHEDULER_ID2, :URL_ID);  "
            + Environment.NewLine +
            "              END  "
            + Environment.NewLine +
            "              URL_ID = NULL;  "
            + Environment.NewLine +
            "         END  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      /* SECOND INTERNET SETTINGS */  "
            + Environment.NewLine +
            "      SELECT TIMER_STARTTIME, TIMER_PERIOD, PREV_SCHEDULE_TYPE, SCHEDULE_TYPE, TIMER_TYPE, INTERNET_ON,QUOTA,QUOTA_MESSAGE,QUOTA_SESSION,QUOTA_ON,TEMP_QUOTA,USER_NOTIFICATION,  "
            + Environment.NewLine +
            "      TEMP_QUOTA_DATE,NOTIFY_TIME FROM INTERNET_TABLE WHERE OBJECT_ID = :SOURCE AND OBJECT_TYPE=0  "
            + Environment.NewLine +
            "      INTO :TIMER_STARTTIME, :TIMER_PERIOD, :PREV_SCHEDULE_TYPE, :SCHEDULE_TYPE, :TIMER_TYPE, :ON_INTERNET,:QUOTA,:QUOTA_MESSAGE,:QUOTA_SESSION,:QUOTA_ON,:TEMP_QUOTA,:USER_NOTIFICATION,  "
            + Environment.NewLine +
            "      :TEMP_QUOTA_DATE,:NOTIFY_TIME;  "
            + Environment.NewLine +
            "      UPDATE INTERNET_TABLE SET TIMER_STARTTIME = :TIMER_STARTTIME, TIMER_PERIOD = :TIMER_PERIOD,  "
            + Environment.NewLine +
            "      PREV_SCHEDULE_TYPE = :PREV_SCHEDULE_TYPE, SCHEDULE_TYPE = :SCHEDULE_TYPE, TIMER_TYPE = :TIMER_TYPE, INTERNET_ON = :ON_INTERNET,QUOTA=:QUOTA,QUOTA_MESSAGE=:QUOTA_MESSAGE,QUOTA_SESSION=:QUOTA_SESSION,QUOTA_ON=:QUOTA_ON,TEMP_QUOTA=:TEMP_QUOTA,USER_NOTIFICATION=:USER_NOTIFICATION,  "
            + Environment.NewLine +
            "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE,NOTIFY_TIME=:NOTIFY_TIME  WHERE OBJECT_ID = :DESTINATION AND OBJECT_TYPE=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      SELECT ENABLE_GROUP_SETTINGS FROM GROUP_TABLE WHERE GROUP_ID=:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :ENABLE_GROUP_SETTINGS;  "
            + Environment.NewLine +
            "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=:ENABLE_GROUP_SETTINGS WHERE GROUP_ID=:DESTINATION AND GROUP_TYPE=:GROUP_TYPE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "       /*SET WARNING MESSAGES*/  "
            + Environment.NewLine +
            "        SELECT URL_FILTER_MESSAGE,ENABLE_URL_MESSAGE,REDIRECT_URL FROM  "
            + Environment.NewLine +
            "        GROUP_SETTINGS_TABLE WHERE GROUP_ID=:SOURCE INTO  "
            + Environment.NewLine +
            "        :URL_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "        :ENABLE_URL_MESSAGE,  "
            + Environment.NewLine +
            "        :REDIRECT_URL;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "        UPDATE GROUP_SETTINGS_TABLE  "
            + Environment.NewLine +
            "        SET  "
            + Environment.NewLine +
            "        URL_FILTER_MESSAGE = :URL_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "        ENABLE_URL_MESSAGE = :ENABLE_URL_MESSAGE,  "
            + Environment.NewLine +
            "        REDIRECT_URL = :REDIRECT_URL  "
            + Environment.NewLine +
            "        WHERE  "
            + Environment.NewLine +
            "        GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " IF (SETTING = 2) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "      /* COPY URL FILTER */  "
            + Environment.NewLine +
            "      DELETE  FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "      DELETE  FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      FOR SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_WHITELIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      FOR SELECT URL_ID FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID = :SOURCE INTO :URL_ID  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_BLACKLIST_TABLE(GROUP_ID, URL_ID)VALUES(:DESTINATION, :URL_ID);  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            "      /* ENABLE BIT  URL*/  "
            + Environment.NewLine +
            "      SELECT ENABLE_URL_FILTER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  "
            + Environment.NewLine +
            "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_URL_FILTER = :ENABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " IF (SETTING = 3) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "      /* COPY APP BLOCKER */  "
            + Environment.NewLine +
            "      DELETE  FROM GROUP_EXE_TABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "      FOR SELECT EXE_ID FROM GROUP_EXE_TABLE WHERE GROUP_ID = :SOURCE INTO :EXE_ID  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_EXE_TABLE(GROUP_ID, EXE_ID)VALUES(:DESTINATION, :EXE_ID);  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "       /* ENABLE BIT APP  */  "
            + Environment.NewLine +
            "      SELECT ENABLE_APP_BLOCKER FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  "
            + Environment.NewLine +
            "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_BLOCKER = :ENABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      /* APP BLOCKER SCHEDULER */  "
            + Environment.NewLine +
            "       DELETE FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION AND SCH_TYPE=2;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "      FOR SELECT DAILY_WEEKLY_MONTHLY, WEEKDAYS, MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME  FROM GROUP_SCHEDULER_TABLE  "
            + Environment.NewLine +
            "      WHERE GROUP_ID = :SOURCE AND SCH_TYPE=2 INTO :DAILY_WEEKLY_MONTHLY, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_SCHEDULER_TABLE(DAILY_WEEKLY_MONTHLY, GROUP_ID, WEEKDAYS,  MONTHS, SCH_TYPE, INTERNET_STATE, START_TIME, STOP_TIME,GROUP_TYPE)  "
            + Environment.NewLine +
            "         VALUES(:DAILY_WEEKLY_MONTHLY, :DESTINATION, :WEEKDAYS, :MONTHS, :SCH_TYPE, :INTERNET_STATE, :START_TIME, :STOP_TIME,:GROUP_TYPE);  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "        /* ENABLE BIT APP SCH */  "
            + Environment.NewLine +
            "     SELECT ENABLE_APP_SCH FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE INTO :ENABLE;  "
            + Environment.NewLine +
            "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_APP_SCH = :ENABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " IF (SETTING=4) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /* PORTS SETTINGS */  "
            + Environment.NewLine +
            "      DELETE FROM GROUP_PORT_TABLE WHERE GROUP_ID = :DESTINATION;  "
            + Environment.NewLine +
            "      FOR SELECT PORT_NUMBER, FILTER_TYPE, PORT_TYPE  FROM GROUP_PORT_TABLE WHERE GROUP_ID = :SOURCE INTO :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE  "
            + Environment.NewLine +
            "      DO  "
            + Environment.NewLine +
            "      BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_PORT_TABLE(GROUP_ID, PORT_NUMBER, FILTER_TYPE, PORT_TYPE)VALUES(:DESTINATION, :PORT_NUMBER, :FILTER_TYPE, :PORT_TYPE);  "
            + Environment.NewLine +
            "      END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " IF (SETTING=6) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /*DOWNLOAD FILTER SETTINGS */  "
            + Environment.NewLine +
            "  FOR SELECT CATEGORY_ID,FILTER_STATUS FROM GROUP_CATEGORY_TABLE  "
            + Environment.NewLine +
            " WHERE GROUP_ID=:SOURCE INTO :CATEGORY_ID,:FILTER_STATUS  "
            + Environment.NewLine +
            " DO  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "       SELECT COUNT(CATEGORY_ID) FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION INTO :CATEGORY_COUNT;  "
            + Environment.NewLine +
            "        IF (CATEGORY_COUNT=0) THEN  "
            + Environment.NewLine +
            "        /*INSERT THE DETAILS*/  "
            + Environment.NewLine +
            "        BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_CATEGORY_TABLE (CATEGORY_ID,GROUP_ID,FILTER_STATUS)  "
            + Environment.NewLine +
            "         VALUES  "
            + Environment.NewLine +
            "         (:CATEGORY_ID,:DESTINATION,:FILTER_STATUS);  "
            + Environment.NewLine +
            "        END  "
            + Environment.NewLine +
            "        ELSE  "
            + Environment.NewLine +
            "        /*UPDATE THE DETAILS*/  "
            + Environment.NewLine +
            "        BEGIN  "
            + Environment.NewLine +
            "         UPDATE GROUP_CATEGORY_TABLE  SET FILTER_STATUS=:FILTER_STATUS WHERE CATEGORY_ID=:CATEGORY_ID AND GROUP_ID=:DESTINATION;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "        END  "
            + Environment.NewLine +
            "        END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " IF (SETTING=7) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   /*SET BYEPASS APPLICATION SETTINGS*/  "
            + Environment.NewLine +
            "        DELETE FROM GROUP_BYPASS_EXE_TABLE  "
            + Environment.NewLine +
            "        WHERE  "
            + Environment.NewLine +
            "        (GROUP_ID = :DESTINATION);  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "        FOR SELECT  EXE_NAME,EXE_DESC FROM GROUP_BYPASS_EXE_TABLE WHERE  "
            + Environment.NewLine +
            "        GROUP_ID=:SOURCE INTO :BYEPASS_EXE_NAME,:BYEPASS_EXE_DESC  "
            + Environment.NewLine +
            "        DO  "
            + Environment.NewLine +
            "        BEGIN  "
            + Environment.NewLine +
            "         SELECT COUNT(EXE_BYP_ID) FROM GROUP_BYPASS_EXE_TABLE  "
            + Environment.NewLine +
            "         WHERE GROUP_ID = :DESTINATION AND EXE_NAME = :BYEPASS_EXE_NAME  "
            + Environment.NewLine +
            "         INTO :EXECOUNT;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "       IF (EXECOUNT=0) THEN  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "         INSERT INTO GROUP_BYPASS_EXE_TABLE (  "
            + Environment.NewLine +
            "         EXE_NAME,  "
            + Environment.NewLine +
            "         EXE_DESC,  "
            + Environment.NewLine +
            "         GROUP_ID )  "
            + Environment.NewLine +
            "         VALUES (  "
            + Environment.NewLine +
            "         :BYEPASS_EXE_NAME,  "
            + Environment.NewLine +
            "         :BYEPASS_EXE_DESC,  "
            + Environment.NewLine +
            "         :DESTINATION);  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " IF (SETTING=8) THEN  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   /*SET CATEGORY FILTER SETTINGS*/  "
            + Environment.NewLine +
            "        DELETE FROM GROUP_URL_CATEGORY_TABLE_BC  "
            + Environment.NewLine +
            "        WHERE  "
            + Environment.NewLine +
            "        (GROUP_ID = :DESTINATION);  "
            + Environment.NewLine +
            "          "
            + Environment.NewLine +
            "        SELECT  CATEGORY_ENABLE,CATEGORY_FILTER_MESSAGE,CF_MESSAGE_TYPE,CF_REDIRECT_URL  "
            + Environment.NewLine +
            "        FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :SOURCE  "
            + Environment.NewLine +
            "        INTO  "
            + Environment.NewLine +
            "        :ENABLE_CATEGORY_FILTER,:CATEGORY_FILTER_MESSAGE,:CF_MESSAGE_TYPE,:CF_REDIRECT_URL;  "
            + Environment.NewLine +
            "         "
            + Environment.NewLine +
            "        UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_ENABLE=:ENABLE_CATEGORY_FILTER,  "
            + Environment.NewLine +
            "        CATEGORY_FILTER_MESSAGE = :CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "        CF_MESSAGE_TYPE = :CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "        CF_REDIRECT_URL = :CF_REDIRECT_URL  "
            + Environment.NewLine +
            "        WHERE GROUP_ID=:DESTINATION;  "
            + Environment.NewLine +
            "              "
            + Environment.NewLine +
            "          "
            + Environment.NewLine +
            "         "
            + Environment.NewLine +
            "        FOR SELECT CATEGORY_ID FROM GROUP_URL_CATEGORY_TABLE_BC WHERE  "
            + Environment.NewLine +
            "        GROUP_ID=:SOURCE INTO :GROUP_CATEGORY_ID  "
            + Environment.NewLine +
            "           DO  "
            + Environment.NewLine +
            "           BEGIN  "
            + Environment.NewLine +
            "             INSERT INTO GROUP_URL_CATEGORY_TABLE_BC (CATEGORY_ID,GROUP_ID)  "
            + Environment.NewLine +
            "             VALUES  "
            + Environment.NewLine +
            "            (:GROUP_CATEGORY_ID,:DESTINATION);  "
            + Environment.NewLine +
            "           END  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " RET_VAL = 1;  "
            + Environment.NewLine +
            " suspend;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Filters a group's allowed list down to the URLs of one URL category, sorted by URL.
        /// </summary>
        public string GROUP_GET_WHITELIST_BC()
        {
            // ALTER PROCEDURE over an existing procedure. CATEGORY_ID here is compared with
            // URL_TABLE.URL_CATEGORY_ID, not with CATEGORY_TABLE or the group category links. URLs
            // added by GROUP_URL_PUT_WHITE_BLACK_BC are stored with URL_CATEGORY_ID 1, so they
            // appear only when 1 is passed. A URL that was already in URL_TABLE keeps its own
            // URL_CATEGORY_ID.
            return (" ALTER PROCEDURE GROUP_GET_WHITELIST_BC(  "
            + Environment.NewLine +
            "   GROUP_ID INTEGER,  "
            + Environment.NewLine +
            "   CATEGORY_ID INTEGER)  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   URL_ID INTEGER,  "
            + Environment.NewLine +
            "   URL VARCHAR(255))  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /* GET THE ALLOWED URL LIST OF A GROUP */  "
            + Environment.NewLine +
            "       FOR SELECT URL_ID,URL FROM URL_TABLE WHERE URL_CATEGORY_ID = :CATEGORY_ID AND URL_ID IN (SELECT URL_ID FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID=:GROUP_ID ) ORDER BY URL  "
            + Environment.NewLine +
            "       INTO :URL_ID,  "
            + Environment.NewLine +
            "            :URL  "
            + Environment.NewLine +
            "            DO  "
            + Environment.NewLine +
            "       BEGIN  "
            + Environment.NewLine +
            "         SUSPEND;  "
            + Environment.NewLine +
            "       END  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Reads only the settings row with SETTINGS_ID = 1 and now also returns TRANSFER_ENCODING
        /// and LOGON_SETTING.
        /// </summary>
        public string EMAIL_GET_SETTINGS_BR()
        {
            // A singleton SELECT followed by one SUSPEND, so exactly one row is returned; with no
            // SETTINGS_ID 1 row every field is NULL. TRANSFER_ENCODING and LOGON_SETTING are the
            // last two outputs, after SMTP_AUTH, so positional readers find them at the end.
            // EMAIL_BODY is returned here, although EMAIL_SET_SETTINGS_BR does not write it.
            return (" ALTER PROCEDURE EMAIL_GET_SETTINGS_BR  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   DISPLAY_NAME VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_ADDRESS VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   SMTP_SERVER VARCHAR(100),  "
            + Environment.NewLine +
            "   PORT INTEGER,  "
            + Environment.NewLine +
            "   AUTHENTICATE SMALLINT,  "
            + Environment.NewLine +
            "   AUTH_USERNAME VARCHAR(50),  "
            + Environment.NewLine +
            "   AUTH_PWD VARCHAR(20),  "
            + Environment.NewLine +
            "   EMAIL_BODY VARCHAR(500),  "
            + Environment.NewLine +
            "   SMTP_AUTH SMALLINT,  "
            + Environment.NewLine +
            "   TRANSFER_ENCODING SMALLINT,  "
            + Environment.NewLine +
            "   LOGON_SETTING SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   /* Procedure body */  "
            + Environment.NewLine +
            "   SELECT DISPLAY_NAME, EMAIL_ADDRESS, EMAIL_PWD, SMTP_SERVER, PORT, AUTHENTICATE, AUTH_USERNAME,  "
            + Environment.NewLine +
            "   AUTH_PWD,EMAIL_BODY,SMTP_AUTH,TRANSFER_ENCODING,LOGON_SETTING FROM EMAIL_SETTINGS_TABLE WHERE SETTINGS_ID = 1 INTO :DISPLAY_NAME,  "
            + Environment.NewLine +
            "   :EMAIL_ADDRESS, :EMAIL_PWD, :SMTP_SERVER, :PORT, :AUTHENTICATE, :AUTH_USERNAME, :AUTH_PWD,  "
            + Environment.NewLine +
            "   :EMAIL_BODY,:SMTP_AUTH,:TRANSFER_ENCODING,:LOGON_SETTING;  "
            + Environment.NewLine +
            "   SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Same shape as EMAIL_GET_SETTINGS_BR, but reads EMAIL_SETTINGS_TABLE_AP, again only the
        /// row with SETTINGS_ID 1. With no such row, one row of NULLs comes back.
        /// </summary>
        public string EMAIL_GET_SETTINGS_AP()
        {
            // The SMTP_SERVER, AUTH_USERNAME and AUTH_PWD outputs are 255, 100 and 100 characters
            // wide, matching the parameters of EMAIL_SET_SETTINGS_AP. TRANSFER_ENCODING and
            // LOGON_SETTING are the last two outputs.
            return (" ALTER PROCEDURE EMAIL_GET_SETTINGS_AP  "
            + Environment.NewLine +
            " RETURNS(  "
            + Environment.NewLine +
            "   DISPLAY_NAME VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_ADDRESS VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   SMTP_SERVER VARCHAR(255),  "
            + Environment.NewLine +
            "   PORT INTEGER,  "
            + Environment.NewLine +
            "   AUTHENTICATE SMALLINT,  "
            + Environment.NewLine +
            "   AUTH_USERNAME VARCHAR(100),  "
            + Environment.NewLine +
            "   AUTH_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_BODY VARCHAR(500),  "
            + Environment.NewLine +
            "   SMTP_AUTH SMALLINT,  "
            + Environment.NewLine +
            "   TRANSFER_ENCODING SMALLINT,  "
            + Environment.NewLine +
            "   LOGON_SETTING SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   /* Procedure body */  "
            + Environment.NewLine +
            "    SELECT DISPLAY_NAME, EMAIL_ADDRESS, EMAIL_PWD, SMTP_SERVER, PORT, AUTHENTICATE, AUTH_USERNAME,  "
            + Environment.NewLine +
            "    AUTH_PWD,EMAIL_BODY,SMTP_AUTH,TRANSFER_ENCODING,LOGON_SETTING FROM EMAIL_SETTINGS_TABLE_AP WHERE SETTINGS_ID = 1 INTO :DISPLAY_NAME,  "
            + Environment.NewLine +
            "   :EMAIL_ADDRESS, :EMAIL_PWD, :SMTP_SERVER, :PORT, :AUTHENTICATE, :AUTH_USERNAME, :AUTH_PWD,  "
            + Environment.NewLine +
            "   :EMAIL_BODY,:SMTP_AUTH,:TRANSFER_ENCODING,:LOGON_SETTING;  "
            + Environment.NewLine +
            "   SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Writes only the SETTINGS_ID = 1 row. TRANSFER_ENCODING and LOGON_SETTING must be passed
        /// on every call.
        /// </summary>
        public string EMAIL_SET_SETTINGS_BR()
        {
            // EMAIL_BODY is not a parameter, so this procedure leaves the stored body unchanged
            // while it rewrites every other field of row 1. With no SETTINGS_ID 1 row, the UPDATE
            // changes nothing and raises no error. Example: a call with AUTHENTICATE 1 and
            // LOGON_SETTING 0 stores both as given. Nothing here keeps the two in step; only the
            // one-time EMAIL_SETTINGS_UPGRADE derives one from the other.
            return (" ALTER PROCEDURE EMAIL_SET_SETTINGS_BR(  "
            + Environment.NewLine +
            "   DISPLAY_NAME VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_ADDRESS VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   SMTP_SERVER VARCHAR(255),  "
            + Environment.NewLine +
            "   PORT INTEGER,  "
            + Environment.NewLine +
            "   AUTHENTICATE SMALLINT,  "
            + Environment.NewLine +
            "   AUTH_USERNAME VARCHAR(100),  "
            + Environment.NewLine +
            "   AUTH_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   SMTP_AUTH SMALLINT,  "
            + Environment.NewLine +
            "   TRANSFER_ENCODING SMALLINT,  "
            + Environment.NewLine +
            "   LOGON_SETTING SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   /* Procedure body */  "
            + Environment.NewLine +
            "   UPDATE EMAIL_SETTINGS_TABLE SET DISPLAY_NAME = :DISPLAY_NAME,  "
            + Environment.NewLine +
            "   EMAIL_ADDRESS = :EMAIL_ADDRESS, EMAIL_PWD = :EMAIL_PWD,  "
            + Environment.NewLine +
            "   SMTP_SERVER = :SMTP_SERVER, PORT = :PORT, AUTHENTICATE = :AUTHENTICATE,  "
            + Environment.NewLine +
            "   AUTH_USERNAME = :AUTH_USERNAME,  AUTH_PWD = :AUTH_PWD,  "
            + Environment.NewLine +
            "   SMTP_AUTH=:SMTP_AUTH, TRANSFER_ENCODING=:TRANSFER_ENCODING, LOGON_SETTING=:LOGON_SETTING WHERE SETTINGS_ID = 1;  "
            + Environment.NewLine +
            "   SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Same update as EMAIL_SET_SETTINGS_BR, applied to row 1 of EMAIL_SETTINGS_TABLE_AP.
        /// </summary>
        public string EMAIL_SET_SETTINGS_AP()
        {
            // EMAIL_BODY is left unchanged here too. The parameter widths match the outputs of
            // EMAIL_GET_SETTINGS_AP, so values read there can be written back whole.
            return (" ALTER PROCEDURE EMAIL_SET_SETTINGS_AP(  "
            + Environment.NewLine +
            "   DISPLAY_NAME VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_ADDRESS VARCHAR(100),  "
            + Environment.NewLine +
            "   EMAIL_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   SMTP_SERVER VARCHAR(255),  "
            + Environment.NewLine +
            "   PORT INTEGER,  "
            + Environment.NewLine +
            "   AUTHENTICATE SMALLINT,  "
            + Environment.NewLine +
            "   AUTH_USERNAME VARCHAR(100),  "
            + Environment.NewLine +
            "   AUTH_PWD VARCHAR(100),  "
            + Environment.NewLine +
            "   SMTP_AUTH SMALLINT,  "
            + Environment.NewLine +
            "   TRANSFER_ENCODING SMALLINT,  "
            + Environment.NewLine +
            "   LOGON_SETTING SMALLINT)  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   /* Procedure body */  "
            + Environment.NewLine +
            "   UPDATE EMAIL_SETTINGS_TABLE_AP SET DISPLAY_NAME = :DISPLAY_NAME,  "
            + Environment.NewLine +
            "   EMAIL_ADDRESS = :EMAIL_ADDRESS, EMAIL_PWD = :EMAIL_PWD,  "
            + Environment.NewLine +
            "   SMTP_SERVER = :SMTP_SERVER, PORT = :PORT, AUTHENTICATE = :AUTHENTICATE,  "
            + Environment.NewLine +
            "   AUTH_USERNAME = :AUTH_USERNAME,  AUTH_PWD = :AUTH_PWD,  "
            + Environment.NewLine +
            "   SMTP_AUTH=:SMTP_AUTH,TRANSFER_ENCODING=:TRANSFER_ENCODING,LOGON_SETTING=:LOGON_SETTING WHERE SETTINGS_ID = 1;  "
            + Environment.NewLine +
            "   SUSPEND;  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// When a registration row is deleted, this trigger resets the data owned by the removed
        /// solution (OLD.SOLUTION 0 to 3). For solution 1, the new category filtering state is
        /// reset too. All group category links and the subscription row are deleted.
        /// CATEGORY_ENABLE goes back to 1 and the category message goes back to its default text
        /// with type 0. Other solution values change nothing.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            // CREATE TRIGGER, so no trigger with this name may exist when it runs. AFTER DELETE
            // fires once for each deleted registration row. POSITION 1 places it after any
            // POSITION 0 trigger for the same event. The solution 2 and solution 0 branches write
            // TRANSFER_ENCODING and LOGON_SETTING in both e-mail tables, so those four columns
            // must exist before this trigger is created. Port rows for 80 and 443, and download
            // categories 1 to 5, are kept; every other row in those tables is deleted.
            return (" CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  "
            + Environment.NewLine +
            " ACTIVE AFTER DELETE  "
            + Environment.NewLine +
            " POSITION 1  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " IF (OLD.SOLUTION=1) THEN  "
            + Environment.NewLine +
            " /*BC*/  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /*Remove Internet settings*/  "
            + Environment.NewLine +
            " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  "
            + Environment.NewLine +
            " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  "
            + Environment.NewLine +
            " INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;  "
            + Environment.NewLine +
            " /*Remove URL Filter settings*/  "
            + Environment.NewLine +
            " DELETE FROM URL_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Download filter setings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  "
            + Environment.NewLine +
            " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  "
            + Environment.NewLine +
            " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Bypass Application setings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_BYPASS_EXE_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove App Blocker setings*/  "
            + Environment.NewLine +
            " DELETE FROM EXE_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove AppBlocker Scheduler settings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_SCHEDULER_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Block Port Settings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /* set The app_mode*/  "
            + Environment.NewLine +
            " UPDATE SETTINGS_TABLE SET APP_MOD=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /* Remove group category filter settings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_URL_CATEGORY_TABLE_BC;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Update Category_Enable on Group_Settings_table*/  "
            + Environment.NewLine +
            " UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/  "
            + Environment.NewLine +
            " UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /* Remove the Content Filter subscription details*/  "
            + Environment.NewLine +
            " DELETE FROM CATEGORY_LIC_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " ELSE IF (OLD.SOLUTION=2) THEN  "
            + Environment.NewLine +
            " /*BR*/  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /*Remove profile settings*/  "
            + Environment.NewLine +
            " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Upload Scheduler settings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove URL tracking Scheduler settings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Excluded URL List settings*/  "
            + Environment.NewLine +
            " DELETE FROM EXCLUDE_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Email setttings*/  "
            + Environment.NewLine +
            " UPDATE EMAIL_SETTINGS_TABLE SET  "
            + Environment.NewLine +
            " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  "
            + Environment.NewLine +
            " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  "
            + Environment.NewLine +
            " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  "
            + Environment.NewLine +
            " SETTINGS_ID=1;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove Bandwidth details*/  "
            + Environment.NewLine +
            " DELETE FROM BW_LOG_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove URL details*/  "
            + Environment.NewLine +
            " DELETE FROM URL_LOG_TABLE;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Update advanced report options*/  "
            + Environment.NewLine +
            " UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " ELSE IF (OLD.SOLUTION=3) THEN  "
            + Environment.NewLine +
            " /*PM*/  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            " /*Remove Power Scheduler settings*/  "
            + Environment.NewLine +
            " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  "
            + Environment.NewLine +
            " /*Remove Shutdown Options*/  "
            + Environment.NewLine +
            " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  "
            + Environment.NewLine +
            " /*Remove Advanced Power Policies*/  "
            + Environment.NewLine +
            " UPDATE POWER_POLICY_TABLE SET  "
            + Environment.NewLine +
            " MONITOR_PLUGGED=0,  "
            + Environment.NewLine +
            " MONITOR_BATTERY=0,  "
            + Environment.NewLine +
            " HARDDISK_PLUGGED=0,  "
            + Environment.NewLine +
            " HARDDISK_BATTERY=0,  "
            + Environment.NewLine +
            " STANDBY_PLUGGED=0,  "
            + Environment.NewLine +
            " STANDBY_BATTERY=0,  "
            + Environment.NewLine +
            " HIBERNATE_PLUGGED=0,  "
            + Environment.NewLine +
            " HIBERNATE_BATTERY=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " DELETE FROM POWER_EXE_TABLE;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " ELSE IF (OLD.SOLUTION=0) THEN  "
            + Environment.NewLine +
            " /*AP*/  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0;  "
            + Environment.NewLine +
            "  DELETE FROM DEVICE_LOG_TABLE;  "
            + Environment.NewLine +
            "  DELETE FROM DEVICE_BLOCK_TABLE;  "
            + Environment.NewLine +
            "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  "
            + Environment.NewLine +
            "  DELETE FROM DEVICELIST_TABLE;  "
            + Environment.NewLine +
            "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  "
            + Environment.NewLine +
            "  UPDATE BLOCK_TABLE SET  "
            + Environment.NewLine +
            "   UNKNOWNDEVICE=0,  "
            + Environment.NewLine +
            "   USB=0,  "
            + Environment.NewLine +
            "   CD=0,  "
            + Environment.NewLine +
            "   FLOPPY=0,  "
            + Environment.NewLine +
            "   TAPE=0,  "
            + Environment.NewLine +
            "   EXT_HARD_DRIVES=0,  "
            + Environment.NewLine +
            "   FIXEDDISK=0,  "
            + Environment.NewLine +
            "   FIREWIRE=0,  "
            + Environment.NewLine +
            "   SD=0,  "
            + Environment.NewLine +
            "   MMC=0,  "
            + Environment.NewLine +
            "   BLUETOOTH=0,  "
            + Environment.NewLine +
            "   INFRARED=0,  "
            + Environment.NewLine +
            "   WIFI=0,  "
            + Environment.NewLine +
            "   SERIAL=0,  "
            + Environment.NewLine +
            "   PARALLEL=0,  "
            + Environment.NewLine +
            "   IMAGING=0,  "
            + Environment.NewLine +
            "   PORTABLE=0,  "
            + Environment.NewLine +
            "   PRINTER=0,  "
            + Environment.NewLine +
            "   COM_PORT=0,  "
            + Environment.NewLine +
            "   SOUND=0;  "
            + Environment.NewLine +
            "     "
            + Environment.NewLine +
            " /*Remove AccessPatrol profile settings*/  "
            + Environment.NewLine +
            " DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove AccessPatrol Email setttings*/  "
            + Environment.NewLine +
            " UPDATE EMAIL_SETTINGS_TABLE_AP SET  "
            + Environment.NewLine +
            " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  "
            + Environment.NewLine +
            " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  "
            + Environment.NewLine +
            " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  "
            + Environment.NewLine +
            " SETTINGS_ID=1;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " /*Remove USB File details*/  "
            + Environment.NewLine +
            " DELETE FROM USB_FILE_TABLE;  "
            + Environment.NewLine +
            " END  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// A new group copies its parent's settings row (NEW.PARENT_ID), now including the category
        /// filter fields. ENABLE_ALLOWED_LIST is always inserted as 1, whatever the parent holds.
        /// If the parent has no settings row, every copied value is NULL. Because these NULLs are
        /// inserted explicitly, column defaults such as CATEGORY_ENABLE DEFAULT 1 do not apply.
        /// </summary>
        public string GROUP_PUT_SETTINGS()
        {
            // CREATE TRIGGER, so no trigger with this name may exist yet. It fires after each
            // group insert, once NEW.GROUP_ID holds its final value. The column list and the
            // VALUES list must stay in the same order, with the four category fields last in both.
            // Example: a parent with CATEGORY_ENABLE 0 and CF_MESSAGE_TYPE 1 gives the new group 0
            // and 1. Rows in GROUP_URL_CATEGORY_TABLE_BC are not copied, so a new group starts
            // with no category links.
            return (" CREATE TRIGGER GROUP_PUT_SETTINGS FOR GROUP_TABLE  "
            + Environment.NewLine +
            " ACTIVE AFTER INSERT  "
            + Environment.NewLine +
            " POSITION 0  "
            + Environment.NewLine +
            " AS  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE OFFLINE_APP_BLOCKER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE OFFLINE_URL_FILTER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE OFFLINE_INTERNET SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE GROUP_ID INTEGER;  "
            + Environment.NewLine +
            " DECLARE VARIABLE RUN_STARTUP SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE INTERNET_NO_SERVER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE APPBLOCKER_NO_SERVER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE DEVICEBLOCK_NO_SERVER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CLIENT_PWD VARCHAR(25);  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_URL_FILTER SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_APP_SCH SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_APP_MESSAGE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_PORT_BLOCKS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_FILE_DOWNLOADS SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE APP_BLOCKER_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE FILTER_IMAGES SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE FILTER_STYLES SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE FIRST_FAILURE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SECOND_FAILURE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE SUBSEQUENT_FAILURE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_DEVICE_REPORT SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_ENABLE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);  "
            + Environment.NewLine +
            " DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;  "
            + Environment.NewLine +
            " DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);  "
            + Environment.NewLine +
            " BEGIN  "
            + Environment.NewLine +
            "   SELECT RUN_STARTUP ,  "
            + Environment.NewLine +
            "   SHOW_SYSTEM_TRAY,  "
            + Environment.NewLine +
            "   INTERNET_NO_SERVER ,  "
            + Environment.NewLine +
            "   APPBLOCKER_NO_SERVER ,  "
            + Environment.NewLine +
            "   DEVICEBLOCK_NO_SERVER ,  "
            + Environment.NewLine +
            "   PROTECT_CLIENT,  "
            + Environment.NewLine +
            "   CLIENT_PWD ,  "
            + Environment.NewLine +
            "   ENABLE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   ENABLE_URL_FILTER ,  "
            + Environment.NewLine +
            "   ENABLE_APP_SCH ,  "
            + Environment.NewLine +
            "   ENABLE_APP_MESSAGE,  "
            + Environment.NewLine +
            "   ENABLE_URL_MESSAGE ,  "
            + Environment.NewLine +
            "   ENABLE_PORT_BLOCKS ,  "
            + Environment.NewLine +
            "   ENABLE_FILE_DOWNLOADS ,  "
            + Environment.NewLine +
            "   APP_BLOCKER_MESSAGE,  "
            + Environment.NewLine +
            "   URL_FILTER_MESSAGE ,  "
            + Environment.NewLine +
            "   REDIRECT_URL ,  "
            + Environment.NewLine +
            "   FILTER_IMAGES,  "
            + Environment.NewLine +
            "   FILTER_STYLES,  "
            + Environment.NewLine +
            "   OFFLINE_INTERNET,  "
            + Environment.NewLine +
            "   OFFLINE_URL_FILTER,  "
            + Environment.NewLine +
            "   OFFLINE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   ENABLE_ALLOWED_LIST,  "
            + Environment.NewLine +
            "   ENABLE_DEVICE_SCH,  "
            + Environment.NewLine +
            "   FIRST_FAILURE,  "
            + Environment.NewLine +
            "   SECOND_FAILURE,  "
            + Environment.NewLine +
            "   SUBSEQUENT_FAILURE,  "
            + Environment.NewLine +
            "   ENABLE_DEVICE_REPORT,  "
            + Environment.NewLine +
            "   CATEGORY_ENABLE,  "
            + Environment.NewLine +
            "   CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "   CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "   CF_REDIRECT_URL  "
            + Environment.NewLine +
            "   FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=NEW.PARENT_ID INTO  "
            + Environment.NewLine +
            "   :RUN_STARTUP ,  "
            + Environment.NewLine +
            "   :SHOW_SYSTEM_TRAY,  "
            + Environment.NewLine +
            "   :INTERNET_NO_SERVER ,  "
            + Environment.NewLine +
            "   :APPBLOCKER_NO_SERVER ,  "
            + Environment.NewLine +
            "   :DEVICEBLOCK_NO_SERVER ,  "
            + Environment.NewLine +
            "   :PROTECT_CLIENT,  "
            + Environment.NewLine +
            "   :CLIENT_PWD ,  "
            + Environment.NewLine +
            "   :ENABLE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   :ENABLE_URL_FILTER ,  "
            + Environment.NewLine +
            "   :ENABLE_APP_SCH ,  "
            + Environment.NewLine +
            "   :ENABLE_APP_MESSAGE,  "
            + Environment.NewLine +
            "   :ENABLE_URL_MESSAGE ,  "
            + Environment.NewLine +
            "   :ENABLE_PORT_BLOCKS ,  "
            + Environment.NewLine +
            "   :ENABLE_FILE_DOWNLOADS ,  "
            + Environment.NewLine +
            "   :APP_BLOCKER_MESSAGE,  "
            + Environment.NewLine +
            "   :URL_FILTER_MESSAGE ,  "
            + Environment.NewLine +
            "   :REDIRECT_URL ,  "
            + Environment.NewLine +
            "   :FILTER_IMAGES,  "
            + Environment.NewLine +
            "   :FILTER_STYLES,  "
            + Environment.NewLine +
            "   :OFFLINE_INTERNET,  "
            + Environment.NewLine +
            "   :OFFLINE_URL_FILTER,  "
            + Environment.NewLine +
            "   :OFFLINE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   :ENABLE_ALLOWED_LIST,  "
            + Environment.NewLine +
            "   :ENABLE_DEVICE_SCH,  "
            + Environment.NewLine +
            "   :FIRST_FAILURE,  "
            + Environment.NewLine +
            "   :SECOND_FAILURE,  "
            + Environment.NewLine +
            "   :SUBSEQUENT_FAILURE,  "
            + Environment.NewLine +
            "   :ENABLE_DEVICE_REPORT,  "
            + Environment.NewLine +
            "   :CATEGORY_ENABLE,  "
            + Environment.NewLine +
            "   :CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "   :CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "   :CF_REDIRECT_URL;  "
            + Environment.NewLine +
            "   "
            + Environment.NewLine +
            "   INSERT INTO GROUP_SETTINGS_TABLE  "
            + Environment.NewLine +
            "   (  "
            + Environment.NewLine +
            "   GROUP_ID ,  "
            + Environment.NewLine +
            "   RUN_STARTUP ,  "
            + Environment.NewLine +
            "   SHOW_SYSTEM_TRAY,  "
            + Environment.NewLine +
            "   INTERNET_NO_SERVER ,  "
            + Environment.NewLine +
            "   APPBLOCKER_NO_SERVER ,  "
            + Environment.NewLine +
            "   DEVICEBLOCK_NO_SERVER ,  "
            + Environment.NewLine +
            "   PROTECT_CLIENT,  "
            + Environment.NewLine +
            "   CLIENT_PWD ,  "
            + Environment.NewLine +
            "   ENABLE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   ENABLE_URL_FILTER ,  "
            + Environment.NewLine +
            "   ENABLE_APP_SCH ,  "
            + Environment.NewLine +
            "   ENABLE_APP_MESSAGE,  "
            + Environment.NewLine +
            "   ENABLE_URL_MESSAGE ,  "
            + Environment.NewLine +
            "   ENABLE_PORT_BLOCKS ,  "
            + Environment.NewLine +
            "   ENABLE_FILE_DOWNLOADS ,  "
            + Environment.NewLine +
            "   APP_BLOCKER_MESSAGE,  "
            + Environment.NewLine +
            "   URL_FILTER_MESSAGE ,  "
            + Environment.NewLine +
            "   REDIRECT_URL ,  "
            + Environment.NewLine +
            "   FILTER_IMAGES,  "
            + Environment.NewLine +
            "   FILTER_STYLES,  "
            + Environment.NewLine +
            "   OFFLINE_INTERNET,  "
            + Environment.NewLine +
            "   OFFLINE_URL_FILTER,  "
            + Environment.NewLine +
            "   OFFLINE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   ENABLE_ALLOWED_LIST,  "
            + Environment.NewLine +
            "   ENABLE_DEVICE_SCH,  "
            + Environment.NewLine +
            "   FIRST_FAILURE,  "
            + Environment.NewLine +
            "   SECOND_FAILURE,  "
            + Environment.NewLine +
            "   SUBSEQUENT_FAILURE,  "
            + Environment.NewLine +
            "   ENABLE_DEVICE_REPORT,  "
            + Environment.NewLine +
            "   CATEGORY_ENABLE,  "
            + Environment.NewLine +
            "   CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "   CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "   CF_REDIRECT_URL  "
            + Environment.NewLine +
            "   )  "
            + Environment.NewLine +
            "   VALUES  "
            + Environment.NewLine +
            "   (  "
            + Environment.NewLine +
            "    NEW.GROUP_ID ,  "
            + Environment.NewLine +
            "   :RUN_STARTUP ,  "
            + Environment.NewLine +
            "   :SHOW_SYSTEM_TRAY,  "
            + Environment.NewLine +
            "   :INTERNET_NO_SERVER ,  "
            + Environment.NewLine +
            "   :APPBLOCKER_NO_SERVER ,  "
            + Environment.NewLine +
            "   :DEVICEBLOCK_NO_SERVER ,  "
            + Environment.NewLine +
            "   :PROTECT_CLIENT,  "
            + Environment.NewLine +
            "   :CLIENT_PWD ,  "
            + Environment.NewLine +
            "   :ENABLE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   :ENABLE_URL_FILTER ,  "
            + Environment.NewLine +
            "   :ENABLE_APP_SCH ,  "
            + Environment.NewLine +
            "   :ENABLE_APP_MESSAGE,  "
            + Environment.NewLine +
            "   :ENABLE_URL_MESSAGE ,  "
            + Environment.NewLine +
            "   :ENABLE_PORT_BLOCKS ,  "
            + Environment.NewLine +
            "   :ENABLE_FILE_DOWNLOADS ,  "
            + Environment.NewLine +
            "   :APP_BLOCKER_MESSAGE,  "
            + Environment.NewLine +
            "   :URL_FILTER_MESSAGE ,  "
            + Environment.NewLine +
            "   :REDIRECT_URL ,  "
            + Environment.NewLine +
            "   :FILTER_IMAGES,  "
            + Environment.NewLine +
            "   :FILTER_STYLES,  "
            + Environment.NewLine +
            "   :OFFLINE_INTERNET,  "
            + Environment.NewLine +
            "   :OFFLINE_URL_FILTER,  "
            + Environment.NewLine +
            "   :OFFLINE_APP_BLOCKER,  "
            + Environment.NewLine +
            "   1,  "
            + Environment.NewLine +
            "   :ENABLE_DEVICE_SCH,  "
            + Environment.NewLine +
            "   :FIRST_FAILURE,  "
            + Environment.NewLine +
            "   :SECOND_FAILURE,  "
            + Environment.NewLine +
            "   :SUBSEQUENT_FAILURE,  "
            + Environment.NewLine +
            "   :ENABLE_DEVICE_REPORT,  "
            + Environment.NewLine +
            "   :CATEGORY_ENABLE,  "
            + Environment.NewLine +
            "   :CATEGORY_FILTER_MESSAGE,  "
            + Environment.NewLine +
            "   :CF_MESSAGE_TYPE,  "
            + Environment.NewLine +
            "   :CF_REDIRECT_URL  "
            + Environment.NewLine +
             "   );  "
            + Environment.NewLine +
            " END");
        }
        /// <summary>
        /// Runs the EMAIL_SETTINGS_UPGRADE procedure. That procedure must already have been
        /// created, after both LOGON_SETTING columns were added. Failures are logged and not
        /// rethrown, so the rest of the upgrade carries on even if the migration did not happen.
        /// </summary>
        public void UPGRADE_EMAIL_SETTINGS()
        {
            // Both locals start as null, so the finally block can clear them whether or not
            // construction succeeds.
            cwDB objdatabase = null;
            // The obviTor instance is only passed to ExecuteStoredProcedure as its second
            // argument; this method never reads it afterwards.
            obviTor objtable = null;
            // If construction or the procedure call throws, control passes to the catch block
            // below, and the method returns normally after logging.
            try
            {
                // A new cwDB is created on every call; the class keeps no instance between calls.
                objdatabase = new cwDB();
                objtable = new obviTor();
                // The procedure is named by a string, so the name must match the one in
                // EMAIL_SETTINGS_UPGRADE's CREATE PROCEDURE exactly, or the call fails and is only
                // logged.
                objdatabase.ExecuteStoredProcedure("EMAIL_SETTINGS_UPGRADE", objtable);
            }
            catch (Exception error)
            {
                // Writes the HRESULT of the exception ahead of its message and stack trace.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(error) + ": " + error.Message + Environment.NewLine + error.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Setting the locals to null only drops this method's references; it does not
                // close or dispose either object.
                objdatabase = null;
                objtable = null;
            }
        }
    }
}
