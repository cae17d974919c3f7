/*
 * Builds, as strings, the SQL for one schema upgrade step. It covers a power-policy table with its
 * generator, before-insert trigger and cascading foreign key, and an ENABLE_POWER_POLICY flag on
 * GROUP_SHUTDOWN_DETAILS. It also covers procedures that read and write those values, triggers on
 * GROUP_TABLE and REGISTRATION_TABLE, and ALTER PROCEDURE texts that replace device-list, operator
 * and device-report procedures. The class keeps no state and executes nothing; each method joins
 * one statement's lines with Environment.NewLine and returns it. The statements depend on one
 * another, so the table, generator and new column must be created before the trigger, constraint
 * and procedures that name them.
 */
using System;
using System.Collections.Generic;


namespace CalnoRa
{
    /// <summary>
    /// Has no fields, so any instance returns the same texts as any other and the methods can be
    /// called in any order on the C# side. Each method named after a database object returns the
    /// text that creates or alters exactly that object. A caller can therefore run, log or retry
    /// each statement on its own.
    /// </summary>
    public class clsUpgrade_4_1_0_6
    {
        /// <summary>
        /// Returns the DDL for POWER_POLICY_TABLE. The generator trigger, the foreign key,
        /// POWER_POLICY_GET_TABLE, POWER_POLICY_SET_TABLE, POWER_POLICY_PUT_GROUP,
        /// POWER_POLICY_REMOVE_GROUP and CLEAR_SOLUTION_SETTINGS all read or write this table.
        /// Executing this text must therefore come before any of them, and executing it a second
        /// time fails because CREATE TABLE rejects an existing name.
        /// </summary>
        public string CREATE_TABLE_POWER_POLICY_TABLE()
        {
            // The eight setting columns come in plugged/battery pairs for monitor, hard disk,
            // standby and hibernate, and each defaults to 0, so a row inserted with only GROUP_ID
            // holds zeros. POWER_ID has no default; BI_POWER_POLICY_TABLE_POWER_ID fills it.
            // GROUP_ID is a plain nullable INTEGER until FK_POWER_POLICY_TABLE ties it to
            // GROUP_TABLE. These column names are repeated in the get/set procedures, in
            // POWER_POLICY_PUT_GROUP and in CLEAR_SOLUTION_SETTINGS, so renaming one means editing
            // all of those texts too.
            string strQery = " CREATE TABLE POWER_POLICY_TABLE (  " + Environment.NewLine +
                            "   POWER_ID INTEGER,  " + Environment.NewLine +
                            "   GROUP_ID INTEGER,  " + Environment.NewLine +
                            "   MONITOR_PLUGGED INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "   MONITOR_BATTERY INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "   HARDDISK_PLUGGED INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "   HARDDISK_BATTERY INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "   STANDBY_PLUGGED INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "   STANDBY_BATTERY INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "   HIBERNATE_PLUGGED INTEGER DEFAULT 0,  " + Environment.NewLine +
                            "  HIBERNATE_BATTERY INTEGER DEFAULT 0);";
            // Environment.NewLine only separates lines that SQL treats as whitespace, so the
            // statement means the same whichever line ending the platform uses; the closing
            // semicolon is part of the returned string.
            return strQery;
        }

        /// <summary>
        /// Returns the statement that adds the ENABLE_POWER_POLICY column to
        /// GROUP_SHUTDOWN_DETAILS. GROUP_SET_POWER_POLICY_PM writes that column,
        /// GROUP_GET_POWER_POLICY_PM reads it and CLEAR_SOLUTION_SETTINGS resets it to 0. The
        /// column therefore has to exist before those three objects are created, or their CREATE
        /// statements are rejected for naming an unknown column.
        /// </summary>
        public string ALTER_TABLE_GROUP_SHUTDOWN_DETAILS()
        {
            // The column is SMALLINT with DEFAULT 0, so group rows inserted later without a value
            // start with the flag at 0. ALTER TABLE ... ADD fails when the column is already
            // present, so running this text twice against one database raises an error here.
            string strQery = " ALTER TABLE GROUP_SHUTDOWN_DETAILS ADD ENABLE_POWER_POLICY SMALLINT DEFAULT 0;";
            return strQery;
        }

        /// <summary>
        /// Returns the statement that creates the generator POWER_POLICY_TAB_POWER_ID_GEN1.
        /// BI_POWER_POLICY_TABLE_POWER_ID refers to it by name through GEN_ID, so this text must be
        /// executed before that trigger's text.
        /// </summary>
        public string POWER_POLICY_TAB_POWER_ID_GEN1()
        {
            // A new generator starts at 0, and GEN_ID(name, 1) adds 1 and returns the result, so
            // the first automatic POWER_ID is 1, the next 2, and so on. Generator increments are
            // not undone by a rollback, so a failed insert still uses up a value and POWER_ID
            // values can have gaps. Nothing in these texts relies on the values being contiguous.
            string strQery = "CREATE GENERATOR POWER_POLICY_TAB_POWER_ID_GEN1;";
            return strQery;
        }

        /// <summary>
        /// Returns the before-insert trigger that gives POWER_POLICY_TABLE rows a POWER_ID. It
        /// needs both POWER_POLICY_TABLE and the POWER_POLICY_TAB_POWER_ID_GEN1 generator to exist
        /// first. POWER_POLICY_PUT_GROUP inserts rows without a POWER_ID, so those rows get their
        /// key only through this trigger.
        /// </summary>
        public string BI_POWER_POLICY_TABLE_POWER_ID()
        {
            // Only a NULL POWER_ID is replaced. An insert that supplies POWER_ID = 50 keeps 50,
            // while one that omits it gets the next generator value, for example 8 when the
            // generator stood at 7. POSITION 0 places it first among before-insert triggers on the
            // table.
            string strQery = " CREATE TRIGGER BI_POWER_POLICY_TABLE_POWER_ID FOR POWER_POLICY_TABLE  " + Environment.NewLine +
                            " ACTIVE BEFORE INSERT  " + Environment.NewLine +
                            " POSITION 0  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "   IF (NEW.POWER_ID IS NULL) THEN  " + Environment.NewLine +
                            "       NEW.POWER_ID = GEN_ID(POWER_POLICY_TAB_POWER_ID_GEN1, 1);  " + Environment.NewLine +
                            "END;";
            // NEW.POWER_ID can be assigned only in a BEFORE trigger, because by the time an AFTER
            // trigger runs the row is already written. That is why this is BEFORE INSERT and the
            // copy triggers on GROUP_TABLE are AFTER INSERT.
            return strQery;
        }

        /// <summary>
        /// Returns the foreign key that ties POWER_POLICY_TABLE.GROUP_ID to GROUP_TABLE.GROUP_ID.
        /// GROUP_TABLE.GROUP_ID must be a primary key or unique column for the constraint to be
        /// accepted. Adding it also fails if policy rows already hold a non-NULL GROUP_ID that is
        /// absent from GROUP_TABLE.
        /// </summary>
        public string POWER_POLICY_TABLE_CONSTRAINT_FK_POWER_POLICY_TABLE()
        {
            // ON DELETE CASCADE removes a group's policy rows when its GROUP_TABLE row is deleted;
            // POWER_POLICY_REMOVE_GROUP issues the same delete, so either one alone clears those
            // rows. A NULL GROUP_ID passes the constraint unchecked, while any other value must
            // match an existing group. POWER_POLICY_PUT_GROUP runs AFTER INSERT, when the new
            // group row already exists, so its insert satisfies this constraint.
            string strQery = "ALTER TABLE POWER_POLICY_TABLE ADD CONSTRAINT FK_POWER_POLICY_TABLE FOREIGN KEY (GROUP_ID) REFERENCES GROUP_TABLE(GROUP_ID) ON DELETE CASCADE;";
            return strQery;
        }

        /// <summary>
        /// Returns a new procedure that overwrites one operator's OPERATOR_OPERATIONS_PM value,
        /// selected by OPERATOR_ID. It relies on OPERATOR_TABLE already having that column.
        /// OPERATOR_PUT fills the same column with a zero string when an operator is first
        /// inserted, and this procedure can replace that value afterwards.
        /// </summary>
        public string OPERATOR_SET_PM_DEFAULT()
        {
            // The input named OPERATOR_PERMISSIONS_PM is written into the column
            // OPERATOR_OPERATIONS_PM; the two names differ, so the parameter is not found under
            // the column's name. An OPERATOR_ID that matches no row updates nothing and raises no
            // error. The value is limited to 255 characters by its VARCHAR(255) declaration.
            string strQery = " CREATE PROCEDURE OPERATOR_SET_PM_DEFAULT(  " + Environment.NewLine +
                             "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                             "   OPERATOR_PERMISSIONS_PM VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                             " AS  " + Environment.NewLine +
                             " BEGIN  " + Environment.NewLine +
                             " UPDATE OPERATOR_TABLE  " + Environment.NewLine +
                             " SET OPERATOR_OPERATIONS_PM=:OPERATOR_PERMISSIONS_PM WHERE OPERATOR_ID=:OPERATOR_ID;  " + Environment.NewLine + 
                             " SUSPEND;  " + Environment.NewLine +
                             " END;";
            // The procedure has no RETURNS clause, so it is run with EXECUTE PROCEDURE and gives
            // back no values; success shows only as the absence of an error.
            return strQery;
        }

        /// <summary>
        /// Returns a selectable procedure that reports the eight stored power settings of one
        /// GROUP_ID. Callers read it with SELECT ... FROM POWER_POLICY_GET_TABLE(id) and get the
        /// values under the *_PLUGGED_IN and *_ON_BATTERY names. POWER_POLICY_SET_TABLE takes the
        /// same values back as parameters in the same order, after GROUP_ID.
        /// </summary>
        public string POWER_POLICY_GET_TABLE()
        {
            // The body is a singleton SELECT ... INTO followed by one SUSPEND, so a call yields
            // exactly one row. If the group has no policy row, the outputs stay NULL and that
            // all-NULL row is still returned; two rows with the same GROUP_ID would make the
            // singleton SELECT raise an error instead. The SELECT list and INTO list pair up by
            // position: MONITOR_PLUGGED lands in MONITOR_PLUGGED_IN, MONITOR_BATTERY in
            // MONITOR_ON_BATTERY, and so on down to HIBERNATE_BATTERY.
            string strQery = " CREATE PROCEDURE POWER_POLICY_GET_TABLE(  " + Environment.NewLine +
                            "   GROUP_ID INTEGER)  " + Environment.NewLine +
                            " RETURNS(  " + Environment.NewLine +
                            "   MONITOR_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   MONITOR_ON_BATTERY INTEGER,  " + Environment.NewLine +
                            "   HARDDISK_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   HARDDISK_ON_BATTERY INTEGER,  " + Environment.NewLine +
                            "   STANDBY_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   STANDBY_ON_BATTERY INTEGER,  " + Environment.NewLine +
                            "   HIBERNATE_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   HIBERNATE_ON_BATTERY INTEGER)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " SELECT MONITOR_PLUGGED,  " + Environment.NewLine +
                            "        MONITOR_BATTERY,  " + Environment.NewLine +
                            "        HARDDISK_PLUGGED,  " + Environment.NewLine +
                            "        HARDDISK_BATTERY,  " + Environment.NewLine +
                            "        STANDBY_PLUGGED,  " + Environment.NewLine +
                            "        STANDBY_BATTERY,  " + Environment.NewLine +
                            "        HIBERNATE_PLUGGED,  " + Environment.NewLine +
                            "        HIBERNATE_BATTERY  " + Environment.NewLine +
                            " FROM  " + Environment.NewLine +
                            " POWER_POLICY_TABLE  " + Environment.NewLine +
                            " WHERE  " + Environment.NewLine +
                            " GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                            " INTO  " + Environment.NewLine +
                            " :MONITOR_PLUGGED_IN,  " + Environment.NewLine +
                            " :MONITOR_ON_BATTERY,  " + Environment.NewLine +
                            " :HARDDISK_PLUGGED_IN,  " + Environment.NewLine +
                            " :HARDDISK_ON_BATTERY,  " + Environment.NewLine +
                            " :STANDBY_PLUGGED_IN,  " + Environment.NewLine +
                            " :STANDBY_ON_BATTERY,  " + Environment.NewLine +
                            " :HIBERNATE_PLUGGED_IN,  " + Environment.NewLine +
                            " :HIBERNATE_ON_BATTERY;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " SUSPEND;  " + Environment.NewLine +
                            " END;";
            // The input GROUP_ID and the column GROUP_ID share a name. The colon in :GROUP_ID
            // marks the parameter, so GROUP_ID=:GROUP_ID compares the column with the argument and
            // not with itself; dropping the colon would match every row.
            return strQery;
        }

        /// <summary>
        /// Returns the procedure that overwrites all eight power settings of one group in a single
        /// UPDATE. It never inserts. A group without a POWER_POLICY_TABLE row, such as one that
        /// POWER_POLICY_PUT_GROUP skipped because its GROUP_TYPE was not 0, is left without
        /// settings, and the call still succeeds.
        /// </summary>
        public string POWER_POLICY_SET_TABLE()
        {
            // Every column is assigned. To change one value, a caller passes the other seven
            // unchanged, for example as read through POWER_POLICY_GET_TABLE; passing NULL stores
            // NULL, not the column default. The WHERE clause matches every row that carries the
            // GROUP_ID, so all of them receive the same values. Parameter order is GROUP_ID, then
            // monitor, hard disk, standby and hibernate, each as plugged-in then on-battery.
            string strQery = " CREATE PROCEDURE POWER_POLICY_SET_TABLE(  " + Environment.NewLine +
                            "   GROUP_ID INTEGER,  " + Environment.NewLine +
                            "   MONITOR_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   MONITOR_ON_BATTERY INTEGER,  " + Environment.NewLine +
                            "   HARDDISK_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   HARDDISK_ON_BATTERY INTEGER,  " + Environment.NewLine +
                            "   STANDBY_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   STANDBY_ON_BATTERY INTEGER,  " + Environment.NewLine +
                            "   HIBERNATE_PLUGGED_IN INTEGER,  " + Environment.NewLine +
                            "   HIBERNATE_ON_BATTERY INTEGER)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " UPDATE POWER_POLICY_TABLE  " + Environment.NewLine +
                            "        SET MONITOR_PLUGGED=:MONITOR_PLUGGED_IN,  " + Environment.NewLine +
                            "        MONITOR_BATTERY=:MONITOR_ON_BATTERY,  " + Environment.NewLine +
                            "        HARDDISK_PLUGGED=:HARDDISK_PLUGGED_IN,  " + Environment.NewLine +
                            "        HARDDISK_BATTERY=:HARDDISK_ON_BATTERY,  " + Environment.NewLine +
                            "        STANDBY_PLUGGED=:STANDBY_PLUGGED_IN,  " + Environment.NewLine +
                            "        STANDBY_BATTERY=:STANDBY_ON_BATTERY,  " + Environment.NewLine +
                            "        HIBERNATE_PLUGGED=:HIBERNATE_PLUGGED_IN,  " + Environment.NewLine +
                            "        HIBERNATE_BATTERY=:HIBERNATE_ON_BATTERY  " + Environment.NewLine +
                            "        WHERE  " + Environment.NewLine +
                            "        GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
                            "         " + Environment.NewLine +
                            "        SUSPEND;  " + Environment.NewLine +
                            "    " + Environment.NewLine +
                            " END;";
            // No range check is applied, so any INTEGER, negatives and NULL included, is written
            // exactly as passed in.
            return strQery;
        }

        /// <summary>
        /// Returns the procedure that writes a group's ENABLE_POWER_POLICY flag and, in the same
        /// call, sets GROUP_TABLE.ENABLE_GROUP_SETTINGS to 1. It also clears
        /// ENABLE_COMPUTER_SETTINGS and ENABLE_USER_SETTINGS for the computers and users of that
        /// group. Calling it with ENABLE_POWER_POLICY = 0 therefore still resets those member
        /// flags.
        /// </summary>
        public string GROUP_SET_POWER_POLICY_PM()
        {
            // The four UPDATEs run in order inside the caller's transaction, so on commit all take
            // effect, and on rollback none do. Each one filters only by GROUP_ID. With GROUP_ID
            // 12, group 12's GROUP_SHUTDOWN_DETAILS row gets the flag and group 12 gets
            // ENABLE_GROUP_SETTINGS = 1. Every COMPUTER_TABLE and USER_TABLE row whose GROUP_ID is
            // 12 gets its enable flag set to 0. A GROUP_ID that matches nothing changes no rows
            // and raises no error.
            string strQery = " CREATE PROCEDURE GROUP_SET_POWER_POLICY_PM(  " + Environment.NewLine +
                            "   GROUP_ID INTEGER,  " + Environment.NewLine +
                            "   ENABLE_POWER_POLICY SMALLINT)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " UPDATE GROUP_SHUTDOWN_DETAILS SET  " + Environment.NewLine +
                            "        ENABLE_POWER_POLICY = :ENABLE_POWER_POLICY  " + Environment.NewLine +
                            "        WHERE  " + Environment.NewLine +
                            "        GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "        UPDATE GROUP_TABLE  " + Environment.NewLine +
                            "        SET  " + Environment.NewLine +
                            "        ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
                            "        WHERE  " + Environment.NewLine +
                            "        GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "        UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                            "        SET  " + Environment.NewLine +
                            "        ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
                            "        WHERE  " + Environment.NewLine +
                            "        (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "        UPDATE USER_TABLE  " + Environment.NewLine +
                            "        SET  " + Environment.NewLine +
                            "        ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
                            "        WHERE  " + Environment.NewLine +
                            "        (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " END;";
            // With no RETURNS clause and no SUSPEND, the procedure is run with EXECUTE PROCEDURE
            // and returns nothing to the caller.
            return strQery;
        }

        /// <summary>
        /// Returns the selectable procedure that reads back the ENABLE_POWER_POLICY flag written by
        /// GROUP_SET_POWER_POLICY_PM.
        /// </summary>
        public string GROUP_GET_POWER_POLICY_PM()
        {
            // A singleton SELECT ... INTO followed by SUSPEND yields one row per call. That row
            // holds the group's flag, or NULL when GROUP_SHUTDOWN_DETAILS has no row for the
            // GROUP_ID. Two rows with the same GROUP_ID would make the singleton SELECT raise an
            // error.
            string strQery = " CREATE PROCEDURE GROUP_GET_POWER_POLICY_PM(  " + Environment.NewLine +
                            "   GROUP_ID INTEGER)  " + Environment.NewLine +
                            " RETURNS(  " + Environment.NewLine +
                            "   ENABLE_POWER_POLICY SMALLINT)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " SELECT ENABLE_POWER_POLICY FROM GROUP_SHUTDOWN_DETAILS  WHERE GROUP_ID=:GROUP_ID INTO :ENABLE_POWER_POLICY;  " + Environment.NewLine +
                            " SUSPEND;  " + Environment.NewLine +
                            " END;";
            return strQery;
        }

        /// <summary>
        /// Returns an ALTER PROCEDURE text that replaces the body of DEVICE_PUT_LIST_AP, which
        /// records a device product in DEVICELIST_TABLE. ALTER fails when the procedure does not
        /// exist. The parameter list here becomes the procedure's signature, so callers pass
        /// COMPUTER_ID, PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, IS_RECEIVED and LAST_CONNECTED in
        /// this order.
        /// </summary>
        public string DEVICE_PUT_LIST_AP()
        {
            // The existence test compares UPPER(PRODUCT_ID), so 'abc' and 'ABC' count as one
            // product. With no match, the row is inserted, and COMPUTER_ID and LAST_CONNECTED are
            // stored only when IS_RECEIVED is not 0 (NULL also takes that branch); RET_VAL then
            // becomes the new row's DEVICELIST_ID. With a match, the UPDATE sets computer, type
            // and last-connected time on rows whose PRODUCT_ID equals the input exactly, whatever
            // IS_RECEIVED is, and RET_VAL stays 0.
            string strQery = " ALTER PROCEDURE DEVICE_PUT_LIST_AP(  " + Environment.NewLine +
                            "   COMPUTER_ID INTEGER,  " + Environment.NewLine +
                            "   PRODUCT_ID VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   PRODUCT_DESC VARCHAR(150) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   DEVICE_TYPE SMALLINT,  " + Environment.NewLine +
                            "   IS_RECEIVED SMALLINT,  " + Environment.NewLine +
                            "   LAST_CONNECTED TIMESTAMP)  " + Environment.NewLine +
                            " RETURNS(  " + Environment.NewLine +
                            "   RET_VAL INTEGER)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " DECLARE VARIABLE DEVICE_COUNT INTEGER;  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   DEVICE_COUNT = 0;  " + Environment.NewLine +
                            "   RET_VAL = 0;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   SELECT COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(:PRODUCT_ID) INTO :DEVICE_COUNT;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   IF (DEVICE_COUNT = 0) THEN  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "        IF (IS_RECEIVED = 0) THEN  " + Environment.NewLine +
                            "        BEGIN  " + Environment.NewLine +
                            "             INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE)  " + Environment.NewLine +
                            "             VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE);  " + Environment.NewLine +
                            "        END  " + Environment.NewLine +
                            "        ELSE  " + Environment.NewLine +
                            "        BEGIN  " + Environment.NewLine +
                            "             INSERT INTO DEVICELIST_TABLE(PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE, COMPUTER_ID, LAST_CONNECTED)  " + Environment.NewLine +
                            "             VALUES(:PRODUCT_ID, :PRODUCT_DESC, :DEVICE_TYPE, :COMPUTER_ID, :LAST_CONNECTED);  " + Environment.NewLine +
                            "        END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "        SELECT DEVICELIST_ID FROM DEVICELIST_TABLE WHERE PRODUCT_ID = :PRODUCT_ID INTO :RET_VAL;  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   ELSE  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "        UPDATE DEVICELIST_TABLE SET COMPUTER_ID = :COMPUTER_ID, DEVICE_TYPE = :DEVICE_TYPE, LAST_CONNECTED =  " + Environment.NewLine +
                            "        :LAST_CONNECTED WHERE PRODUCT_ID = :PRODUCT_ID;  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            "   SUSPEND;  " + Environment.NewLine +
                            " END;";
            // RET_VAL starts at 0, so a returned 0 means the product was counted as already
            // present. A failed insert raises an error rather than returning 0. Example: the first
            // call for product P1 returns P1's new id, and a second call for P1 returns 0.
            return strQery;
        }

        /// <summary>
        /// Returns an ALTER PROCEDURE text that replaces OPERATOR_PUT, which adds an operator
        /// account only when no operator has the same name. The body also fills the five
        /// OPERATOR_OPERATIONS_* columns, OPERATOR_OPERATIONS_PM among them. OPERATOR_TABLE must
        /// therefore have all five columns before this text is executed.
        /// </summary>
        public string OPERATOR_PUT()
        {
            // The name check is case-insensitive. With 'Admin' stored, a call for 'ADMIN' counts
            // 1, inserts nothing and returns RET_VAL 0, and an existing operator is never updated.
            // Otherwise the row is inserted with the caller's values plus locally declared strings
            // of zeros for the CW, AP, BC, BR and PM operation columns, and RET_VAL is 1. Those
            // strings are not parameters, so every new operator starts with them;
            // OPERATOR_SET_PM_DEFAULT can change the PM one later. SUSPEND returns the single
            // RET_VAL row.
            string strQery = " ALTER PROCEDURE OPERATOR_PUT(  " + Environment.NewLine +
                            "   OPERATOR_NAME VARCHAR(90) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   OPERATOR_DESCRIPTION VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   OPERATOR_PASSWORD VARCHAR(256) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   OPERATOR_PERMISSIONS INTEGER,  " + Environment.NewLine +
                            "   OPERATOR_OPERATIONS VARCHAR(256) CHARACTER SET NONE,  " + Environment.NewLine +
                            "   TREEVIEW_WIDTH INTEGER,  " + Environment.NewLine +
                            "   ALIAS_WIDTH INTEGER,  " + Environment.NewLine +
                            "   COMPUTER_WIDTH INTEGER,  " + Environment.NewLine +
                            "   IP_WIDTH INTEGER,  " + Environment.NewLine +
                            "   CONNECTION_WIDTH INTEGER,  " + Environment.NewLine +
                            "   STATUS_WIDTH INTEGER)  " + Environment.NewLine +
                            " RETURNS(  " + Environment.NewLine +
                            "   RET_VAL INTEGER)  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine +
                            " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine +
                            " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine +
                            " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine +
                            " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "  OPERATOR_OPERATIONS_CW ='000000';  " + Environment.NewLine +
                            "  OPERATOR_OPERATIONS_AP ='000000';  " + Environment.NewLine +
                            "  OPERATOR_OPERATIONS_BC ='0000000000000000000000';  " + Environment.NewLine +
                            "  OPERATOR_OPERATIONS_BR ='0000000000000000';  " + Environment.NewLine +
                            "  OPERATOR_OPERATIONS_PM ='00000';  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " SELECT COUNT(OPERATOR_ID)  " + Environment.NewLine +
                            "       FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME)  " + Environment.NewLine +
                            "       INTO :OPCOUNT;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " IF (OPCOUNT=0) THEN  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "   INSERT INTO OPERATOR_TABLE (  " + Environment.NewLine +
                            "     OPERATOR_NAME,  " + Environment.NewLine +
                            "     OPERATOR_DESCRIPTION,  " + Environment.NewLine +
                            "     OPERATOR_PASSWORD,  " + Environment.NewLine +
                            "     OPERATOR_PERMISSIONS,  " + Environment.NewLine +
                            "     OPERATOR_OPERATIONS,  " + Environment.NewLine +
                            "     TREEVIEW_WIDTH,  " + Environment.NewLine +
                            "     ALIAS_WIDTH,  " + Environment.NewLine +
                            "     COMPUTER_WIDTH,  " + Environment.NewLine +
                            "     IP_WIDTH,  " + Environment.NewLine +
                            "     CONNECTION_WIDTH,  " + Environment.NewLine +
                            "     STATUS_WIDTH,  " + Environment.NewLine +
                            "     OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
                            "      OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                            "     OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
                            "     OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
                            "     OPERATOR_OPERATIONS_PM  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "     )  " + Environment.NewLine +
                            "   VALUES (  " + Environment.NewLine +
                            "     :OPERATOR_NAME,  " + Environment.NewLine +
                            "     :OPERATOR_DESCRIPTION,  " + Environment.NewLine +
                            "     :OPERATOR_PASSWORD,  " + Environment.NewLine +
                            "     :OPERATOR_PERMISSIONS,  " + Environment.NewLine +
                            "     :OPERATOR_OPERATIONS,  " + Environment.NewLine +
                            "     :TREEVIEW_WIDTH,  " + Environment.NewLine +
                            "     :ALIAS_WIDTH,  " + Environment.NewLine +
                            "     :COMPUTER_WIDTH,  " + Environment.NewLine +
                            "     :IP_WIDTH,  " + Environment.NewLine +
                            "     :CONNECTION_WIDTH,  " + Environment.NewLine +
                            "     :STATUS_WIDTH,  " + Environment.NewLine +
                            "     :OPERATOR_OPERATIONS_CW,  " + Environment.NewLine +
                            "     :OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
                            "     :OPERATOR_OPERATIONS_BC,  " + Environment.NewLine +
                            "     :OPERATOR_OPERATIONS_BR,  " + Environment.NewLine +
                            "     :OPERATOR_OPERATIONS_PM  " + Environment.NewLine +
                            "     );  " + Environment.NewLine +
                            "     RET_VAL=1;  " + Environment.NewLine +
                            "  END  " + Environment.NewLine +
                            " ELSE  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " RET_VAL=0;  " + Environment.NewLine +
                            " END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " SUSPEND;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " END;";

            // ALTER PROCEDURE replaces both the parameter list and the body, so every caller must
            // pass these eleven inputs in order: name, description, password, permissions,
            // operations and the six width values.
            return strQery;
        }

        /// <summary>
        /// Returns the after-insert trigger on GROUP_TABLE that gives a new group a
        /// POWER_POLICY_TABLE row copied from its parent group. It needs POWER_POLICY_TABLE to
        /// exist. The inserted row omits POWER_ID, leaving it to BI_POWER_POLICY_TABLE_POWER_ID. It
        /// carries NEW.GROUP_ID, which satisfies the foreign key because the group row already
        /// exists when an AFTER INSERT trigger fires.
        /// </summary>
        public string POWER_POLICY_PUT_GROUP()
        {
            // Only groups with GROUP_TYPE 0 get a row: the SELECT's WHERE includes
            // NEW.GROUP_TYPE=0, and the INSERT sits under IF(NEW.GROUP_TYPE=0). A group of any
            // other type gets no policy row, and POWER_POLICY_SET_TABLE later updates nothing for
            // it. Example: inserting group 9 with PARENT_ID 4 and GROUP_TYPE 0 reads group 4's
            // eight settings and inserts them for group 9. The same insert with GROUP_TYPE 1 reads
            // and inserts nothing.
            string strQery = " CREATE TRIGGER POWER_POLICY_PUT_GROUP FOR GROUP_TABLE  " + Environment.NewLine +
                            " ACTIVE AFTER INSERT  " + Environment.NewLine +
                            " POSITION 0  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE MONITOR_PLUGGED INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE MONITOR_BATTERY INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE HARDDISK_PLUGGED INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE HARDDISK_BATTERY INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE STANDBY_PLUGGED INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE STANDBY_BATTERY INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE HIBERNATE_PLUGGED INTEGER;  " + Environment.NewLine +
                            " DECLARE VARIABLE HIBERNATE_BATTERY INTEGER;  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "   /* Trigger body */  " + Environment.NewLine +
                            "   SELECT  " + Environment.NewLine +
                            "   MONITOR_PLUGGED,  " + Environment.NewLine +
                            "   MONITOR_BATTERY,  " + Environment.NewLine +
                            "   HARDDISK_PLUGGED,  " + Environment.NewLine +
                            "   HARDDISK_BATTERY,  " + Environment.NewLine +
                            "   STANDBY_PLUGGED,  " + Environment.NewLine +
                            "   STANDBY_BATTERY,  " + Environment.NewLine +
                            "   HIBERNATE_PLUGGED,  " + Environment.NewLine +
                            "   HIBERNATE_BATTERY  " + Environment.NewLine +
                            "   FROM  " + Environment.NewLine +
                            "   POWER_POLICY_TABLE WHERE GROUP_ID=NEW.PARENT_ID AND NEW.GROUP_TYPE=0 INTO  " + Environment.NewLine +
                            "   :MONITOR_PLUGGED,  " + Environment.NewLine +
                            "   :MONITOR_BATTERY,  " + Environment.NewLine +
                            "   :HARDDISK_PLUGGED,  " + Environment.NewLine +
                            "   :HARDDISK_BATTERY,  " + Environment.NewLine +
                            "   :STANDBY_PLUGGED,  " + Environment.NewLine +
                            "   :STANDBY_BATTERY,  " + Environment.NewLine +
                            "   :HIBERNATE_PLUGGED,  " + Environment.NewLine +
                            "   :HIBERNATE_BATTERY;  " + Environment.NewLine +
                            "     " + Environment.NewLine +
                            "   IF(NEW.GROUP_TYPE=0) THEN  " + Environment.NewLine +
                            "   BEGIN  " + Environment.NewLine +
                            "   INSERT INTO POWER_POLICY_TABLE  " + Environment.NewLine +
                            "   (  " + Environment.NewLine +
                            "   GROUP_ID,  " + Environment.NewLine +
                            "   MONITOR_PLUGGED,  " + Environment.NewLine +
                            "   MONITOR_BATTERY,  " + Environment.NewLine +
                            "   HARDDISK_PLUGGED,  " + Environment.NewLine +
                            "   HARDDISK_BATTERY,  " + Environment.NewLine +
                            "   STANDBY_PLUGGED,  " + Environment.NewLine +
                            "   STANDBY_BATTERY,  " + Environment.NewLine +
                            "   HIBERNATE_PLUGGED,  " + Environment.NewLine +
                            "   HIBERNATE_BATTERY  " + Environment.NewLine +
                            "   )  " + Environment.NewLine +
                            "   VALUES  " + Environment.NewLine +
                            "   (  " + Environment.NewLine +
                            "   NEW.GROUP_ID ,  " + Environment.NewLine +
                            "   :MONITOR_PLUGGED,  " + Environment.NewLine +
                            "   :MONITOR_BATTERY,  " + Environment.NewLine +
                            "   :HARDDISK_PLUGGED,  " + Environment.NewLine +
                            "   :HARDDISK_BATTERY,  " + Environment.NewLine +
                            "   :STANDBY_PLUGGED,  " + Environment.NewLine +
                            "   :STANDBY_BATTERY,  " + Environment.NewLine +
                            "   :HIBERNATE_PLUGGED,  " + Environment.NewLine +
                            "   :HIBERNATE_BATTERY  " + Environment.NewLine +
                            "   );  " + Environment.NewLine +
                            "   END  " + Environment.NewLine +
                            " END;";
            // GROUP_PUT_SETTINGS is also an AFTER INSERT trigger at POSITION 0 on GROUP_TABLE. The
            // two read and write different tables, so neither depends on what the other inserts.
            return strQery;
        }

        /// <summary>
        /// Returns the after-delete trigger on GROUP_TABLE that removes the deleted group's
        /// POWER_POLICY_TABLE rows.
        /// </summary>
        public string POWER_POLICY_REMOVE_GROUP()
        {
            // It matches on OLD.GROUP_ID, so deleting group 9 removes every policy row whose
            // GROUP_ID is 9, whatever its POWER_ID. A group that never had a row, such as one
            // whose GROUP_TYPE is not 0, deletes nothing and raises no error. The
            // FK_POWER_POLICY_TABLE cascade targets the same rows.
            string strQery = " CREATE TRIGGER POWER_POLICY_REMOVE_GROUP FOR GROUP_TABLE  " + Environment.NewLine +
                            " ACTIVE AFTER DELETE  " + Environment.NewLine +
                            " POSITION 0  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "  DELETE FROM POWER_POLICY_TABLE WHERE GROUP_ID=OLD.GROUP_ID;  " + Environment.NewLine +
                            " END;";
            // An AFTER DELETE trigger sees only OLD values, which is why the group is identified
            // through OLD.GROUP_ID.
            return strQery;
        }

        /// <summary>
        /// Returns the trigger that, when a row is deleted from REGISTRATION_TABLE, resets the
        /// settings and data tied to that row's SOLUTION value. It writes
        /// GROUP_SHUTDOWN_DETAILS.ENABLE_POWER_POLICY and POWER_POLICY_TABLE, so it can be created
        /// only after ALTER_TABLE_GROUP_SHUTDOWN_DETAILS and CREATE_TABLE_POWER_POLICY_TABLE have
        /// run. POSITION 1 makes it fire after any POSITION 0 after-delete trigger on that table.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            // OLD.SOLUTION selects one branch; any value other than 0, 1, 2 or 3, NULL included,
            // passes every IF and changes nothing. No statement filters by group, so each branch
            // acts on all rows of its tables. Value 1 resets INTERNET_TABLE; empties the URL,
            // bypass, EXE and scheduler tables; keeps only category ids 1 and 2, with
            // FILTER_STATUS 0; keeps port rows 80 and 443; and sets APP_MOD to 0. Value 2 keeps
            // report profile 1, empties both schedulers, the exclude list and both logs, and
            // blanks email settings row 1 with PORT 25.
            string strQery = " CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine +
                            " ACTIVE AFTER DELETE  " + Environment.NewLine +
                            " POSITION 1  " + Environment.NewLine +
                            " AS  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine +
                            " /*BC*/  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " /*Remove Internet settings*/  " + Environment.NewLine +
                            " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine +
                            " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine +
                            " INTERNET_MESSAGE=NULL;  " + Environment.NewLine +
                            " /*Remove URL Filter settings*/  " + Environment.NewLine +
                            " DELETE FROM URL_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Download filter setings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine +
                            " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine +
                            " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Bypass Application setings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_BYPASS_EXE_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove App Blocker setings*/  " + Environment.NewLine +
                            " DELETE FROM EXE_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Block Port Settings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /* set The app_mode*/  " + Environment.NewLine +
                            " UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine +
                            " /*BR*/  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " /*Remove profile settings*/  " + Environment.NewLine +
                            " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Upload Scheduler settings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Excluded URL List settings*/  " + Environment.NewLine +
                            " DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Email setttings*/  " + Environment.NewLine +
                            " UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine +
                            " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                            " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                            " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE  " + Environment.NewLine +
                            " SETTINGS_ID=1;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove Bandwidth details*/  " + Environment.NewLine +
                            " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " /*Remove URL details*/  " + Environment.NewLine +
                            " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine +
                            " /*PM*/  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " /*Remove Power Scheduler settings*/  " + Environment.NewLine +
                            " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine +
                            " /*Remove Shutdown Options*/  " + Environment.NewLine +
                            " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  " + Environment.NewLine +
                            " /*Remove Advanced Power Policies*/  " + Environment.NewLine +
                            " UPDATE POWER_POLICY_TABLE SET  " + Environment.NewLine +
                            " MONITOR_PLUGGED=0,  " + Environment.NewLine +
                            " MONITOR_BATTERY=0,  " + Environment.NewLine +
                            " HARDDISK_PLUGGED=0,  " + Environment.NewLine +
                            " HARDDISK_BATTERY=0,  " + Environment.NewLine +
                            " STANDBY_PLUGGED=0,  " + Environment.NewLine +
                            " STANDBY_BATTERY=0,  " + Environment.NewLine +
                            " HIBERNATE_PLUGGED=0,  " + Environment.NewLine +
                            " HIBERNATE_BATTERY=0;  " + Environment.NewLine +
                            " END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine +
                            " /*AP*/  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1;  " + Environment.NewLine +
                            "  DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine +
                            "  DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine +
                            "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine +
                            "  DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine +
                            "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine +
                            "  UPDATE BLOCK_TABLE SET  " + Environment.NewLine +
                            "   UNKNOWNDEVICE=0,  " + Environment.NewLine +
                            "   USB=0,  " + Environment.NewLine +
                            "   CD=0,  " + Environment.NewLine +
                            "   FLOPPY=0,  " + Environment.NewLine +
                            "   TAPE=0,  " + Environment.NewLine +
                            "   EXT_HARD_DRIVES=0,  " + Environment.NewLine +
                            "   FIXEDDISK=0,  " + Environment.NewLine +
                            "   FIREWIRE=0,  " + Environment.NewLine +
                            "   SD=0,  " + Environment.NewLine +
                            "   MMC=0,  " + Environment.NewLine +
                            "   BLUETOOTH=0,  " + Environment.NewLine +
                            "   INFRARED=0,  " + Environment.NewLine +
                            "   WIFI=0,  " + Environment.NewLine +
                            "   SERIAL=0,  " + Environment.NewLine +
                            "   PARALLEL=0,  " + Environment.NewLine +
                            "   IMAGING=0,  " + Environment.NewLine +
                            "   PORTABLE=0,  " + Environment.NewLine +
                            "   PRINTER=0,  " + Environment.NewLine +
                            "   COM_PORT=0,  " + Environment.NewLine +
                            "   SOUND=0;  " + Environment.NewLine +
                            " END  " + Environment.NewLine +
                            "   " + Environment.NewLine +
                            " END;";

            // Value 3 empties GROUP_SHT_SCHEDULER_TABLE and sets ENABLE_SHT_SCH, ENABLE_SHT_MSG
            // and ENABLE_POWER_POLICY to 0 for every group. It zeroes all eight settings in every
            // POWER_POLICY_TABLE row but keeps the rows, so POWER_POLICY_SET_TABLE still has rows
            // to update. Value 0 sets ENABLE_DEVICE_REPORT to 1, empties the device log, block,
            // allowed-list, device-list and device-scheduler tables, and sets every BLOCK_TABLE
            // device flag to 0. The trigger fires once per deleted row, so deleting registrations
            // with SOLUTION 1 and 3 runs both branches.
            return strQery;
        }

        /// <summary>
        /// Returns the after-insert trigger on GROUP_TABLE that gives each new group a
        /// GROUP_SETTINGS_TABLE row copied from its parent group. Unlike POWER_POLICY_PUT_GROUP, it
        /// has no GROUP_TYPE test, so groups of every type get a row. Because it is a CREATE
        /// TRIGGER, executing it fails when a trigger of this name already exists.
        /// </summary>
        public string GROUP_PUT_SETTINGS()
        {
            // The SELECT reads the parent's row (GROUP_ID = NEW.PARENT_ID) into local variables,
            // and the INSERT writes them under NEW.GROUP_ID. The column list, INTO list and VALUES
            // list must stay aligned position by position. Adding a setting means adding it to all
            // three lists and declaring its variable. Example: inserting group 15 under parent 3
            // makes group 15 start with group 3's RUN_STARTUP, CLIENT_PWD, messages, redirect URL
            // and failure options.
            string strQery = " CREATE TRIGGER GROUP_PUT_SETTINGS FOR GROUP_TABLE  " + Environment.NewLine + 
                            " ACTIVE AFTER INSERT  " + Environment.NewLine + 
                            " POSITION 0  " + Environment.NewLine + 
                            " AS  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE OFFLINE_APP_BLOCKER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE OFFLINE_URL_FILTER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE OFFLINE_INTERNET SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine + 
                            " DECLARE VARIABLE RUN_STARTUP SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE INTERNET_NO_SERVER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE APPBLOCKER_NO_SERVER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE DEVICEBLOCK_NO_SERVER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE CLIENT_PWD VARCHAR(25);  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_URL_FILTER SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_APP_SCH SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_APP_MESSAGE SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_PORT_BLOCKS SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_FILE_DOWNLOADS SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE APP_BLOCKER_MESSAGE VARCHAR(255);  " + Environment.NewLine + 
                            " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine + 
                            " DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  " + Environment.NewLine + 
                            " DECLARE VARIABLE FILTER_IMAGES SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE FILTER_STYLES SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE FIRST_FAILURE SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE SECOND_FAILURE SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE SUBSEQUENT_FAILURE SMALLINT;  " + Environment.NewLine + 
                            " DECLARE VARIABLE ENABLE_DEVICE_REPORT SMALLINT;  " + Environment.NewLine + 
                            " BEGIN  " + Environment.NewLine + 
                            "   SELECT RUN_STARTUP ,  " + Environment.NewLine + 
                            "   SHOW_SYSTEM_TRAY,  " + Environment.NewLine + 
                            "   INTERNET_NO_SERVER ,  " + Environment.NewLine + 
                            "   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine + 
                            "   DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine + 
                            "   PROTECT_CLIENT,  " + Environment.NewLine + 
                            "   CLIENT_PWD ,  " + Environment.NewLine + 
                            "   ENABLE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   ENABLE_URL_FILTER ,  " + Environment.NewLine + 
                            "   ENABLE_APP_SCH ,  " + Environment.NewLine + 
                            "   ENABLE_APP_MESSAGE,  " + Environment.NewLine + 
                            "   ENABLE_URL_MESSAGE ,  " + Environment.NewLine + 
                            "   ENABLE_PORT_BLOCKS ,  " + Environment.NewLine + 
                            "   ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine + 
                            "   APP_BLOCKER_MESSAGE,  " + Environment.NewLine + 
                            "   URL_FILTER_MESSAGE ,  " + Environment.NewLine + 
                            "   REDIRECT_URL ,  " + Environment.NewLine + 
                            "   FILTER_IMAGES,  " + Environment.NewLine + 
                            "   FILTER_STYLES,  " + Environment.NewLine + 
                            "   OFFLINE_INTERNET,  " + Environment.NewLine + 
                            "   OFFLINE_URL_FILTER,  " + Environment.NewLine + 
                            "   OFFLINE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   ENABLE_ALLOWED_LIST,  " + Environment.NewLine + 
                            "   ENABLE_DEVICE_SCH,  " + Environment.NewLine + 
                            "   FIRST_FAILURE,  " + Environment.NewLine + 
                            "   SECOND_FAILURE,  " + Environment.NewLine + 
                            "   SUBSEQUENT_FAILURE,  " + Environment.NewLine + 
                            "   ENABLE_DEVICE_REPORT  " + Environment.NewLine + 
                            "   FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=NEW.PARENT_ID INTO  " + Environment.NewLine + 
                            "   :RUN_STARTUP ,  " + Environment.NewLine + 
                            "   :SHOW_SYSTEM_TRAY,  " + Environment.NewLine + 
                            "   :INTERNET_NO_SERVER ,  " + Environment.NewLine + 
                            "   :APPBLOCKER_NO_SERVER ,  " + Environment.NewLine + 
                            "   :DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine + 
                            "   :PROTECT_CLIENT,  " + Environment.NewLine + 
                            "   :CLIENT_PWD ,  " + Environment.NewLine + 
                            "   :ENABLE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   :ENABLE_URL_FILTER ,  " + Environment.NewLine + 
                            "   :ENABLE_APP_SCH ,  " + Environment.NewLine + 
                            "   :ENABLE_APP_MESSAGE,  " + Environment.NewLine + 
                            "   :ENABLE_URL_MESSAGE ,  " + Environment.NewLine + 
                            "   :ENABLE_PORT_BLOCKS ,  " + Environment.NewLine + 
                            "   :ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine + 
                            "   :APP_BLOCKER_MESSAGE,  " + Environment.NewLine + 
                            "   :URL_FILTER_MESSAGE ,  " + Environment.NewLine + 
                            "   :REDIRECT_URL ,  " + Environment.NewLine + 
                            "   :FILTER_IMAGES,  " + Environment.NewLine + 
                            "   :FILTER_STYLES,  " + Environment.NewLine + 
                            "   :OFFLINE_INTERNET,  " + Environment.NewLine + 
                            "   :OFFLINE_URL_FILTER,  " + Environment.NewLine + 
                            "   :OFFLINE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   :ENABLE_ALLOWED_LIST,  " + Environment.NewLine + 
                            "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine + 
                            "   :FIRST_FAILURE,  " + Environment.NewLine + 
                            "   :SECOND_FAILURE,  " + Environment.NewLine + 
                            "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine + 
                            "   :ENABLE_DEVICE_REPORT;  " + Environment.NewLine + 
                            "   " + Environment.NewLine + 
                            "   INSERT INTO GROUP_SETTINGS_TABLE  " + Environment.NewLine + 
                            "   (  " + Environment.NewLine + 
                            "   GROUP_ID ,  " + Environment.NewLine + 
                            "   RUN_STARTUP ,  " + Environment.NewLine + 
                            "   SHOW_SYSTEM_TRAY,  " + Environment.NewLine + 
                            "   INTERNET_NO_SERVER ,  " + Environment.NewLine + 
                            "   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine + 
                            "   DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine + 
                            "   PROTECT_CLIENT,  " + Environment.NewLine + 
                            "   CLIENT_PWD ,  " + Environment.NewLine + 
                            "   ENABLE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   ENABLE_URL_FILTER ,  " + Environment.NewLine + 
                            "   ENABLE_APP_SCH ,  " + Environment.NewLine + 
                            "   ENABLE_APP_MESSAGE,  " + Environment.NewLine + 
                            "   ENABLE_URL_MESSAGE ,  " + Environment.NewLine + 
                            "   ENABLE_PORT_BLOCKS ,  " + Environment.NewLine + 
                            "   ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine + 
                            "   APP_BLOCKER_MESSAGE,  " + Environment.NewLine + 
                            "   URL_FILTER_MESSAGE ,  " + Environment.NewLine + 
                            "   REDIRECT_URL ,  " + Environment.NewLine + 
                            "   FILTER_IMAGES,  " + Environment.NewLine + 
                            "   FILTER_STYLES,  " + Environment.NewLine + 
                            "   OFFLINE_INTERNET,  " + Environment.NewLine + 
                            "   OFFLINE_URL_FILTER,  " + Environment.NewLine + 
                            "   OFFLINE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   ENABLE_ALLOWED_LIST,  " + Environment.NewLine + 
                            "   ENABLE_DEVICE_SCH,  " + Environment.NewLine + 
                            "   FIRST_FAILURE,  " + Environment.NewLine + 
                            "   SECOND_FAILURE,  " + Environment.NewLine + 
                            "   SUBSEQUENT_FAILURE,  " + Environment.NewLine + 
                            "   ENABLE_DEVICE_REPORT  " + Environment.NewLine + 
                            "   )  " + Environment.NewLine + 
                            "   VALUES  " + Environment.NewLine + 
                            "   (  " + Environment.NewLine + 
                            "    NEW.GROUP_ID ,  " + Environment.NewLine + 
                            "   :RUN_STARTUP ,  " + Environment.NewLine + 
                            "   :SHOW_SYSTEM_TRAY,  " + Environment.NewLine + 
                            "   :INTERNET_NO_SERVER ,  " + Environment.NewLine + 
                            "   :APPBLOCKER_NO_SERVER ,  " + Environment.NewLine + 
                            "   :DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine + 
                            "   :PROTECT_CLIENT,  " + Environment.NewLine + 
                            "   :CLIENT_PWD ,  " + Environment.NewLine + 
                            "   :ENABLE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   :ENABLE_URL_FILTER ,  " + Environment.NewLine + 
                            "   :ENABLE_APP_SCH ,  " + Environment.NewLine + 
                            "   :ENABLE_APP_MESSAGE,  " + Environment.NewLine + 
                            "   :ENABLE_URL_MESSAGE ,  " + Environment.NewLine + 
                            "   :ENABLE_PORT_BLOCKS ,  " + Environment.NewLine + 
                            "   :ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine + 
                            "   :APP_BLOCKER_MESSAGE,  " + Environment.NewLine + 
                            "   :URL_FILTER_MESSAGE ,  " + Environment.NewLine + 
                            "   :REDIRECT_URL ,  " + Environment.NewLine + 
                            "   :FILTER_IMAGES,  " + Environment.NewLine + 
                            "   :FILTER_STYLES,  " + Environment.NewLine + 
                            "   :OFFLINE_INTERNET,  " + Environment.NewLine + 
                            "   :OFFLINE_URL_FILTER,  " + Environment.NewLine + 
                            "   :OFFLINE_APP_BLOCKER,  " + Environment.NewLine + 
                            "   1,  " + Environment.NewLine + 
                            "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine + 
                            "   :FIRST_FAILURE,  " + Environment.NewLine + 
                            "   :SECOND_FAILURE,  " + Environment.NewLine + 
                            "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine + 
                            "   :ENABLE_DEVICE_REPORT  " + Environment.NewLine + 
                            "   );  " + Environment.NewLine + 
                            " END;";
            // One value is not copied: the INSERT puts the literal 1 in ENABLE_ALLOWED_LIST, so
            // every new group starts with that flag at 1 whatever its parent holds. If the parent
            // has no GROUP_SETTINGS_TABLE row, the SELECT matches nothing and the variables keep
            // their initial NULL, so the INSERT receives NULL for every other copied column.
            return strQery;
        }

        /// <summary>
        /// Returns the ALTER PROCEDURE text for the device-access report over groups matched
        /// through COMPUTER_TABLE.GROUP_ID with GROUP_TYPE 0. It yields one row per matching
        /// DEVICE_LOG_TABLE entry, with parent group name, group, computer, user, device details
        /// and access time. The five report texts that follow share this skeleton and differ only
        /// in the group join, the GROUP_TYPE value and an optional DEVICE_PERMISSION filter, so a
        /// change to the shared parts has to be repeated in all six.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_PCMODE_AP()
        {
            // The query is assembled at run time, run with FOR EXECUTE STATEMENT, and each fetched
            // row is returned through SUSPEND. The fixed text joins GROUP_TABLE to computers,
            // COMPUTER_USER_TABLE, users and DEVICE_LOG_TABLE, keeping only computers whose
            // COMPUTER_FEATURES row has EAP = 1. It ends in an open WHERE clause with a trailing
            // space, so STRCONDITION is appended verbatim and must be empty or start with a
            // connective such as AND. A NULL STRCONDITION makes the whole text NULL. GROUPPARENT
            // is NULL when PARENT_ID matches no group.
            string strQery = " ALTER PROCEDURE DEVICES_ACCESSED_ALL_PCMODE_AP(  " + Environment.NewLine
                                + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine
                                + " RETURNS(  " + Environment.NewLine
                                + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine
                                + "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine
                                + "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine
                                + " AS  " + Environment.NewLine
                                + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                                + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                                + " BEGIN  " + Environment.NewLine
                                + "   " + Environment.NewLine
                                + "      STRTIME = '';  " + Environment.NewLine
                                + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine
                                + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME, ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine
                                + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + Environment.NewLine
                                + "            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + Environment.NewLine
                                + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine
                                + "            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + Environment.NewLine
                                + "   " + Environment.NewLine
                                + "   " + Environment.NewLine
                                + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                                + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                                + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                                + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                                + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                                + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                                + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                                + "   " + Environment.NewLine
                                + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
                                + "      BEGIN  " + Environment.NewLine
                                + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
                                + "      END  " + Environment.NewLine
                                + "   " + Environment.NewLine
                                + "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine
                                + "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine
                                + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                                + "     :COMPUTERGROUPNAME,  " + Environment.NewLine
                                + "     :COMPUTERNAME,  " + Environment.NewLine
                                + "     :USERNAME,  " + Environment.NewLine
                                + "     :DEVICE_TYPE,  " + Environment.NewLine
                                + "     :DEVICE_CATEGORY,  " + Environment.NewLine
                                + "     :DEVICE_NAME,  " + Environment.NewLine
                                + "     :ACCESS_DATE,  " + Environment.NewLine
                                + "     :ACCESS_TIME  " + Environment.NewLine
                                + "     DO  " + Environment.NewLine
                                + "     BEGIN  " + Environment.NewLine
                                + "       SUSPEND;  " + Environment.NewLine
                                + "     END  " + Environment.NewLine
                                + " END;";

            // Non-empty day inputs are taken Monday to Saturday, then Sunday, each wrapped in
            // parentheses and joined by OR, then appended as one AND group. Example: STRMONDAY
            // 'a', STRFRIDAY 'b', the rest empty gives ' AND((a) OR (b))'; all empty adds nothing.
            // A NULL day fails the <> '' test and is skipped. ORDER BY 8 DESC sorts on ACCESS_TIME
            // aliased ACCESS_DATE, newest first; ACCESS_DATE and ACCESS_TIME carry the same
            // timestamp. The finished text must fit STR's 32000 characters.
            return strQery;
        }


        /// <summary>
        /// Returns the ALTER PROCEDURE text for the same all-devices report as
        /// DEVICES_ACCESSED_ALL_PCMODE_AP, but over groups matched through USER_TABLE.GROUP_ID with
        /// GT.GROUP_TYPE 1.
        /// </summary>
        public string DEVICES_ACCESSED_ALL_USER_AP()
        {

            // Apart from the group join and GROUP_TYPE 1, the text matches the PC-mode version:
            // parameters, outputs, the EAP = 1 filter, the verbatim STRCONDITION suffix, the
            // day-filter chain and ORDER BY 8 DESC. A user belongs to a group through
            // USER_TABLE.GROUP_ID. That user's log rows on any computer with EAP = 1 are reported,
            // whatever group the computer itself is in. STRCONDITION can refer to the aliases GT,
            // DLT, CUT and CF and to the unaliased COMPUTER_TABLE and USER_TABLE.
            string strQery = " ALTER PROCEDURE DEVICES_ACCESSED_ALL_USER_AP(  " + Environment.NewLine
                                    + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine
                                    + " RETURNS(  " + Environment.NewLine
                                    + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine
                                    + "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine
                                    + " AS  " + Environment.NewLine
                                    + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                                    + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                                    + " BEGIN  " + Environment.NewLine
                                    + "      STRTIME = '';  " + Environment.NewLine
                                    + "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine
                                    + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine
                                    + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + Environment.NewLine
                                    + "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + Environment.NewLine
                                    + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine
                                    + "            || 'AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
                                    + "      BEGIN  " + Environment.NewLine
                                    + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
                                    + "      END  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine
                                    + "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine
                                    + "       " + Environment.NewLine
                                    + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                                    + "     :COMPUTERGROUPNAME,  " + Environment.NewLine
                                    + "     :COMPUTERNAME,  " + Environment.NewLine
                                    + "     :USERNAME,  " + Environment.NewLine
                                    + "     :DEVICE_TYPE,  " + Environment.NewLine
                                    + "     :DEVICE_CATEGORY,  " + Environment.NewLine
                                    + "     :DEVICE_NAME,  " + Environment.NewLine
                                    + "     :ACCESS_DATE,  " + Environment.NewLine
                                    + "     :ACCESS_TIME  " + Environment.NewLine
                                    + "     DO  " + Environment.NewLine
                                    + "     BEGIN  " + Environment.NewLine
                                    + "       SUSPEND;  " + Environment.NewLine
                                    + "     END  " + Environment.NewLine
                                    + " END;";

            // Each day input is wrapped only in parentheses before being joined into the text, so
            // it must be a complete boolean expression over the query's columns, such as a
            // comparison on ACCESS_TIME.
            return strQery;
        }


        /// <summary>
        /// Returns the ALTER PROCEDURE text for the PC-mode report limited to log rows with
        /// DEVICE_PERMISSION 1. It matches DEVICES_ACCESSED_ALL_PCMODE_AP except that the fixed
        /// WHERE clause also requires DLT.DEVICE_PERMISSION = 1.
        /// </summary>
        public string DEVICES_ALLOWED_PCMODE_AP()
        {

            // DEVICE_PERMISSION = 1 sits in the fixed text before STRCONDITION, so a condition
            // starting with AND narrows the result further, and log rows whose permission is 0 or
            // NULL do not appear through the fixed filter. The group join through
            // COMPUTER_TABLE.GROUP_ID with GROUP_TYPE 0, the day-filter chain, the ordering on
            // column 8 descending and STR's 32000-character limit work as in
            // DEVICES_ACCESSED_ALL_PCMODE_AP.
            string strQery = " ALTER PROCEDURE DEVICES_ALLOWED_PCMODE_AP(  " + Environment.NewLine
                                        + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine
                                        + " RETURNS(  " + Environment.NewLine
                                        + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine
                                        + "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine
                                        + "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine
                                        + " AS  " + Environment.NewLine
                                        + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                                        + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                                        + " BEGIN  " + Environment.NewLine
                                        + "       STRTIME = '';  " + Environment.NewLine
                                        + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine
                                        + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine
                                        + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + Environment.NewLine
                                        + "            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + Environment.NewLine
                                        + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine
                                        + "            || 'AND DLT.DEVICE_PERMISSION=1 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + Environment.NewLine
                                        + "   " + Environment.NewLine
                                        + "   " + Environment.NewLine
                                        + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                                        + "   " + Environment.NewLine
                                        + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
                                        + "      BEGIN  " + Environment.NewLine
                                        + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
                                        + "      END  " + Environment.NewLine
                                        + "   " + Environment.NewLine
                                        + "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine
                                        + "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine
                                        + "       " + Environment.NewLine
                                        + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                                        + "     :COMPUTERGROUPNAME,  " + Environment.NewLine
                                        + "     :COMPUTERNAME,  " + Environment.NewLine
                                        + "     :USERNAME,  " + Environment.NewLine
                                        + "     :DEVICE_TYPE,  " + Environment.NewLine
                                        + "     :DEVICE_CATEGORY,  " + Environment.NewLine
                                        + "     :DEVICE_NAME,  " + Environment.NewLine
                                        + "     :ACCESS_DATE,  " + Environment.NewLine
                                        + "     :ACCESS_TIME  " + Environment.NewLine
                                        + "     DO  " + Environment.NewLine
                                        + "     BEGIN  " + Environment.NewLine
                                        + "       SUSPEND;  " + Environment.NewLine
                                        + "     END  " + Environment.NewLine
                                        + " END;";

            return strQery;
        }


        /// <summary>
        /// Returns the ALTER PROCEDURE text for the user-mode counterpart of
        /// DEVICES_ALLOWED_PCMODE_AP. It covers groups matched through USER_TABLE.GROUP_ID with
        /// GROUP_TYPE 1 and only log rows with DEVICE_PERMISSION = 1.
        /// </summary>
        public string DEVICES_ALLOWED_USERMODE_AP()
        {

            // Combines the user-group join of DEVICES_ACCESSED_ALL_USER_AP with the permission
            // filter of DEVICES_ALLOWED_PCMODE_AP. Everything else, from the parameter and RETURNS
            // lists to the day-filter chain and ORDER BY 8 DESC, is the same. Given identical
            // arguments, its rows are therefore a subset of DEVICES_ACCESSED_ALL_USER_AP's rows.
            string strQery = " ALTER PROCEDURE DEVICES_ALLOWED_USERMODE_AP(  " + Environment.NewLine
                                    + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine
                                    + " RETURNS(  " + Environment.NewLine
                                    + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine
                                    + "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine
                                    + " AS  " + Environment.NewLine
                                    + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                                    + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                                    + " BEGIN  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      STRTIME = '';  " + Environment.NewLine
                                    + "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine
                                    + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine
                                    + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + Environment.NewLine
                                    + "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + Environment.NewLine
                                    + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine
                                    + "            || 'AND DLT.DEVICE_PERMISSION=1 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
                                    + "      BEGIN  " + Environment.NewLine
                                    + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
                                    + "      END  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine
                                    + "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine
                                    + "       " + Environment.NewLine
                                    + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                                    + "     :COMPUTERGROUPNAME,  " + Environment.NewLine
                                    + "     :COMPUTERNAME,  " + Environment.NewLine
                                    + "     :USERNAME,  " + Environment.NewLine
                                    + "     :DEVICE_TYPE,  " + Environment.NewLine
                                    + "     :DEVICE_CATEGORY,  " + Environment.NewLine
                                    + "     :DEVICE_NAME,  " + Environment.NewLine
                                    + "     :ACCESS_DATE,  " + Environment.NewLine
                                    + "     :ACCESS_TIME  " + Environment.NewLine
                                    + "     DO  " + Environment.NewLine
                                    + "     BEGIN  " + Environment.NewLine
                                    + "       SUSPEND;  " + Environment.NewLine
                                    + "     END  " + Environment.NewLine
                                    + " END;";

            // SUSPEND hands each row to the caller before the next fetch, so the caller can stop
            // reading early.
            return strQery;
        }

        /// <summary>
        /// Returns the ALTER PROCEDURE text for the PC-mode report limited to log rows with
        /// DEVICE_PERMISSION = 0, the counterpart of DEVICES_ALLOWED_PCMODE_AP's value 1.
        /// </summary>
        public string DEVICES_BLOCKED_PCMODE_AP()
        {

            // The only difference from DEVICES_ALLOWED_PCMODE_AP is the literal 0 in the
            // DEVICE_PERMISSION test. A log row with permission 1 appears in that report, one with
            // 0 appears here, and one with NULL or any other value appears in neither, though it
            // still shows in DEVICES_ACCESSED_ALL_PCMODE_AP. The GROUP_TYPE 0 join through
            // COMPUTER_TABLE, the EAP = 1 requirement, the day-filter chain and the newest-first
            // ordering are unchanged.
            string strQery = " ALTER PROCEDURE DEVICES_BLOCKED_PCMODE_AP(  " + Environment.NewLine
                                    + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine
                                    + " RETURNS(  " + Environment.NewLine
                                    + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine
                                    + "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine
                                    + " AS  " + Environment.NewLine
                                    + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                                    + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                                    + " BEGIN  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      STRTIME = '';  " + Environment.NewLine
                                    + "            STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine
                                    + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine
                                    + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE , DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + Environment.NewLine
                                    + "            || 'WHERE GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND GT.GROUP_TYPE=0 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + Environment.NewLine
                                    + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine
                                    + "            || 'AND DLT.DEVICE_PERMISSION=0 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
                                    + "      BEGIN  " + Environment.NewLine
                                    + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
                                    + "      END  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "    /* STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine
                                    + "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                                    + "     :COMPUTERGROUPNAME,  " + Environment.NewLine
                                    + "     :COMPUTERNAME,  " + Environment.NewLine
                                    + "     :USERNAME,  " + Environment.NewLine
                                    + "     :DEVICE_TYPE,  " + Environment.NewLine
                                    + "     :DEVICE_CATEGORY,  " + Environment.NewLine
                                    + "     :DEVICE_NAME,  " + Environment.NewLine
                                    + "     :ACCESS_DATE,  " + Environment.NewLine
                                    + "     :ACCESS_TIME  " + Environment.NewLine
                                    + "     DO  " + Environment.NewLine
                                    + "     BEGIN  " + Environment.NewLine
                                    + "       SUSPEND;  " + Environment.NewLine
                                    + "     END  " + Environment.NewLine
                                    + " END;";


            return strQery;
        }

        /// <summary>
        /// Returns the ALTER PROCEDURE text for the user-mode report limited to DEVICE_PERMISSION =
        /// 0. It pairs with DEVICES_ALLOWED_USERMODE_AP the way the two PC-mode permission reports
        /// pair.
        /// </summary>
        public string DEVICES_BLOCKED_USERMODE_AP()
        {

            // Groups are matched through USER_TABLE.GROUP_ID with GROUP_TYPE 1, and
            // DLT.DEVICE_PERMISSION = 0 is fixed before STRCONDITION. Like the other five report
            // texts it is an ALTER, so it fails when no procedure of this name exists. The dynamic
            // SELECT's nine columns fill the INTO variables by position, so reordering the SELECT
            // list without the INTO list would put values into the wrong outputs.
            string strQery = " ALTER PROCEDURE DEVICES_BLOCKED_USERMODE_AP(  " + Environment.NewLine
                                    + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine
                                    + " RETURNS(  " + Environment.NewLine
                                    + "   GROUPPARENT VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERGROUPNAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   COMPUTERNAME VARCHAR(31) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_TYPE VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_CATEGORY VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   DEVICE_NAME VARCHAR(250) CHARACTER SET NONE,  " + Environment.NewLine
                                    + "   ACCESS_DATE TIMESTAMP,  " + Environment.NewLine
                                    + "   ACCESS_TIME TIMESTAMP)  " + Environment.NewLine
                                    + " AS  " + Environment.NewLine
                                    + " DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
                                    + " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine
                                    + " BEGIN  " + Environment.NewLine
                                    + "      STRTIME = '';  " + Environment.NewLine
                                    + "           STR = 'SELECT (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID=GT.PARENT_ID) AS '  " + Environment.NewLine
                                    + "            || 'GROUPPARENT, GT.GROUP_NAME, COMPUTER_NAME, USER_NAME, DEVICE_TYPE,DEVICE_CATEGORY,DEVICE_NAME,ACCESS_TIME AS ACCESS_DATE, ACCESS_TIME  AS ACCESS_TIME '  " + Environment.NewLine
                                    + "            || 'FROM GROUP_TABLE GT, COMPUTER_TABLE, DEVICE_LOG_TABLE DLT, USER_TABLE,COMPUTER_USER_TABLE CUT ,COMPUTER_FEATURES CF '  " + Environment.NewLine
                                    + "            || 'WHERE GT.GROUP_ID = USER_TABLE.GROUP_ID AND GT.GROUP_TYPE=1 AND  CF.COMPUTER_ID= CUT.COMPUTER_ID  AND CF.EAP=1 AND '  " + Environment.NewLine
                                    + "            || 'DLT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID  AND  CUT.USER_ID=USER_TABLE.USER_ID '  " + Environment.NewLine
                                    + "            || 'AND DLT.DEVICE_PERMISSION=0 AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' || :STRCONDITION;  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "      IF (STRTIME <> '') THEN  " + Environment.NewLine
                                    + "      BEGIN  " + Environment.NewLine
                                    + "           STR = STR || ' AND(' || STRTIME || ')';  " + Environment.NewLine
                                    + "      END  " + Environment.NewLine
                                    + "   " + Environment.NewLine
                                    + "     /*STR = STR || ' ORDER BY 1, 2, 3, 4, 5 ASC ';*/  " + Environment.NewLine
                                    + "     STR = STR || ' ORDER BY 8 DESC ';  " + Environment.NewLine
                                    + "       " + Environment.NewLine
                                    + "     FOR EXECUTE STATEMENT (STR) INTO :GROUPPARENT,  " + Environment.NewLine
                                    + "     :COMPUTERGROUPNAME,  " + Environment.NewLine
                                    + "     :COMPUTERNAME,  " + Environment.NewLine
                                    + "     :USERNAME,  " + Environment.NewLine
                                    + "     :DEVICE_TYPE,  " + Environment.NewLine
                                    + "     :DEVICE_CATEGORY,  " + Environment.NewLine
                                    + "     :DEVICE_NAME,  " + Environment.NewLine
                                    + "     :ACCESS_DATE,  " + Environment.NewLine
                                    + "     :ACCESS_TIME  " + Environment.NewLine
                                    + "     DO  " + Environment.NewLine
                                    + "     BEGIN  " + Environment.NewLine
                                    + "       SUSPEND;  " + Environment.NewLine
                                    + "     END  " + Environment.NewLine
                                    + " END;";


            return strQery;
        }

        /// <summary>
        /// Returns a CREATE PROCEDURE text for a selectable procedure that lists the distinct
        /// COMPUTER_IDs matching a caller-supplied condition, using either a user-based or a
        /// computer-based group join. Because it is a CREATE, executing it fails when a procedure
        /// of this name already exists.
        /// </summary>
        public string DEVICE_GET_COMPUTER_ID_AP()
        {
            // CUSTOM_TYPE 1 joins groups through USER_TABLE.GROUP_ID; any other value, 0 or NULL
            // included, joins through COMPUTER_TABLE.GROUP_ID. Neither query tests GROUP_TYPE or
            // COMPUTER_FEATURES, so such limits must come through STRCONDITION. It is appended
            // after a trailing space and must be empty or start with AND; NULL makes STRQRY NULL.
            // DISTINCT returns each computer once. Example: CUSTOM_TYPE 0 with ' AND
            // GT.GROUP_ID=5' yields the computers in group 5 that have at least one
            // COMPUTER_USER_TABLE entry.
            string _strQry = " CREATE PROCEDURE DEVICE_GET_COMPUTER_ID_AP(  " + Environment.NewLine
                         + "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine
                         + "   CUSTOM_TYPE SMALLINT)  " + Environment.NewLine
                         + " RETURNS(  " + Environment.NewLine
                         + "   COMPUTER_ID INTEGER)  " + Environment.NewLine
                         + " AS  " + Environment.NewLine
                         + " DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine
                         + " BEGIN  " + Environment.NewLine
                         + "     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine
                         + "     BEGIN  " + Environment.NewLine
                         + "     /* USER MODE */  " + Environment.NewLine
                         + "     STRQRY =   'SELECT DISTINCT CUT.COMPUTER_ID FROM  GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine
                         + "                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine
                         + "                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';  " + Environment.NewLine
                         + "     END  " + Environment.NewLine
                         + "     ELSE  " + Environment.NewLine
                         + "     BEGIN  " + Environment.NewLine
                         + "     /* PC MODE */  " + Environment.NewLine
                         + "     STRQRY =   'SELECT DISTINCT CUT.COMPUTER_ID FROM GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE ,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine
                         + "                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine
                         + "                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';  " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     END  " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine
                         + "   " + Environment.NewLine
                         + "     FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTER_ID DO  " + Environment.NewLine
                         + "     BEGIN  " + Environment.NewLine
                         + "       SUSPEND;  " + Environment.NewLine
                         + "     END  " + Environment.NewLine
                         + " END;";

            // When nothing matches, the FOR loop never reaches SUSPEND and the caller gets no
            // rows. The singleton-based procedures, by contrast, return one row of NULLs.
            return _strQry;
        }
    }
}
