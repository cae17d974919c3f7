/*
 * Builds, as plain strings, the Firebird SQL statements for one schema upgrade step: new bodies
 * for three existing scheduling procedures on INTERNET_TABLE, two tracking flags on SETTINGS_TABLE
 * with a setter for each and a shared getter, a USB report flag on GROUP_SETTINGS_TABLE with its
 * procedures, and a new USB_FILE_TABLE with its key, foreign key, generator and id trigger. No
 * method runs anything or keeps state; each returns one statement, joined line by line with
 * Environment.NewLine, for a caller to execute. Order matters when they run: a table or column
 * must exist before any procedure, comment, constraint or trigger that names it, and the generator
 * must exist before the trigger that calls GEN_ID on it.
 */
namespace CalnoRa
{
	public partial class clsUpgrade_4_2_0_0
	{

		/// <summary>
		/// Returns an ALTER PROCEDURE statement, so TIMER_SET_BC must already exist in the
		/// database. It switches an INTERNET_TABLE row to schedule type 3 with TIMER_STARTTIME set
		/// to the current timestamp, the given timer type and period, and both quota fields set to
		/// 0. OBJECT_ID = 0 takes the first branch, which keys every update by GROUP_ID; any other
		/// value keys the INTERNET_TABLE and first GROUP_TABLE updates by OBJECT_ID instead.
		/// </summary>
		public string TIMER_SET_BC()
		{

			// In both branches the copy of SCHEDULE_TYPE into PREV_SCHEDULE_TYPE runs before the
			// update that writes 3, so the saved type is the one in force before the call;
			// reversed, it would save 3. Example: OBJECT_ID 0, GROUP_ID 5, OBJECT_TYPE 1 marks row
			// (5,1), sets ENABLE_GROUP_SETTINGS on group 5 and clears ENABLE_COMPUTER_SETTINGS for
			// its computers. In the second branch INTGROUP starts NULL and a SELECT INTO finding
			// no COMPUTER_ID leaves it so, which skips clearing that group's flag. Member flags
			// are set to 1 for GROUP_ID, and other OBJECT_TYPE values touch no member table.
			return  " ALTER PROCEDURE TIMER_SET_BC(  " + System.Environment.NewLine +  
				"   GROUP_ID INTEGER,  " + System.Environment.NewLine +  
				"   OBJECT_ID INTEGER,  " + System.Environment.NewLine +  
				"   OBJECT_TYPE SMALLINT,  " + System.Environment.NewLine +
				"   TIMER_TYPE INTEGER,  " + System.Environment.NewLine + 
				"   TIMER_PERIOD TIMESTAMP)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" DECLARE VARIABLE INTGROUP INTEGER;  " + System.Environment.NewLine +
				" BEGIN  " + System.Environment.NewLine +
				" /*keeps previops schedule*/  " + System.Environment.NewLine +  
				" IF (OBJECT_ID=0) THEN  " + System.Environment.NewLine + 
				"    BEGIN  " + System.Environment.NewLine + 
				"      UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine +
				"      UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      SCHEDULE_TYPE = 3,  " + System.Environment.NewLine + 
				"      TIMER_STARTTIME=current_timestamp,  " + System.Environment.NewLine + 
				"      TIMER_TYPE = :TIMER_TYPE,  " + System.Environment.NewLine + 
				"      TIMER_PERIOD = :TIMER_PERIOD,  " + System.Environment.NewLine + 
				"      QUOTA_ON=0,  " + System.Environment.NewLine + 
				"      TEMP_QUOTA=0  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine +
				"   " + System.Environment.NewLine +  
				"       UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  " + System.Environment.NewLine + 
				"      /* disabling computers scheduler settings */  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"         IF(OBJECT_TYPE=1) THEN  " + System.Environment.NewLine + 
				"           BEGIN  " + System.Environment.NewLine + 
				"             UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " + System.Environment.NewLine + 
				"             WHERE (GROUP_ID = :GROUP_ID);  " + System.Environment.NewLine + 
				"           END  " + System.Environment.NewLine + 
				"          ELSE IF (OBJECT_TYPE=2) THEN  " + System.Environment.NewLine + 
				"            BEGIN  " + System.Environment.NewLine + 
				"              UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " + System.Environment.NewLine + 
				"              WHERE (GROUP_ID = :GROUP_ID);  " + System.Environment.NewLine + 
				"            END  " + System.Environment.NewLine + 
				"     END  " + System.Environment.NewLine + 
				" ELSE  " + System.Environment.NewLine + 
				"     BEGIN  " + System.Environment.NewLine + 
				"      UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine +
				"      UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      SCHEDULE_TYPE = 3,  " + System.Environment.NewLine + 
				"      TIMER_STARTTIME=current_timestamp,  " + System.Environment.NewLine + 
				"      TIMER_TYPE = :TIMER_TYPE,  " + System.Environment.NewLine + 
				"      TIMER_PERIOD = :TIMER_PERIOD,  " + System.Environment.NewLine + 
				"      QUOTA_ON=0,  " + System.Environment.NewLine + 
				"      TEMP_QUOTA=0  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine +
				"   " + System.Environment.NewLine +  
				"      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;  " + System.Environment.NewLine +
				"   " + System.Environment.NewLine +  
				"   " + System.Environment.NewLine +  
				"      SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + System.Environment.NewLine +
				"      IF (INTGROUP IS NOT NULL ) THEN  " + System.Environment.NewLine +  
				"       BEGIN  " + System.Environment.NewLine + 
				"         UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + System.Environment.NewLine + 
				"       END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"       IF(OBJECT_TYPE=1) THEN  " + System.Environment.NewLine + 
				"           BEGIN  " + System.Environment.NewLine + 
				"             UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + System.Environment.NewLine + 
				"             WHERE (GROUP_ID = :GROUP_ID);  " + System.Environment.NewLine + 
				"           END  " + System.Environment.NewLine + 
				"          ELSE IF (OBJECT_TYPE=2) THEN  " + System.Environment.NewLine + 
				"            BEGIN  " + System.Environment.NewLine + 
				"              UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + System.Environment.NewLine + 
				"              WHERE (GROUP_ID = :GROUP_ID);  " + System.Environment.NewLine + 
				"            END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine +  
				" END;"; 
		}
		/// <summary>
		/// Returns a new body for GROUP_SET_SCH_BC, keyed by OBJECT_ID and OBJECT_TYPE on
		/// INTERNET_TABLE. A nonzero SCHEDULE_TYPE argument is written with quotas off, after the
		/// current type is copied into PREV_SCHEDULE_TYPE if the two differ: current 3, saved 1,
		/// argument 2 ends as saved 3, current 2. If either stored value is NULL the &lt;&gt; test
		/// is not true and no copy is made. That path then sets the group flag where GROUP_ID
		/// equals OBJECT_ID and clears member flags of that group for OBJECT_TYPE 1 or 2.
		/// </summary>
		public string GROUP_SET_SCH_BC()
		{

			// With a zero argument the saved type is read again: any saved value other than 2 is
			// copied back into SCHEDULE_TYPE and only the group flag is set, leaving quotas and
			// member flags unchanged. A saved 2 writes 1 instead and also clears member flags as
			// the nonzero path does; a NULL saved value fails the <> 2 test and takes that same
			// path. The bare SCHEDULE_TYPE in the first IF is the input parameter, while
			// unprefixed names inside the UPDATEs are columns.
			return  " ALTER PROCEDURE GROUP_SET_SCH_BC(  " + System.Environment.NewLine +
				"   OBJECT_ID INTEGER,  " + System.Environment.NewLine + 
				"   OBJECT_TYPE INTEGER,  " +System.Environment.NewLine +
				"   SCHEDULE_TYPE SMALLINT)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" DECLARE VARIABLE CUR_SCHEDULE_TYPE SMALLINT;  " + System.Environment.NewLine + 
				" DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				" SELECT SCHEDULE_TYPE, PREV_SCHEDULE_TYPE FROM INTERNET_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE INTO :CUR_SCHEDULE_TYPE, PREV_SCHEDULE_TYPE;  " + System.Environment.NewLine + 
				" IF (SCHEDULE_TYPE<>0) THEN  /* enables scheduler */  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				"      IF (CUR_SCHEDULE_TYPE <> PREV_SCHEDULE_TYPE) THEN  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
				"      UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      PREV_SCHEDULE_TYPE = SCHEDULE_TYPE  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine + 
				"      AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"      END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      SCHEDULE_TYPE = :SCHEDULE_TYPE,  " + System.Environment.NewLine + 
				"      QUOTA_ON=0,  " + System.Environment.NewLine + 
				"      TEMP_QUOTA=0  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine + 
				"      AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      UPDATE GROUP_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      ENABLE_GROUP_SETTINGS=1  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      GROUP_ID = :OBJECT_ID;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"     IF(OBJECT_TYPE=1)THEN  " + System.Environment.NewLine + 
				"     BEGIN  " + System.Environment.NewLine + 
				"     UPDATE COMPUTER_TABLE  " + System.Environment.NewLine + 
				"       SET  " + System.Environment.NewLine + 
				"       ENABLE_COMPUTER_SETTINGS = 0  " + System.Environment.NewLine + 
				"       WHERE  " + System.Environment.NewLine + 
				"       (GROUP_ID = :OBJECT_ID);  " + System.Environment.NewLine + 
				"     END  " + System.Environment.NewLine + 
				"     ELSE IF (OBJECT_TYPE=2) THEN  " + System.Environment.NewLine + 
				"     BEGIN  " + System.Environment.NewLine + 
				"     UPDATE USER_TABLE  " + System.Environment.NewLine + 
				"       SET  " + System.Environment.NewLine + 
				"       ENABLE_USER_SETTINGS = 0  " + System.Environment.NewLine + 
				"       WHERE  " + System.Environment.NewLine + 
				"       (GROUP_ID = :OBJECT_ID);  " + System.Environment.NewLine + 
				"     END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				" END  " + System.Environment.NewLine + 
				" ELSE /* disables scheduler */  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				"      SELECT PREV_SCHEDULE_TYPE FROM INTERNET_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE  INTO :PREV_SCHEDULE_TYPE;  " + System.Environment.NewLine + 
				"      IF (PREV_SCHEDULE_TYPE <> 2) THEN  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
				"      UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      SCHEDULE_TYPE=PREV_SCHEDULE_TYPE  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine + 
				"      AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      UPDATE GROUP_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      ENABLE_GROUP_SETTINGS=1  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      GROUP_ID = :OBJECT_ID;  " + System.Environment.NewLine + 
				"      END  " + System.Environment.NewLine + 
				"      ELSE  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
				"      UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      SCHEDULE_TYPE=1  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"       OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine + 
				"      AND OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      UPDATE GROUP_TABLE  " + System.Environment.NewLine + 
				"      SET  " + System.Environment.NewLine + 
				"      ENABLE_GROUP_SETTINGS=1  " + System.Environment.NewLine + 
				"      WHERE  " + System.Environment.NewLine + 
				"      GROUP_ID = :OBJECT_ID;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      IF(OBJECT_TYPE=1)THEN  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
                "      UPDATE COMPUTER_TABLE  " + System.Environment.NewLine + 
                "       SET  " + System.Environment.NewLine + 
                "       ENABLE_COMPUTER_SETTINGS = 0  " + System.Environment.NewLine + 
                "       WHERE  " + System.Environment.NewLine + 
				"       (GROUP_ID = :OBJECT_ID);  " + System.Environment.NewLine +
				"      END  " + System.Environment.NewLine + 
				"      ELSE IF (OBJECT_TYPE=2) THEN  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
                "      UPDATE USER_TABLE  " + System.Environment.NewLine + 
                "       SET  " + System.Environment.NewLine + 
                "       ENABLE_USER_SETTINGS = 0  " + System.Environment.NewLine + 
                "       WHERE  " + System.Environment.NewLine + 
				"       (GROUP_ID = :OBJECT_ID);  " + System.Environment.NewLine +
				"      END  " + System.Environment.NewLine + 
				"     END  " + System.Environment.NewLine + 
				" END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine +  
				" END;";
		}

		/// <summary>
		/// Returns a new body for SET_INTERNET_ONOFF, which stores INT_ON on the INTERNET_TABLE
		/// row, forces SCHEDULE_TYPE to 1 with quotas off and keeps the former type in
		/// PREV_SCHEDULE_TYPE. SUSPEND hands back a single row whose RET_VAL is 1 only for
		/// OBJECT_TYPE 0 and stays 0 for every other type, including types that change no member
		/// table.
		/// </summary>
		public string SET_INTERNET_ONOFF()
		{

			// The old type is read into the local SCHEDULE_TYPE before the UPDATE; in the SET,
			// :SCHEDULE_TYPE is that variable and the bare name is the column, so
			// PREV_SCHEDULE_TYPE receives the pre-call value. With no matching row the variable
			// stays NULL and the UPDATE, with the same WHERE, changes nothing. For OBJECT_TYPE 0
			// the group flag is set only where GROUP_TYPE is also 0 and every computer and user in
			// the group is cleared; types 1 and 2 enable the single computer or user whose id is
			// OBJECT_ID.
			return  " ALTER PROCEDURE SET_INTERNET_ONOFF(  " + System.Environment.NewLine + 
				"   OBJECT_ID INTEGER,  " + System.Environment.NewLine + 
				"   INT_ON INTEGER,  " + System.Environment.NewLine + 
				"   OBJECT_TYPE INTEGER)  " + System.Environment.NewLine + 
				" RETURNS(  " + System.Environment.NewLine + 
				"   RET_VAL INTEGER)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" DECLARE VARIABLE SCHEDULE_TYPE INTEGER;  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine +
				" RET_VAL=0;  " + System.Environment.NewLine +  
				"   " + System.Environment.NewLine + 
				" SELECT SCHEDULE_TYPE FROM INTERNET_TABLE WHERE  OBJECT_ID=:OBJECT_ID  AND  OBJECT_TYPE=:OBJECT_TYPE INTO :SCHEDULE_TYPE;  " + System.Environment.NewLine +
				"   " + System.Environment.NewLine + 
				"   IF (OBJECT_TYPE=0) THEN  " + System.Environment.NewLine + 
				"    BEGIN  " + System.Environment.NewLine + 
				"     UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"     SET  " + System.Environment.NewLine + 
				"     PREV_SCHEDULE_TYPE=:SCHEDULE_TYPE,  " + System.Environment.NewLine + 
				"     SCHEDULE_TYPE=1,INTERNET_ON=:INT_ON,QUOTA_ON=0,TEMP_QUOTA=0  " + System.Environment.NewLine + 
				"     WHERE  " + System.Environment.NewLine + 
				"     OBJECT_ID=:OBJECT_ID  " + System.Environment.NewLine + 
				"     AND  " + System.Environment.NewLine + 
				"     OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"     UPDATE GROUP_TABLE  " + System.Environment.NewLine + 
				"     SET  " + System.Environment.NewLine + 
				"     ENABLE_GROUP_SETTINGS=1  " + System.Environment.NewLine + 
				"     WHERE  " + System.Environment.NewLine + 
				"     GROUP_ID = :OBJECT_ID  " + System.Environment.NewLine + 
				"     AND  " + System.Environment.NewLine + 
				"     GROUP_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"     UPDATE COMPUTER_TABLE  " + System.Environment.NewLine + 
				"     SET  " + System.Environment.NewLine + 
				"     ENABLE_COMPUTER_SETTINGS = 0  " + System.Environment.NewLine + 
				"     WHERE  " + System.Environment.NewLine + 
				"     (GROUP_ID = :OBJECT_ID);  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"     UPDATE USER_TABLE  " + System.Environment.NewLine + 
				"     SET  " + System.Environment.NewLine + 
				"     ENABLE_USER_SETTINGS = 0  " + System.Environment.NewLine + 
				"     WHERE  " + System.Environment.NewLine + 
				"     (GROUP_ID = :OBJECT_ID);  " + System.Environment.NewLine +
				"   " + System.Environment.NewLine +  
				"    RET_VAL=1;  " + System.Environment.NewLine + 
				"    END  " + System.Environment.NewLine + 
				"   ELSE  " + System.Environment.NewLine + 
				"    BEGIN  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine +  
				"   " + System.Environment.NewLine + 
				"     UPDATE INTERNET_TABLE  " + System.Environment.NewLine + 
				"     SET  " + System.Environment.NewLine + 
				"     PREV_SCHEDULE_TYPE=:SCHEDULE_TYPE,  " + System.Environment.NewLine + 
				"     SCHEDULE_TYPE=1,INTERNET_ON=:INT_ON,QUOTA_ON=0,TEMP_QUOTA=0  " + System.Environment.NewLine + 
				"     WHERE  " + System.Environment.NewLine + 
				"     OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine + 
				"     AND  " + System.Environment.NewLine + 
				"     OBJECT_TYPE=:OBJECT_TYPE;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"      IF (OBJECT_TYPE=1) THEN  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
				"       UPDATE COMPUTER_TABLE  " + System.Environment.NewLine + 
				"       SET  " + System.Environment.NewLine + 
				"       ENABLE_COMPUTER_SETTINGS = 1  " + System.Environment.NewLine + 
				"       WHERE  " + System.Environment.NewLine + 
				"       (COMPUTER_ID = :OBJECT_ID);  " + System.Environment.NewLine + 
				"      END  " + System.Environment.NewLine + 
				"      IF (OBJECT_TYPE=2) THEN  " + System.Environment.NewLine + 
				"      BEGIN  " + System.Environment.NewLine + 
				"       UPDATE USER_TABLE  " + System.Environment.NewLine + 
				"       SET  " + System.Environment.NewLine + 
				"       ENABLE_USER_SETTINGS = 1  " + System.Environment.NewLine + 
				"       WHERE  " + System.Environment.NewLine + 
				"       (USER_ID = :OBJECT_ID);  " + System.Environment.NewLine + 
				"      END  " + System.Environment.NewLine + 
				"    END  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				" SUSPEND;  " + System.Environment.NewLine + 
				" END;";
		}

		/// <summary>
		/// Adds the URL tracking flag, default 1, that SETTINGS_SET_ENABLE_URL_TRACK and
		/// SETTINGS_GET_REPORT_OPTIONS use; it has to run before those procedures are created,
		/// because Firebird resolves column names when it compiles a procedure.
		/// </summary>
		public string ALTER_SETTINGS_TABLE_ENABLE_URL_TRACKING()
		{
			return "ALTER TABLE SETTINGS_TABLE ADD ENABLE_URL_TRACKING SMALLINT DEFAULT 1;";
		}
		/// <summary>
		/// Adds the BW tracking flag the same way, but with default 0, and it has the same ordering
		/// rule relative to the procedures that name it.
		/// </summary>
		public string ALTER_SETTINGS_TABLE_ENABLE_BW_TRACKING()
		{
			return "ALTER TABLE SETTINGS_TABLE ADD ENABLE_BW_TRACKING SMALLINT DEFAULT 0;";
		}

		/// <summary>
		/// Creates a setter whose UPDATE has no WHERE clause, so it writes the flag on every
		/// SETTINGS_TABLE row; on an empty table it changes nothing and raises no error.
		/// </summary>
		public string SETTINGS_SET_ENABLE_URL_TRACK()
		{

			return  " CREATE PROCEDURE SETTINGS_SET_ENABLE_URL_TRACK(  " + System.Environment.NewLine + 
				"   URL_TRACKING SMALLINT)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				" UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=:URL_TRACKING;  " + System.Environment.NewLine +  
				" SUSPEND;  " + System.Environment.NewLine + 
				" END;";
		}

		/// <summary>
		/// Creates the BW counterpart of the URL setter; it likewise writes ENABLE_BW_TRACKING on
		/// every SETTINGS_TABLE row.
		/// </summary>
		public string SETTINGS_SET_ENABLE_BW_TRACK()
		{

			return  " CREATE PROCEDURE SETTINGS_SET_ENABLE_BW_TRACK(  " + System.Environment.NewLine + 
				"   BW_TRACKING SMALLINT)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				" UPDATE SETTINGS_TABLE SET ENABLE_BW_TRACKING=:BW_TRACKING;  " + System.Environment.NewLine +  
				" SUSPEND;  " + System.Environment.NewLine + 
				"END;";
		}

		/// <summary>
		/// Creates a getter that returns both flags as one row. Both outputs are preset to 0, and a
		/// Firebird SELECT INTO that finds no row leaves them unchanged, so an empty SETTINGS_TABLE
		/// reports 0 and 0. A stored NULL overwrites the preset with NULL, and more than one row
		/// makes the singleton SELECT raise an error.
		/// </summary>
		public string SETTINGS_GET_REPORT_OPTIONS()
		{

			return  " CREATE PROCEDURE SETTINGS_GET_REPORT_OPTIONS  " + System.Environment.NewLine + 
				" RETURNS(  " + System.Environment.NewLine + 
				"   URL_TRACKING SMALLINT,  " + System.Environment.NewLine + 
				"   BW_TRACKING SMALLINT)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				" URL_TRACKING=0;  " + System.Environment.NewLine +  
				" BW_TRACKING=0;  " + System.Environment.NewLine +  
				" SELECT ENABLE_URL_TRACKING,ENABLE_BW_TRACKING FROM SETTINGS_TABLE INTO :URL_TRACKING,:BW_TRACKING;  " + System.Environment.NewLine +  
				" SUSPEND;  " + System.Environment.NewLine + 
				" END;";
		}

		/// <summary>
		/// Adds the per-group USB report flag, default 0; both GROUP_*_AP_REPORT_OPTIONS_AP
		/// procedures name it, so it must exist before they are created.
		/// </summary>
		public string ALTER_GROUP_SETTINGS_TABLE_ENABLE_USB_REPORT()
		{
			return "ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_USB_REPORT SMALLINT DEFAULT 0;";
		}

		/// <summary>
		/// Creates a procedure that writes both report flags for one group, then sets that group's
		/// ENABLE_GROUP_SETTINGS and clears the settings flag on every computer and every user in
		/// it, without checking any object type. ENABLE_DEVICE_REPORT must already be a column of
		/// GROUP_SETTINGS_TABLE. If the group has no GROUP_SETTINGS_TABLE row, no flags are
		/// inserted, yet the other three updates still run.
		/// </summary>
		public string GROUP_SET_AP_REPORT_OPTIONS_AP()
		{

			return  " CREATE PROCEDURE GROUP_SET_AP_REPORT_OPTIONS_AP(  " + System.Environment.NewLine + 
				"   GROUP_ID INTEGER,  " + System.Environment.NewLine + 
				"   ENABLE_DEVICE_REPORT SMALLINT,  " + System.Environment.NewLine + 
				"   ENABLE_USB_REPORT SMALLINT)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				"          UPDATE GROUP_SETTINGS_TABLE  " + System.Environment.NewLine + 
				"          SET  " + System.Environment.NewLine + 
				"          ENABLE_DEVICE_REPORT=:ENABLE_DEVICE_REPORT,  " + System.Environment.NewLine + 
				"          ENABLE_USB_REPORT=:ENABLE_USB_REPORT  " + System.Environment.NewLine + 
				"          WHERE  " + System.Environment.NewLine + 
				"          GROUP_ID = :GROUP_ID;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"          UPDATE GROUP_TABLE  " + System.Environment.NewLine + 
				"          SET  " + System.Environment.NewLine + 
				"          ENABLE_GROUP_SETTINGS=1  " + System.Environment.NewLine + 
				"          WHERE  " + System.Environment.NewLine + 
				"          GROUP_ID = :GROUP_ID;  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"          UPDATE COMPUTER_TABLE  " + System.Environment.NewLine + 
				"          SET  " + System.Environment.NewLine + 
				"          ENABLE_COMPUTER_SETTINGS = 0  " + System.Environment.NewLine + 
				"          WHERE  " + System.Environment.NewLine + 
				"          (GROUP_ID = :GROUP_ID);  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				"          UPDATE USER_TABLE  " + System.Environment.NewLine + 
				"          SET  " + System.Environment.NewLine + 
				"          ENABLE_USER_SETTINGS = 0  " + System.Environment.NewLine + 
				"          WHERE  " + System.Environment.NewLine + 
				"          (GROUP_ID = :GROUP_ID);  " + System.Environment.NewLine + 
				"   " + System.Environment.NewLine + 
				" SUSPEND;  " + System.Environment.NewLine + 
				" END;";
		}

		/// <summary>
		/// Creates the matching reader, which returns one row per call; when no row matches
		/// GROUP_ID, the outputs keep their initial NULL values instead of raising an error.
		/// </summary>
		public string GROUP_GET_AP_REPORT_OPTIONS_AP()
		{

			return  " CREATE PROCEDURE GROUP_GET_AP_REPORT_OPTIONS_AP(  " + System.Environment.NewLine + 
				"   GROUP_ID INTEGER)  " + System.Environment.NewLine + 
				" RETURNS(  " + System.Environment.NewLine + 
				"   ENABLE_DEVICE_REPORT SMALLINT,  " + System.Environment.NewLine + 
				"   ENABLE_USB_REPORT SMALLINT)  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				"       SELECT ENABLE_DEVICE_REPORT,ENABLE_USB_REPORT FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :GROUP_ID  " + System.Environment.NewLine + 
				"       INTO :ENABLE_DEVICE_REPORT,:ENABLE_USB_REPORT;  " + System.Environment.NewLine + 
				" SUSPEND;  " + System.Environment.NewLine + 
				" END;";
		}

		/// <summary>
		/// Creates USB_FILE_TABLE, whose rows pair a COMPUTER_USER_ID with a drive, file name,
		/// former name, path, extension, size, time, device value, operation code and type code.
		/// USB_FILE_ID is NOT NULL, which the later primary key needs. FILE_SIZE is text, so
		/// ordering by it compares strings: '9' sorts after '10'.
		/// </summary>
		public string CREATE_TABLE_USB_FILE_TABLE()
		{

			return  " CREATE TABLE USB_FILE_TABLE (  " + System.Environment.NewLine + 
				"   USB_FILE_ID INTEGER NOT NULL,  " + System.Environment.NewLine + 
				"   USB_DRIVE VARCHAR(10) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine + 
				"   COMPUTER_USER_ID INTEGER,  " + System.Environment.NewLine + 
				"   FILE_NAME VARCHAR(100) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine + 
				"   FILE_OPERATION SMALLINT,  " + System.Environment.NewLine + 
				"   FILE_TIME TIMESTAMP,  " + System.Environment.NewLine + 
				"   FILE_SIZE VARCHAR(20),  " + System.Environment.NewLine + 
				"   FILE_OLD VARCHAR(100) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine + 
				"   FILE_TYPE SMALLINT,  " + System.Environment.NewLine + 
				"   FILE_PATH VARCHAR(253) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine + 
				"   FILE_EXT VARCHAR(15) CHARACTER SET NONE COLLATE NONE,  " + System.Environment.NewLine + 
				"  DEVICE_APR_ID VARCHAR(83) CHARACTER SET NONE COLLATE NONE);";
		}

		/// <summary>
		/// Stores the FILE_OPERATION code meanings as column metadata; it needs the table first and
		/// does not limit which values can be stored.
		/// </summary>
		public string USB_FILE_TABLE_FILE_OPERATION_DESC()
		{

			return  " COMMENT ON COLUMN USB_FILE_TABLE.FILE_OPERATION IS '0- create , 1- delete, 2- write, 3- rename';";
		}

		/// <summary>
		/// Adds the same kind of metadata for FILE_TYPE; no check constraint keeps the column to
		/// the described codes.
		/// </summary>
		public string USB_FILE_TABLE_FILE_TYPE_DESC()
		{

			return  " COMMENT ON COLUMN USB_FILE_TABLE.FILE_TYPE IS '0 - File,  1 - Directory';";
		}

		/// <summary>
		/// Keys the table on USB_FILE_ID; adding the key fails if the table already holds duplicate
		/// ids.
		/// </summary>
		public string USB_FILE_TABLE_ADD_PRIMARY_KEY()
		{
			return "ALTER TABLE USB_FILE_TABLE ADD PRIMARY KEY (USB_FILE_ID);";
		}

		/// <summary>
		/// Links each row to COMPUTER_USER_TABLE, whose COMPUTER_USER_ID must be a primary or
		/// unique key there. ON DELETE CASCADE removes the matching USB rows when a
		/// COMPUTER_USER_TABLE row is deleted. An insert whose COMPUTER_USER_ID matches nothing is
		/// rejected, while NULL is allowed.
		/// </summary>
		public string USB_FILE_TABLE_ADD_FK_USB_FILE_TABLE()
		{
			return "ALTER TABLE USB_FILE_TABLE ADD CONSTRAINT FK_USB_FILE_TABLE FOREIGN KEY (COMPUTER_USER_ID) REFERENCES COMPUTER_USER_TABLE(COMPUTER_USER_ID) ON DELETE CASCADE;";
		}

		/// <summary>
		/// Creates the generator that the insert trigger draws ids from; it must exist before
		/// BI_TRIGGER_USB_FILE_TABLE_ID is created.
		/// </summary>
		public string USB_FILE_TABLE_USB_FILE_ID_GEN()
		{
			return "CREATE GENERATOR USB_FILE_TABLE_USB_FILE_ID_GEN;";
		}

		/// <summary>
		/// Sets the generator to 0; GEN_ID with step 1 increments before it returns, so the first
		/// generated id is 1.
		/// </summary>
		public string USB_FILE_TABLE_USB_FILE_ID_GEN_SET()
		{
			return "SET GENERATOR USB_FILE_TABLE_USB_FILE_ID_GEN TO 0;";
		}

		/// <summary>
		/// Creates a before-insert trigger at position 0 that takes an id from the generator only
		/// when the insert leaves USB_FILE_ID NULL. An explicit id is kept and does not advance the
		/// generator, so after a row is inserted with id 3 while the generator is at 2, the next
		/// generated id 3 fails the primary key.
		/// </summary>
		public string BI_TRIGGER_USB_FILE_TABLE_ID()
		{

			return  " CREATE TRIGGER BI_TRIGGER_USB_FILE_TABLE_ID FOR USB_FILE_TABLE  " + System.Environment.NewLine + 
				" ACTIVE BEFORE INSERT  " + System.Environment.NewLine + 
				" POSITION 0  " + System.Environment.NewLine + 
				" AS  " + System.Environment.NewLine + 
				" BEGIN  " + System.Environment.NewLine + 
				"   IF (NEW.USB_FILE_ID IS NULL) THEN  " + System.Environment.NewLine + 
				"       NEW.USB_FILE_ID = GEN_ID(USB_FILE_TABLE_USB_FILE_ID_GEN, 1);  " + System.Environment.NewLine + 
				" END;";
		}
	}
}
