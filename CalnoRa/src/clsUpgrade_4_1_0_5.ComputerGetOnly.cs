/*
 * Builds and returns the text of a SQL statement that redefines the stored procedure
 * COMPUTER_GET_ONLY; the method only assembles the string and leaves running it to the caller.
 */
using System;

namespace CalnoRa {
	public partial class clsUpgrade_4_1_0_5 {
		/// <summary>
		/// Takes no input and reads no state, so every call returns the same script, with its lines
		/// joined by Environment.NewLine.
		/// </summary>
		public string COMPUTER_GET_ONLY ()
		{
			// The generated body selects rows from COMPUTER_TABLE whose COMPUTER_ID equals the
			// COMPUTERID argument and emits one output row per match through SUSPEND, so an
			// unknown id yields no rows. The group name comes from a subquery limited to
			// GROUP_TYPE=0 and is null when no such group matches. The INTO targets must stay in
			// the same order as the SELECT columns, or values land in the wrong outputs.
			// CONNECTIONSTATUS is 'Not Connected' only when CONNECTION_STATUS is 0; any other
			// value, including null (since NULL=0 is not true), gives 'Connected'.
			return " ALTER PROCEDURE COMPUTER_GET_ONLY(  " + Environment.NewLine
				+ "   COMPUTERID INTEGER)  " + Environment.NewLine
				+ " RETURNS(  " + Environment.NewLine + "   GROUP_ID INTEGER,  "
				+ Environment.NewLine + "   COMPUTER_ID INTEGER,  "
				+ Environment.NewLine
				+ "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  "
				+ Environment.NewLine
				+ "   COMPUTER_KEY VARCHAR(50) CHARACTER SET NONE,  "
				+ Environment.NewLine
				+ "   GROUPNAME VARCHAR(50) CHARACTER SET NONE,  "
				+ Environment.NewLine
				+ "   IP_ADDRESS VARCHAR(64) CHARACTER SET NONE,  "
				+ Environment.NewLine + "   CONNECTION_STATUS INTEGER,  "
				+ Environment.NewLine
				+ "   CONNECTIONSTATUS VARCHAR(50) CHARACTER SET NONE,  "
				+ Environment.NewLine
				+ "   ALIAS VARCHAR(63) CHARACTER SET NONE,  "
				+ Environment.NewLine
				+ "   CLIENT_VERSION VARCHAR(25) CHARACTER SET NONE,  "
				+ Environment.NewLine + "   LAST_CONNECTED TIMESTAMP,  "
				+ Environment.NewLine + "   LAST_DISCONNECTED TIMESTAMP)  "
				+ Environment.NewLine + " AS  " + Environment.NewLine
				+ " /*DECLARE VARIABLE LAST_CONNECTED TIMESTAMP;  "
				+ Environment.NewLine
				+ " DECLARE VARIABLE LAST_DISCONNECTED TIMESTAMP;*/  "
				+ Environment.NewLine + " BEGIN  " + Environment.NewLine
				+ " /* GETS DETAILS OF ONE SELECTED COMPUTER  */  "
				+ Environment.NewLine + "   " + Environment.NewLine
				+ " FOR   SELECT S.GROUP_ID, S.COMPUTER_ID, S.COMPUTER_NAME, S.COMPUTER_KEY, (SELECT G.GROUP_NAME FROM GROUP_TABLE G WHERE G.GROUP_ID= S.GROUP_ID AND GROUP_TYPE=0),  "
				+ Environment.NewLine
				+ "       S.IP_ADDRESS, S.CONNECTION_STATUS, S.LAST_CONNECTED, S.LAST_DISCONNECTED, S.COMPUTER_ALIAS,S.CLIENT_VERSION  "
				+ Environment.NewLine
				+ "       FROM COMPUTER_TABLE S WHERE S.COMPUTER_ID = :COMPUTERID  "
				+ Environment.NewLine
				+ "       INTO :GROUP_ID,:COMPUTER_ID, :COMPUTER_NAME, :COMPUTER_KEY, :GROUPNAME, :IP_ADDRESS, :CONNECTION_STATUS, :LAST_CONNECTED, :LAST_DISCONNECTED, :ALIAS,:CLIENT_VERSION  "
				+ Environment.NewLine + " DO  " + Environment.NewLine + " BEGIN  "
				+ Environment.NewLine
				+ "      IF (CONNECTION_STATUS=0) THEN  " + Environment.NewLine
				+ "      BEGIN  " + Environment.NewLine
				+ "      CONNECTIONSTATUS='Not Connected';  " + Environment.NewLine
				+ "     /* IP_ADDRESS='';  " + Environment.NewLine
				+ "      CLIENT_VERSION='';*/  " + Environment.NewLine
				+ "      END  " + Environment.NewLine + "      ELSE  "
				+ Environment.NewLine + "      BEGIN  " + Environment.NewLine
				+ "      CONNECTIONSTATUS='Connected';  " + Environment.NewLine
				+ "      END  " + Environment.NewLine + "      SUSPEND;  "
				+ Environment.NewLine + " END  " + Environment.NewLine
				+ "   " + Environment.NewLine + " END;";
		}
	}
}
