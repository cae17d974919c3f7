/*
 * Copies group data from a source database into a target database, switching Config.g_isdbFBorSQL
 * before each GeneralMethods query: it is 0 for the source selects and for the MIGRATIONTABLE
 * insert, and Config.g_intDataBaseType for the writes. InsertIntoGroupTable recreates the groups
 * through stored procedures and records each old and new group ID in MIGRATIONTABLE.
 * UpdateTriggerTables then applies per-group settings to rows already in the target, and
 * InsertGroupTables copies category, executable, file, URL, list and schedule tables. Every table
 * has a Fetch method that selects source rows, mostly joined to GROUP_TABLE for the group's name
 * and type, and a paired Insert or Update method that writes them. Target IDs can differ from
 * source IDs, so rows are re-linked by looking up names, types, URLs or schedule contents in the
 * target, which requires referenced rows to be written first.
 */
using obviTor = DBCompression.obviTor;
using System;
using System.Data;
using System.Windows.Forms;

namespace FBtoSQL.MigrateTables
{
	/// <summary>
	/// Holds no fields. Each method creates its own GeneralMethods and shares state with the others
	/// only through Config's static values and the two databases, so the order of calls and the
	/// flag value left behind by one method decide what the next one sees.
	/// </summary>
	public class clsGroupTable
	{
		/// <summary>
		/// Recreates each source group in the target and returns true. Failure is reported through
		/// Config.g_blnResult and Config.g_cSTRTABLES, because blnResult is never set to false. For
		/// each row the method resolves the parent in the target, creates a group from its type and
		/// parent with GROUP_PUT_NEW, names it with GROUP_SET_NAME, looks the new ID up again by
		/// name and type, and stores the old and new IDs in MIGRATIONTABLE.
		/// </summary>
		public bool InsertIntoGroupTable()
		{
			bool blnResult = true;
			GeneralMethods gm = new GeneralMethods();
			gm.UpdateUI_Text("Migrating GROUPS....    ");
			obviTor dtBuilder = new obviTor();
			DataTable dtbl = null;
			DataTable _dtbl = null;
			// Flag 0 is in force only for the source SELECT below; the target value is set again
			// right after it, before the per-row stored procedure calls.
			Config.g_isdbFBorSQL = 0;
			string ParentName = "";
			string ParentID = "";
			string strQuery = "";
			string strGroupName = "";
			string strGroupID = "";
			string GROUP_TYPE = "";
			string sqlGroupID = "";
			// The self-join adds the parent's name as PARENTNAME. The parent is later resolved in
			// the target by this name and the child's type, not by its source ID. For a root group
			// the LEFT JOIN yields an empty PARENTNAME. Rows are ordered by parent ID and then by
			// parent and group name, so siblings are handled one after another.
			strQuery = "SELECT G.GROUP_ID,G.GROUP_NAME, G.PARENT_ID, G.GROUP_TYPE, GT.GROUP_NAME AS PARENTNAME FROM  GROUP_TABLE G  LEFT JOIN GROUP_TABLE GT ON G.PARENT_ID = GT.GROUP_ID ORDER BY  G.PARENT_ID ,GT.GROUP_NAME, G.GROUP_NAME ";
			dtbl = gm.ExecuteQueryDataTable(strQuery);
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			int i = 0;
			// A while loop with a manual increment lets the catch end processing early by setting
			// i to the row count.
			while (i < dtbl.Rows.Count)
			{
				try
				{
					string strGetGroupId = "";
					ParentName = dtbl.Rows[i]["PARENTNAME"].ToString();
					// The source PARENT_ID read here is overwritten on the next statement by the
					// ID that GetGroupID returns for PARENTNAME and GROUP_TYPE under the
					// target-side flag.
					ParentID = dtbl.Rows[i]["PARENT_ID"].ToString();
					GROUP_TYPE = dtbl.Rows[i]["GROUP_TYPE"].ToString();
					ParentID = gm.GetGroupID(ParentName, GROUP_TYPE);
					// A new parameter builder per stored procedure call means the call below
					// receives only @GROUP_TYPE and @PARENT_ID.
					dtBuilder = new obviTor();
					_dtbl = new DataTable();
					dtBuilder.InsertParam("@GROUP_TYPE", dtbl.Rows[i]["GROUP_TYPE"].ToString());
					dtBuilder.InsertParam("@PARENT_ID", ParentID);
					// GROUP_PUT_NEW gets no name. The new group's ID is read from the GROUP_ID
					// column of the first returned row.
					_dtbl = gm.SearchStoredProcedureDataTable("GROUP_PUT_NEW", dtBuilder);
					// If the procedure returns no rows, strGetGroupId stays empty and
					// GROUP_SET_NAME is still called, with an empty @GROUP_ID.
					if (_dtbl.Rows.Count > 0)
					{
						strGetGroupId = _dtbl.Rows[0]["GROUP_ID"].ToString();
					}

					// checkForSingleQuotes is applied because the same name is placed inside a
					// quoted literal in the MIGRATIONTABLE insert, in addition to being passed as
					// a procedure parameter.
					strGroupName = gm.checkForSingleQuotes(dtbl.Rows[i]["GROUP_NAME"].ToString());
					strGroupID = dtbl.Rows[i]["GROUP_ID"].ToString();
					dtBuilder = null;
					dtBuilder = new obviTor();
					dtBuilder.InsertParam("@GROUP_ID", strGetGroupId);
					dtBuilder.InsertParam("@NEW_GROUP_NAME", strGroupName);
					dtBuilder.InsertParam("@GROUP_TYPE", GROUP_TYPE);
					// The result of GROUP_SET_NAME is not read. The ID stored in MIGRATIONTABLE
					// comes from the fresh name-and-type lookup that follows, not from
					// strGetGroupId.
					gm.SearchStoredProcedureDataTable("GROUP_SET_NAME", dtBuilder);
					blnResult = true;
					sqlGroupID = gm.GetGroupID(strGroupName, GROUP_TYPE);
					// MIGRATIONTABLE is written with the flag at 0, the same value used for the
					// source SELECT. The target value is restored straight after, so the next
					// row's lookups run under it again.
					Config.g_isdbFBorSQL = 0;
					// Example: source group 'Sales' with GROUP_ID 7 and GROUP_TYPE 1 that received
					// target ID 12 gives VALUES ('Sales',12,7,1,1). The type fills both the source
					// and target type columns. sqlGroupID, strGroupID and GROUP_TYPE are
					// concatenated without quotes, so they must be numeric text.
					string strNewQuery = "INSERT INTO MIGRATIONTABLE(GROUP_NAME,SQL_GROUP_ID,FB_GROUP_ID,FB_GROUP_TYPE,SQL_GROUP_TYPE)  VALUES ('" + strGroupName + "'," + sqlGroupID + "," + strGroupID + "," + GROUP_TYPE + "," + GROUP_TYPE + ")";
					gm.ExecuteQuery(strNewQuery);
					Config.g_isdbFBorSQL = Config.g_intDataBaseType;
				}
				catch (Exception ex)
				{
					// Any error in a row logs the exception, stores the failing group name, shows
					// a message box and requests Application.Exit. It then marks
					// Config.g_blnResult false and sets i to the row count; the increment below
					// moves i past the end, so no later group is processed.
					gm.LogException(ex);
					Config.g_cSTRTABLES = "Unable to insert group " + strGroupName;
					MessageBox.Show("Unable to migrate group table to SQL database. Please contact technical support.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					Application.Exit();
					Config.g_blnResult = false;
					i = dtbl.Rows.Count;
				}

				// checked makes the increment throw OverflowException instead of wrapping around,
				// which could only happen past int.MaxValue rows.
				checked
				{
					i++;
				}
			}
			// The reported total is the number of source rows read, whether or not each one was
			// migrated.
			gm.UpdateUI_Text("Migrated Total " + dtbl.Rows.Count.ToString() + " groups.....");
			return blnResult;
		}

		/// <summary>
		/// Applies source settings to target rows that already exist: block device flags,
		/// group-category filter status, group settings, internet settings and power locking are
		/// written as UPDATEs matched by group name and type, and group ports are replaced by
		/// delete and insert. The Fetch results are ignored. Each Fetch catches and logs its own
		/// errors, so a failure in one table does not stop the tables after it.
		/// </summary>
		public void UpdateTriggerTables()
		{
			GeneralMethods gm = new GeneralMethods();
			obviTor dtBuilder = new obviTor();
			// Each Fetch method sets the flag to 0 at its start, so this value is replaced before
			// the first query runs.
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			try
			{
				FetchBlockTable();
				FetchGroupCategoryTable();
				FetchGROUP_SETTINGS_TABLE();
				FetchInternetTable();
				FetchPowerTable();
				FetchGroupPortTable();
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
			}
		}

		/// <summary>
		/// Reads source BLOCK_TABLE rows whose OBJECT_ID is a group, with that group's name and
		/// type, and hands them to UpdateBlockTable. Returns true once UpdateBlockTable returns,
		/// whatever that method reports, and false only when the SELECT or the call throws.
		/// </summary>
		private bool FetchBlockTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			bool blnStatus = false;
			try
			{
				// The INNER JOIN keeps only block rows whose OBJECT_ID equals a GROUP_ID; block
				// rows with no matching group are not read.
				strQuery = " SELECT GT.GROUP_NAME, GT.GROUP_TYPE, BLOCK_ID,OBJECT_ID,OBJECT_TYPE,UNKNOWNDEVICE,USB,CD,FLOPPY,TAPE,EXT_HARD_DRIVES,FIXEDDISK, FIREWIRE,SD,MMC,BLUETOOTH,INFRARED,WIFI,SERIAL,PARALLEL,IMAGING,PORTABLE,PRINTER,COM_PORT,SOUND,ALL_USB, ETHERNET  FROM BLOCK_TABLE BT INNER JOIN GROUP_TABLE GT  ON GT.GROUP_ID = BT.OBJECT_ID ";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				UpdateBlockTable(dtbl);
				blnStatus = true;
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnStatus = false;
			}

			return blnStatus;
		}

		/// <summary>
		/// Writes each source row's device flags onto the target BLOCK_TABLE row of the group with
		/// the same name and type. Sets the flag to the target value on entry and back to 0 before
		/// returning. Returns true once the loop completes, even if some rows failed, and false
		/// only if an error escapes the per-row handling.
		/// </summary>
		private bool UpdateBlockTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			bool blnResult = false;
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							// The group name goes through checkForSingleQuotes because it is
							// embedded in quoted literals in both subqueries. The device flag
							// values are copied into the SQL text exactly as read, with no
							// empty-value default.
							string strGroupName = gm.checkForSingleQuotes(dt.Rows[i]["GROUP_NAME"].ToString());
							string intGroupType = dt.Rows[i]["GROUP_TYPE"].ToString();
							string UnknownDevice = dt.Rows[i]["UNKNOWNDEVICE"].ToString();
							string USB = dt.Rows[i]["USB"].ToString();
							string CD = dt.Rows[i]["CD"].ToString();
							string Floppy = dt.Rows[i]["FLOPPY"].ToString();
							string Tape = dt.Rows[i]["TAPE"].ToString();
							string EXT_HARD_DRIVES = dt.Rows[i]["EXT_HARD_DRIVES"].ToString();
							string Fixeddisk = dt.Rows[i]["FIXEDDISK"].ToString();
							string FireWire = dt.Rows[i]["FIREWIRE"].ToString();
							string SD = dt.Rows[i]["SD"].ToString();
							string MMC = dt.Rows[i]["MMC"].ToString();
							string Bluetooth = dt.Rows[i]["BLUETOOTH"].ToString();
							string Infrared = dt.Rows[i]["INFRARED"].ToString();
							string WiFi = dt.Rows[i]["WIFI"].ToString();
							string Serial = dt.Rows[i]["SERIAL"].ToString();
							string Parallel = dt.Rows[i]["PARALLEL"].ToString();
							string Imaging = dt.Rows[i]["IMAGING"].ToString();
							string Portable = dt.Rows[i]["PORTABLE"].ToString();
							string Printer = dt.Rows[i]["PRINTER"].ToString();
							string Comport = dt.Rows[i]["COM_PORT"].ToString();
							string Sound = dt.Rows[i]["SOUND"].ToString();
							string ALLUSB = dt.Rows[i]["ALL_USB"].ToString();
							string Ethernet = dt.Rows[i]["ETHERNET"].ToString();
							// Two scalar subqueries locate the target row: the first supplies the
							// group's GROUP_ID for OBJECT_ID, the second its GROUP_TYPE for
							// OBJECT_TYPE. UPPER on both sides makes the name match
							// case-insensitive. Example: name 'Lab' with type 2 gives OBJECT_ID =
							// (SELECT GT.GROUP_ID ... UPPER('Lab') AND GT.GROUP_TYPE = 2), and the
							// second subquery can only return 2.
							string strGetGroupIdQuery = "SELECT GT.GROUP_ID FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) = UPPER('" + strGroupName + "') AND GT.GROUP_TYPE = " + intGroupType;
							string strGetGroupTypeQuery = "SELECT GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) = UPPER('" + strGroupName + "') AND GT.GROUP_TYPE = " + intGroupType;
							string strUpdatequery = " UPDATE BLOCK_TABLE SET UNKNOWNDEVICE = " + UnknownDevice + ", USB = " + USB + ", CD = " + CD + ", FLOPPY = " + Floppy + ", TAPE = " + Tape + ",  EXT_HARD_DRIVES = " + EXT_HARD_DRIVES + ", FIXEDDISK = " + Fixeddisk + ", FIREWIRE = " + FireWire + ",  SD = " + SD + ", MMC = " + MMC + ", BLUETOOTH = " + Bluetooth + ",  INFRARED = " + Infrared + ", WIFI = " + WiFi + ", SERIAL = " + Serial + ", PARALLEL = " + Parallel + ", COM_PORT = " + Comport + ",  IMAGING = " + Imaging + ", PORTABLE = " + Portable + ", PRINTER = " + Printer + ", SOUND = " + Sound + ", ETHERNET=" + Ethernet + ", ALL_USB = " + ALLUSB + " WHERE   OBJECT_ID = (" + strGetGroupIdQuery + ")  AND   OBJECT_TYPE= (" + strGetGroupTypeQuery + ");";
							// If no target group matches, both subqueries yield NULL and the
							// UPDATE changes no rows; this is not treated as an error.
							gm.ExecuteQuery(strUpdatequery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
							blnResult = false;
						}

						i++;
					}

					// Reached after every row has been tried, so it overrides the false set by any
					// failed row.
					blnResult = true;
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnResult = false;
			}

			Config.g_isdbFBorSQL = 0;
			return blnResult;
		}

		/// <summary>
		/// Reads group-category filter settings with each group's name and type and the category's
		/// name. Returns UpdateGroupCategoryTable's result, whereas the other Fetch methods called
		/// from UpdateTriggerTables return true once their update has run.
		/// </summary>
		private bool FetchGroupCategoryTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			bool blnStatus = false;
			try
			{
				// The second join to FILE_CATEGORY_TABLE supplies CATEGORY_NAME, which the update
				// uses to find the category in the target instead of the source CATEGORY_ID.
				strQuery = " SELECT GT.GROUP_NAME, GT.GROUP_TYPE, GCT.GROUP_CATEGORY_ID,GCT.CATEGORY_ID, GCT.FILTER_STATUS, FCT.CATEGORY_NAME  FROM GROUP_CATEGORY_TABLE GCT  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GCT.GROUP_ID  INNER JOIN FILE_CATEGORY_TABLE FCT ON FCT.CATEGORY_ID=GCT.CATEGORY_ID; ";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				blnStatus = UpdateGroupCategoryTable(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnStatus = false;
			}

			return blnStatus;
		}

		/// <summary>
		/// Updates FILTER_STATUS on existing target GROUP_CATEGORY_TABLE rows, matching the group
		/// by the ID that GetGroupID returns and the category by a case-insensitive name subquery.
		/// Shows a progress line before and a row count after.
		/// </summary>
		private bool UpdateGroupCategoryTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			gm.UpdateUI_Text("Updating GROUP_CATEGORY_TABLE....");
			string strFilter;
			string strcategory;
			string strgroup;
			string intGroupType;
			string strGetGroupIdQuery;
			string strGetCategoryIdQuery;
			string strUpdatequery;
			bool blnResult = false;
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							strgroup = dt.Rows[i]["GROUP_NAME"].ToString();
							intGroupType = dt.Rows[i]["GROUP_TYPE"].ToString();
							// Category quotes are doubled because the name goes into a quoted
							// literal in the category subquery. An empty FILTER_STATUS becomes 0
							// on the next statement, so the SET clause always has a value.
							strcategory = dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''");
							strFilter = gm.CheckStringIsEmpty(dt.Rows[i]["FILTER_STATUS"].ToString(), "0");
							// The variable holds the group ID returned by GetGroupID, not a query
							// text. Wrapped in parentheses in the UPDATE it is still a valid
							// expression, for example GROUP_ID = (12).
							strGetGroupIdQuery = gm.GetGroupID(strgroup, intGroupType);
							strGetCategoryIdQuery = "SELECT FCT.CATEGORY_ID FROM FILE_CATEGORY_TABLE FCT WHERE UPPER(FCT.CATEGORY_NAME) = UPPER('" + strcategory + "') ";
							// Example: filter 1, group ID 12 and category 'Video' give UPDATE
							// GROUP_CATEGORY_TABLE SET FILTER_STATUS = 1 WHERE GROUP_ID = (12) AND
							// CATEGORY_ID= (SELECT FCT.CATEGORY_ID ... UPPER('Video')).
							strUpdatequery = " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS = " + strFilter + " WHERE GROUP_ID = (" + strGetGroupIdQuery + ")  AND CATEGORY_ID= (" + strGetCategoryIdQuery + ");";
							gm.ExecuteQuery(strUpdatequery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
						}

						i++;
					}
					gm.UpdateUI_Text("Migrated " + dt.Rows.Count.ToString() + " rows.");
					// Set after the loop regardless of per-row failures, which are only logged.
					blnResult = true;
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnResult = false;
			}

			Config.g_isdbFBorSQL = 0;
			return blnResult;
		}

		/// <summary>
		/// Reads every group's settings row from the source, joined to GROUP_TABLE for name and
		/// type, and passes them to UpdateGroupSettingsTable. The int result of that call is not
		/// examined; true is returned whenever no exception reaches this method.
		/// </summary>
		private bool FetchGROUP_SETTINGS_TABLE()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			bool blnStatus = false;
			try
			{
				strQuery = "  SELECT GT.GROUP_ID,GT.GROUP_NAME, GT.GROUP_TYPE, GST.RUN_STARTUP,GST.SHOW_SYSTEM_TRAY,GST.INTERNET_NO_SERVER,GST.APPBLOCKER_NO_SERVER,GST.DEVICEBLOCK_NO_SERVER,GST.PROTECT_CLIENT,  GST.CLIENT_PWD,GST.ENABLE_APP_BLOCKER,GST.ENABLE_URL_FILTER,GST.ENABLE_APP_SCH,GST.ENABLE_APP_MESSAGE,GST.ENABLE_URL_MESSAGE,  GST.ENABLE_PORT_BLOCKS, GST.ENABLE_FILE_DOWNLOADS,GST.APP_BLOCKER_MESSAGE,GST.URL_FILTER_MESSAGE,GST.REDIRECT_URL,GST.FILTER_IMAGES,  GST.FILTER_STYLES,GST.OFFLINE_INTERNET, GST.OFFLINE_URL_FILTER,GST.OFFLINE_APP_BLOCKER,GST.OFFLINE_URL_TRACKING,  GST.SHOW_WARNING_MESSAGE,GST.WARNING_MESSAGE,GST.ENABLE_ALLOWED_LIST, GST.ENABLE_DEVICE_SCH,  GST.FIRST_FAILURE,GST.SECOND_FAILURE,GST.SUBSEQUENT_FAILURE,GST.ENABLE_DEVICE_REPORT,GST.ENABLE_USB_REPORT,GST.CATEGORY_ENABLE,    GST.CATEGORY_FILTER_MESSAGE,GST.CF_MESSAGE_TYPE,GST.CF_REDIRECT_URL,GST.ENABLE_BYPASS_COMMON_APPS,GST.OFFLINE_APPLICATION_TRACKING,  GST.ENABLE_BLOCKED_URL_LOG,GST.DISABLE_UDP_TRAFFIC,GST.ENABLE_SCHEDULER_NOTIFICATION,GST.SCHEDULER_NOTIFICATION_MESSAGE,    GST.SCHEDULER_NOTIFICATION_VALUE,GST.ENABLE_LSP,GST.HTTPS_FILTER_MODE,GST.DISABLE_CORTANA_SEARCH, GST.SAFE_SEARCH, GST.WARNING_MESSAGE_AP, GST.ENABLE_WARNING_MESSAGE_AP    FROM  GROUP_SETTINGS_TABLE GST INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GST.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				UpdateGroupSettingsTable(dtbl);
				blnStatus = true;
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnStatus = false;
			}

			return blnStatus;
		}

		/// <summary>
		/// Overwrites the target GROUP_SETTINGS_TABLE row of each matching group with the source
		/// values. Returns 0 when every row succeeds, -9 once any row has failed (later successes
		/// do not clear it), and -8 when an error escapes the per-row handling, which also shows
		/// the message. Resets the flag to 0 before returning in all three cases.
		/// </summary>
		private int UpdateGroupSettingsTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			int retval = 0;
			try
			{
				checked
				{
					gm.UpdateUI_Text("Migrating GROUP_SETTINGS_TABLE....    ");
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							string intGroupID = dt.Rows[i]["GROUP_ID"].ToString();
							// Quotes in the name are doubled by hand because the name sits in a
							// quoted literal in the group-ID subquery.
							string strGroupName = dt.Rows[i]["GROUP_NAME"].ToString().Replace("'", "''");
							string intGroupType = dt.Rows[i]["GROUP_TYPE"].ToString();
							string RUN_STARTUP = gm.CheckStringIsEmpty(dt.Rows[i]["RUN_STARTUP"].ToString(), "0");
							string SHOW_SYSTEM_TRAY = gm.CheckStringIsEmpty(dt.Rows[i]["SHOW_SYSTEM_TRAY"].ToString(), "0");
							string INTERNET_NO_SERVER = gm.CheckStringIsEmpty(dt.Rows[i]["INTERNET_NO_SERVER"].ToString(), "0");
							string APPBLOCKER_NO_SERVER = gm.CheckStringIsEmpty(dt.Rows[i]["APPBLOCKER_NO_SERVER"].ToString(), "0");
							string DEVICEBLOCK_NO_SERVER = gm.CheckStringIsEmpty(dt.Rows[i]["DEVICEBLOCK_NO_SERVER"].ToString(), "0");
							string PROTECT_CLIENT = gm.CheckStringIsEmpty(dt.Rows[i]["PROTECT_CLIENT"].ToString(), "0");
							// The password is quote-escaped and, like the other text values,
							// enclosed in quotes in the UPDATE; its empty-value default is the
							// text 0.
							string CLIENT_PWD = gm.CheckStringIsEmpty(dt.Rows[i]["CLIENT_PWD"].ToString().Replace("'", "''"), "0");
							string ENABLE_APP_BLOCKER = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_APP_BLOCKER"].ToString(), "0");
							string ENABLE_URL_FILTER = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_URL_FILTER"].ToString(), "0");
							string ENABLE_APP_SCH = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_APP_SCH"].ToString(), "0");
							string ENABLE_APP_MESSAGE = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_APP_MESSAGE"].ToString().Replace("'", "''"), "");
							string ENABLE_URL_MESSAGE = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_URL_MESSAGE"].ToString().Replace("'", "''"), "");
							string ENABLE_PORT_BLOCKS = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_PORT_BLOCKS"].ToString(), "0");
							string ENABLE_FILE_DOWNLOADS = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_FILE_DOWNLOADS"].ToString(), "0");
							ENABLE_FILE_DOWNLOADS = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_FILE_DOWNLOADS"].ToString(), "0");
							// Message texts use checkForSingleQuotes rather than Replace and are
							// written between quotes in the UPDATE.
							string APP_BLOCKER_MESSAGE = gm.checkForSingleQuotes(dt.Rows[i]["APP_BLOCKER_MESSAGE"].ToString());
							string URL_FILTER_MESSAGE = gm.checkForSingleQuotes(dt.Rows[i]["URL_FILTER_MESSAGE"].ToString());
							string REDIRECT_URL = gm.CheckStringIsEmpty(dt.Rows[i]["REDIRECT_URL"].ToString(), "http://");
							string FILTER_IMAGES = gm.CheckStringIsEmpty(dt.Rows[i]["FILTER_IMAGES"].ToString(), "0");
							string FILTER_STYLES = gm.CheckStringIsEmpty(dt.Rows[i]["FILTER_STYLES"].ToString(), "0");
							string OFFLINE_INTERNET = gm.CheckStringIsEmpty(dt.Rows[i]["OFFLINE_INTERNET"].ToString(), "0");
							string OFFLINE_URL_FILTER = gm.CheckStringIsEmpty(dt.Rows[i]["OFFLINE_URL_FILTER"].ToString(), "0");
							string OFFLINE_APP_BLOCKER = gm.CheckStringIsEmpty(dt.Rows[i]["OFFLINE_APP_BLOCKER"].ToString(), "0");
							string OFFLINE_URL_TRACKING = gm.CheckStringIsEmpty(dt.Rows[i]["OFFLINE_URL_TRACKING"].ToString(), "0");
							string SHOW_WARNING_MESSAGE = gm.CheckStringIsEmpty(dt.Rows[i]["SHOW_WARNING_MESSAGE"].ToString().Replace("'", "''"), "");
							string WARNING_MESSAGE = gm.checkForSingleQuotes(dt.Rows[i]["WARNING_MESSAGE"].ToString());
							string ENABLE_ALLOWED_LIST = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_ALLOWED_LIST"].ToString(), "0");
							string ENABLE_DEVICE_SCH = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_DEVICE_SCH"].ToString(), "0");
							string FIRST_FAILURE = gm.CheckStringIsEmpty(dt.Rows[i]["FIRST_FAILURE"].ToString(), "0");
							string SECOND_FAILURE = gm.CheckStringIsEmpty(dt.Rows[i]["SECOND_FAILURE"].ToString(), "0");
							string SUBSEQUENT_FAILURE = gm.CheckStringIsEmpty(dt.Rows[i]["SUBSEQUENT_FAILURE"].ToString(), "0");
							string ENABLE_DEVICE_REPORT = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_DEVICE_REPORT"].ToString(), "0");
							string ENABLE_USB_REPORT = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_USB_REPORT"].ToString(), "0");
							string CATEGORY_ENABLE = gm.CheckStringIsEmpty(dt.Rows[i]["CATEGORY_ENABLE"].ToString(), "0");
							string CATEGORY_FILTER_MESSAGE = gm.checkForSingleQuotes(dt.Rows[i]["CATEGORY_FILTER_MESSAGE"].ToString());
							string CF_MESSAGE_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["CF_MESSAGE_TYPE"].ToString(), "0");
							string CF_REDIRECT_URL = gm.CheckStringIsEmpty(dt.Rows[i]["CF_REDIRECT_URL"].ToString(), "http://");
							string ENABLE_BYPASS_COMMON_APPS = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_BYPASS_COMMON_APPS"].ToString(), "0");
							string OFFLINE_APPLICATION_TRACKING = gm.CheckStringIsEmpty(dt.Rows[i]["OFFLINE_APPLICATION_TRACKING"].ToString(), "0");
							string ENABLE_BLOCKED_URL_LOG = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_BLOCKED_URL_LOG"].ToString(), "0");
							string DISABLE_UDP_TRAFFIC = gm.CheckStringIsEmpty(dt.Rows[i]["DISABLE_UDP_TRAFFIC"].ToString(), "0");
							string ENABLE_SCHEDULER_NOTIFICATION = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_SCHEDULER_NOTIFICATION"].ToString(), "0");
							string SCHEDULER_NOTIFICATION_MESSAGE = gm.CheckStringIsEmpty(dt.Rows[i]["SCHEDULER_NOTIFICATION_MESSAGE"].ToString().Replace("'", "''"), "");
							string SCHEDULER_NOTIFICATION_VALUE = gm.CheckStringIsEmpty(dt.Rows[i]["SCHEDULER_NOTIFICATION_VALUE"].ToString(), "0");
							string ENABLE_LSP = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_LSP"].ToString(), "0");
							string HTTPS_FILTER_MODE = gm.CheckStringIsEmpty(dt.Rows[i]["HTTPS_FILTER_MODE"].ToString(), "0");
							string DISABLE_CORTANA_SEARCH = gm.CheckStringIsEmpty(dt.Rows[i]["DISABLE_CORTANA_SEARCH"].ToString(), "0");
							string SAFE_SEARCH = gm.CheckStringIsEmpty(dt.Rows[i]["SAFE_SEARCH"].ToString(), "0");
							string WARNING_MESSAGE_AP = gm.checkForSingleQuotes(dt.Rows[i]["WARNING_MESSAGE_AP"].ToString());
							string ENABLE_WARNING_MESSAGE_AP = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_WARNING_MESSAGE_AP"].ToString(), "0");
							// The target row is located by the group's name, compared
							// case-insensitively, and type; the source GROUP_ID read above is not
							// used in the WHERE clause.
							string strGetGroupIdQuery = "SELECT GT.GROUP_ID FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) = UPPER('" + strGroupName + "') AND GT.GROUP_TYPE = " + intGroupType;
							// Bracketed names such as [dbo].[GROUP_SETTINGS_TABLE] are SQL Server
							// syntax, so this statement targets a SQL Server database. Numeric
							// settings are concatenated bare and text settings inside quotes, so
							// each value must fit the form chosen for its column.
							string strUpdatequery = " UPDATE [dbo].[GROUP_SETTINGS_TABLE] SET [RUN_STARTUP] = " + RUN_STARTUP + ",[SHOW_SYSTEM_TRAY] = " + SHOW_SYSTEM_TRAY + ",    [INTERNET_NO_SERVER] = " + INTERNET_NO_SERVER + ",[APPBLOCKER_NO_SERVER] = " + APPBLOCKER_NO_SERVER + ",    [DEVICEBLOCK_NO_SERVER] = " + DEVICEBLOCK_NO_SERVER + ",    [PROTECT_CLIENT] = " + PROTECT_CLIENT + ",[CLIENT_PWD] = '" + CLIENT_PWD + "',[ENABLE_APP_BLOCKER] = " + ENABLE_APP_BLOCKER + ",    [ENABLE_URL_FILTER] = " + ENABLE_URL_FILTER + ",[ENABLE_APP_SCH] = " + ENABLE_APP_SCH + ",    [ENABLE_APP_MESSAGE] = " + ENABLE_APP_MESSAGE + ",    [ENABLE_URL_MESSAGE] = " + ENABLE_URL_MESSAGE + ",[ENABLE_PORT_BLOCKS] = " + ENABLE_PORT_BLOCKS + ",[ENABLE_FILE_DOWNLOADS] = " + ENABLE_FILE_DOWNLOADS + ",    [APP_BLOCKER_MESSAGE] = '" + APP_BLOCKER_MESSAGE + "',[URL_FILTER_MESSAGE] = '" + URL_FILTER_MESSAGE + "',[REDIRECT_URL] = '" + REDIRECT_URL + "',    [FILTER_IMAGES] = " + FILTER_IMAGES + ",[FILTER_STYLES] = " + FILTER_STYLES + ",[OFFLINE_INTERNET] = " + OFFLINE_INTERNET + ",[OFFLINE_URL_FILTER] = " + OFFLINE_URL_FILTER + ",    [OFFLINE_APP_BLOCKER] = " + OFFLINE_APP_BLOCKER + ",[OFFLINE_URL_TRACKING] = " + OFFLINE_URL_TRACKING + ",[SHOW_WARNING_MESSAGE] = " + SHOW_WARNING_MESSAGE + ",    [WARNING_MESSAGE] = '" + WARNING_MESSAGE + "',[ENABLE_ALLOWED_LIST] = " + ENABLE_ALLOWED_LIST + ",[ENABLE_DEVICE_SCH] = " + ENABLE_DEVICE_SCH + ",    [FIRST_FAILURE] = " + FIRST_FAILURE + ",[SECOND_FAILURE] = " + SECOND_FAILURE + ",[SUBSEQUENT_FAILURE] = " + SUBSEQUENT_FAILURE + ",    [ENABLE_DEVICE_REPORT] = " + ENABLE_DEVICE_REPORT + ",[ENABLE_USB_REPORT] = " + ENABLE_USB_REPORT + ",[CATEGORY_ENABLE] = " + CATEGORY_ENABLE + ",    [CATEGORY_FILTER_MESSAGE] = '" + CATEGORY_FILTER_MESSAGE + "',[CF_MESSAGE_TYPE] = " + CF_MESSAGE_TYPE + ",[CF_REDIRECT_URL] = '" + CF_REDIRECT_URL + "',    [ENABLE_BYPASS_COMMON_APPS] = " + ENABLE_BYPASS_COMMON_APPS + ",[OFFLINE_APPLICATION_TRACKING] = " + OFFLINE_APPLICATION_TRACKING + ",    [ENABLE_BLOCKED_URL_LOG] = " + ENABLE_BLOCKED_URL_LOG + ",[DISABLE_UDP_TRAFFIC] = " + DISABLE_UDP_TRAFFIC + ",[ENABLE_SCHEDULER_NOTIFICATION] = " + ENABLE_SCHEDULER_NOTIFICATION + ",    [SCHEDULER_NOTIFICATION_MESSAGE] = '" + SCHEDULER_NOTIFICATION_MESSAGE + "',[SCHEDULER_NOTIFICATION_VALUE] = " + SCHEDULER_NOTIFICATION_VALUE + ",[ENABLE_LSP] = " + ENABLE_LSP + ",    [HTTPS_FILTER_MODE] = " + HTTPS_FILTER_MODE + ",[DISABLE_CORTANA_SEARCH] = " + DISABLE_CORTANA_SEARCH + ",[SAFE_SEARCH] = " + SAFE_SEARCH + ",    [WARNING_MESSAGE_AP] = '" + WARNING_MESSAGE_AP + "', [ENABLE_WARNING_MESSAGE_AP]=" + ENABLE_WARNING_MESSAGE_AP + "    WHERE GROUP_ID = (" + strGetGroupIdQuery + ")";
							gm.ExecuteQuery(strUpdatequery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
							// Marks that at least one row failed; the loop still continues with
							// the next row.
							retval = -9;
						}

						i++;
					}

					gm.UpdateUI_Text("Migrated " + dt.Rows.Count.ToString() + " rows.");
				}
			}
			catch (Exception ex2)
			{
				// Errors outside the per-row handling are shown to the user rather than logged,
				// and -8 replaces any earlier result.
				MessageBox.Show(ex2.Message);
				retval = -8;
			}

			Config.g_isdbFBorSQL = 0;
			return retval;
		}

		/// <summary>
		/// Reads INTERNET_TABLE rows with OBJECT_TYPE 0 whose OBJECT_ID is a group, plus that
		/// group's name and type, and passes them to UpdateInternetTable. Returns true once that
		/// call returns.
		/// </summary>
		private bool FetchInternetTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			bool blnStatus = false;
			try
			{
				strQuery = " SELECT GT.GROUP_NAME, GT.GROUP_TYPE, IT.OBJECT_ID,IT.OBJECT_TYPE,IT.INTERNET_ON,IT.TIMER_STARTTIME,IT.TIMER_PERIOD,    IT.TIMER_TYPE,IT.SCHEDULE_TYPE,IT.SET_INTERNET_ON,IT.PREV_SCHEDULE_TYPE,IT.INTERNET_MESSAGE,    IT.QUOTA,IT.QUOTA_MESSAGE,IT.QUOTA_SESSION,IT.QUOTA_ON,IT.TEMP_QUOTA,IT.USER_NOTIFICATION,   IT.TEMP_QUOTA_DATE,IT.NOTIFY_TIME,IT.INTERNET_ACTIVITY    FROM INTERNET_TABLE IT INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = IT.OBJECT_ID    WHERE IT.OBJECT_TYPE = 0; ";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				UpdateInternetTable(dtbl);
				blnStatus = true;
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnStatus = false;
			}

			return blnStatus;
		}

		/// <summary>
		/// Copies internet, timer and quota settings onto the target INTERNET_TABLE row with
		/// OBJECT_TYPE 0 for the group with the same name and type. Returns nothing. Per-row errors
		/// are logged and skipped; an error outside them is shown in a message box. The flag is
		/// reset to 0 at the end either way.
		/// </summary>
		private void UpdateInternetTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			try
			{
				checked
				{
					gm.UpdateUI_Text("Migrating INTERNET TABLE....    ");
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							string strGroupName = dt.Rows[i]["GROUP_NAME"].ToString().Replace("'", "''");
							string intGroupType = dt.Rows[i]["GROUP_TYPE"].ToString();
							string INTERNET_ON = gm.CheckStringIsEmpty(dt.Rows[i]["INTERNET_ON"].ToString(), "0");
							// TIMER_STARTTIME, TIMER_PERIOD and TEMP_QUOTA_DATE follow the same
							// steps: the value is passed through getDateTime whenever it is not
							// the empty string, and the result is then quoted in the UPDATE.
							string TIMER_STARTTIME = gm.CheckStringIsEmpty(dt.Rows[i]["TIMER_STARTTIME"].ToString(), " ");
							if (TIMER_STARTTIME != string.Empty)
							{
								TIMER_STARTTIME = gm.getDateTime(TIMER_STARTTIME);
							}

							string TIMER_PERIOD = gm.CheckStringIsEmpty(dt.Rows[i]["TIMER_PERIOD"].ToString(), " ");
							if (TIMER_PERIOD != string.Empty)
							{
								TIMER_PERIOD = gm.getDateTime(TIMER_PERIOD);
							}

							string TIMER_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["TIMER_TYPE"].ToString(), "0");
							string SCHEDULE_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["SCHEDULE_TYPE"].ToString(), "0");
							string SET_INTERNET_ON = gm.CheckStringIsEmpty(dt.Rows[i]["SET_INTERNET_ON"].ToString(), "0");
							string PREV_SCHEDULE_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["PREV_SCHEDULE_TYPE"].ToString(), "0");
							// INTERNET_MESSAGE goes through checkForSingleQuotes with no default,
							// while QUOTA_MESSAGE is escaped by hand and defaults to the text 0.
							string INTERNET_MESSAGE = gm.checkForSingleQuotes(dt.Rows[i]["INTERNET_MESSAGE"].ToString());
							string QUOTA = gm.CheckStringIsEmpty(dt.Rows[i]["QUOTA"].ToString(), "0");
							string QUOTA_MESSAGE = gm.CheckStringIsEmpty(dt.Rows[i]["QUOTA_MESSAGE"].ToString().Replace("'", "''"), "0");
							string QUOTA_SESSION = gm.CheckStringIsEmpty(dt.Rows[i]["QUOTA_SESSION"].ToString(), "0");
							string QUOTA_ON = gm.CheckStringIsEmpty(dt.Rows[i]["QUOTA_ON"].ToString(), "0");
							string TEMP_QUOTA = gm.CheckStringIsEmpty(dt.Rows[i]["TEMP_QUOTA"].ToString(), "0");
							string USER_NOTIFICATION = gm.CheckStringIsEmpty(dt.Rows[i]["USER_NOTIFICATION"].ToString(), "0");
							string TEMP_QUOTA_DATE = gm.CheckStringIsEmpty(dt.Rows[i]["TEMP_QUOTA_DATE"].ToString(), " ");
							if (TEMP_QUOTA_DATE != string.Empty)
							{
								TEMP_QUOTA_DATE = gm.getDateTime(TEMP_QUOTA_DATE);
							}

							string NOTIFY_TIME = gm.CheckStringIsEmpty(dt.Rows[i]["NOTIFY_TIME"].ToString(), "0");
							string INTERNET_ACTIVITY = gm.CheckStringIsEmpty(dt.Rows[i]["INTERNET_ACTIVITY"].ToString(), "0");
							// The group-ID subquery matches the name case-insensitively together
							// with the type.
							string strGetGroupIdQuery = "SELECT GT.GROUP_ID FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) = UPPER('" + strGroupName + "') AND GT.GROUP_TYPE = " + intGroupType;
							// OBJECT_TYPE = 0 in the WHERE clause restricts the update to the same
							// kind of rows the SELECT read.
							string strUpdatequery = " UPDATE INTERNET_TABLE  SET INTERNET_ON = " + INTERNET_ON + ",TIMER_STARTTIME = '" + TIMER_STARTTIME + "',  TIMER_PERIOD = '" + TIMER_PERIOD + "',TIMER_TYPE = " + TIMER_TYPE + ",SCHEDULE_TYPE = " + SCHEDULE_TYPE + ",SET_INTERNET_ON = " + SET_INTERNET_ON + ", PREV_SCHEDULE_TYPE = " + PREV_SCHEDULE_TYPE + ",INTERNET_MESSAGE = '" + INTERNET_MESSAGE + "',QUOTA = " + QUOTA + ",QUOTA_MESSAGE = '" + QUOTA_MESSAGE + "',  QUOTA_SESSION = " + QUOTA_SESSION + ",QUOTA_ON = " + QUOTA_ON + ",TEMP_QUOTA = " + TEMP_QUOTA + ",USER_NOTIFICATION = " + USER_NOTIFICATION + ",  TEMP_QUOTA_DATE = '" + TEMP_QUOTA_DATE + "',NOTIFY_TIME = " + NOTIFY_TIME + ",INTERNET_ACTIVITY = " + INTERNET_ACTIVITY + " WHERE OBJECT_ID = (" + strGetGroupIdQuery + ") AND OBJECT_TYPE = 0";
							gm.ExecuteQuery(strUpdatequery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
						}

						i++;
					}

					gm.UpdateUI_Text("Migrated " + dt.Rows.Count.ToString() + " rows.");
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads POWER_TABLE rows whose OBJECT_ID is a group, with the group's name and type, and
		/// hands them to UpdatePowerTable; returns true once that call returns.
		/// </summary>
		private bool FetchPowerTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			bool blnStatus = false;
			try
			{
				strQuery = " SELECT GT.GROUP_NAME, GT.GROUP_TYPE, PT.OBJECT_ID,PT.OBJECT_TYPE,PT.ENABLE_LOCK  FROM POWER_TABLE PT INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = PT.OBJECT_ID ";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				UpdatePowerTable(dtbl);
				blnStatus = true;
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnStatus = false;
			}

			return blnStatus;
		}

		/// <summary>
		/// Sets ENABLE_LOCK on the target POWER_TABLE row of the group with the same name and type.
		/// blnResult takes each ExecuteQuery result but is set to true after the loop, so the
		/// method returns false only when the outer catch runs.
		/// </summary>
		private bool UpdatePowerTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			bool blnResult = false;
			try
			{
				checked
				{
					gm.UpdateUI_Text("Migrating POWER_TABLE....    ");
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							string strGroupName = dt.Rows[i]["GROUP_NAME"].ToString().Replace("'", "''");
							string intGroupType = dt.Rows[i]["GROUP_TYPE"].ToString();
							// An empty ENABLE_LOCK becomes 0. Example: group 'Lab', type 2 gives
							// SET ENABLE_LOCK = 0 WHERE GROUP_ID = (SELECT GT.GROUP_ID ...
							// UPPER('Lab') AND GT.GROUP_TYPE = 2);
							string ENABLE_LOCK = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_LOCK"].ToString(), "0");
							string strGetGroupIdQuery = "SELECT GT.GROUP_ID FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) = UPPER('" + strGroupName + "') AND GT.GROUP_TYPE = " + intGroupType;
							// The source rows were joined on OBJECT_ID, but the target row is
							// matched on its GROUP_ID column.
							string strUpdatequery = " UPDATE POWER_TABLE SET ENABLE_LOCK = " + ENABLE_LOCK + " WHERE GROUP_ID = (" + strGetGroupIdQuery + ");";
							blnResult = gm.ExecuteQuery(strUpdatequery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
						}

						i++;
					}

					gm.UpdateUI_Text("Migrated " + dt.Rows.Count.ToString() + " rows.");
					blnResult = true;
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2);
				blnResult = false;
			}

			Config.g_isdbFBorSQL = 0;
			return blnResult;
		}

		/// <summary>
		/// Reads every group's port rules with the group's name and type and hands them to
		/// UpdateGroupPortTable, which rebuilds the target table from them.
		/// </summary>
		private bool FetchGroupPortTable()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			bool blnStatus = false;
			try
			{
				strQuery = " SELECT GT.GROUP_NAME, GT.GROUP_TYPE, GPT.PORT_NUMBER,GPT.FILTER_TYPE,GPT.PORT_TYPE  FROM GROUP_PORT_TABLE GPT INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GPT.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				UpdateGroupPortTable(dtbl);
				blnStatus = true;
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
				blnStatus = false;
			}

			return blnStatus;
		}

		/// <summary>
		/// Replaces the contents of the target GROUP_PORT_TABLE: it deletes every row and then
		/// inserts one row per source row. Running it twice therefore yields the same rows rather
		/// than duplicates, and an empty source leaves the table empty.
		/// </summary>
		private void UpdateGroupPortTable(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			try
			{
				checked
				{
					// The delete runs before the loop and outside the per-row try; if it throws,
					// the outer catch logs the error and no inserts are attempted.
					string strUpdatequery = "DELETE FROM GROUP_PORT_TABLE";
					gm.ExecuteQuery(strUpdatequery);
					gm.UpdateUI_Text("Migrating GROUP_PORT_TABLE....    ");
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							string strGroupName = dt.Rows[i]["GROUP_NAME"].ToString().Replace("'", "''");
							string intGroupType = dt.Rows[i]["GROUP_TYPE"].ToString();
							string strPortNumber = dt.Rows[i]["PORT_NUMBER"].ToString();
							string intFilterType = dt.Rows[i]["FILTER_TYPE"].ToString();
							string strPortType = dt.Rows[i]["PORT_TYPE"].ToString().Replace("'", "''");
							// strUpdatequery is reused for this SELECT. The group ID is read from
							// the first cell of its result; when no target group matches, Rows[0]
							// throws, the per-row catch logs it, and that port row is skipped.
							strUpdatequery = "SELECT GT.GROUP_ID FROM GROUP_TABLE GT WHERE UPPER(GT.GROUP_NAME) = UPPER('" + strGroupName + "') AND GT.GROUP_TYPE = " + intGroupType;
							string strGetGroupIdQuery = gm.ExecuteQueryDataTable(strUpdatequery).Rows[0][0].ToString();
							// Example: group ID 12, port 8080, filter type 1 and port type TCP
							// give VALUES( 12,8080,1,'TCP'); only PORT_TYPE is quoted.
							string strInsertquery = "INSERT INTO GROUP_PORT_TABLE (GROUP_ID,PORT_NUMBER,FILTER_TYPE,PORT_TYPE) VALUES( " + strGetGroupIdQuery + "," + strPortNumber + "," + intFilterType + ",'" + strPortType + "')";
							gm.ExecuteQuery(strInsertquery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
						}

						i++;
					}

					gm.UpdateUI_Text("Migrated " + dt.Rows.Count.ToString() + " rows.");
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Copies category, executable, file-type, URL, list and schedule tables from source to
		/// target in a fixed order. Later steps find referenced rows by name in the target, so URL
		/// categories come before URLs, URLs before the blacklist, whitelist and custom allowed
		/// list, file categories before extensions, and the group scheduler before the two custom
		/// lists that match its rows. Most steps catch and log their own errors; the outer catch
		/// shows any error that escapes them.
		/// </summary>
		public void InsertGroupTables()
		{
			GeneralMethods gm = new GeneralMethods();
			obviTor dtBuilder = new obviTor();
			try
			{
				// The progress text is set before each step so the display names the table being
				// copied.
				gm.UpdateUI_Text("Migrating CATEGORY_TABLE....    ");
				// Insert_CATEGORY_TABLE ends with the flag at 0. The Fetch methods that follow, up
				// to the custom list steps, do not set the flag themselves and run their selects
				// under the value the previous insert method left.
				CATEGORY_TABLE();
				gm.UpdateUI_Text("Migrating EXE_TABLE....    ");
				FetchEXE_TABLE();
				gm.UpdateUI_Text("Migrating EXE_CATEGORY_TABLE....    ");
				FetchEXE_CATEGORY_TABLE();
				gm.UpdateUI_Text("Migrating FILE_CATEGORY_TABLE....    ");
				FetchFILE_CATEGORY_TABLE();
				gm.UpdateUI_Text("Migrating FILE_EXT_TABLE....    ");
				FetchFILE_EXT_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_CATEGORY_TABLE....    ");
				// GROUP_CATEGORY_TABLE is rebuilt after file categories and extensions, because
				// its insert looks up category IDs by name in FILE_CATEGORY_TABLE.
				FetchGROUP_CATEGORY_TABLE();
				gm.UpdateUI_Text("Migrating URL_CATEGORY_TABLE....    ");
				FetchURL_CATEGORY_TABLE();
				gm.UpdateUI_Text("Migrating URL_TABLE....    ");
				FetchURL_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_BLACKLIST_TABLE....    ");
				FetchGROUP_BLACKLIST_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_BYPASS_EXE_TABLE....    ");
				FetchGROUP_BYPASS_EXE_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_DEVICE_SCHEDULER_TABLE....    ");
				FetchGROUP_DEVICE_SCHEDULER_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_EXE_TABLE....    ");
				FetchGROUP_EXE_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_FILE_TABLE....    ");
				FetchGROUP_FILE_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_URL_CATEGORY_TABLE....    ");
				FetchGROUP_URL_CATEGORY_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_WHITELIST_TABLE....    ");
				FetchGROUP_WHITELIST_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_SCHEDULER_TABLE....    ");
				// The group scheduler is copied before the custom allowed list and category block
				// list, whose inserts locate their target schedule rows by matching schedule
				// contents.
				FetchGROUP_SCHEDULER_TABLE();
				gm.UpdateUI_Text("Migrating CUSTOM_ALLOWEDLIST_TABLE....    ");
				FetchCUSTOM_ALLOWEDLIST_TABLE();
				gm.UpdateUI_Text("Migrating CUSTOM_CATEGORY_BLKLIST_TABLE....    ");
				FetchCUSTOM_CATEGORY_BLKLIST_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_SHT_SCHEDULER_TABLE....    ");
				GROUP_SHT_SCHEDULER_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_SHUTDOWN_DETAILS_TABLE....    ");
				GROUP_SHUTDOWN_DETAILS_TABLE();
				gm.UpdateUI_Text("Migrating GROUP_TRACK_SCHEDULER_TABLE....    ");
				GROUP_TRACK_SCHEDULER_TABLE();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Reads every URL with its category name and hands them to UpdateURL_TABLE. Returns the
		/// table read, or the empty table created just before the query when that query throws;
		/// InsertGroupTables ignores the returned value.
		/// </summary>
		private DataTable FetchURL_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT UT.URL, UCT.CATEGORY_NAME FROM URL_TABLE UT INNER JOIN URL_CATEGORY_TABLE UCT ON UCT.URL_CATEGORY_ID = UT.URL_CATEGORY_ID ;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				UpdateURL_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}

			return dtbl;
		}

		/// <summary>
		/// Inserts each URL into the target under the ID its category name has there. A category
		/// name not present in the target makes Rows[0] throw; that URL is logged and skipped, and
		/// the loop continues. Sets the flag to the target value on entry and back to 0 at the end.
		/// </summary>
		private void UpdateURL_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							string strCategoryName = gm.checkForSingleQuotes(dt.Rows[i]["CATEGORY_NAME"].ToString());
							string strUrl = gm.checkForSingleQuotes(dt.Rows[i]["URL"].ToString());
							// Example: category 'News' produces SELECT UCT.URL_CATEGORY_ID ...
							// WHERE UPPER(UCT.CATEGORY_NAME)= UPPER('News'), and the first column
							// of the first returned row becomes the URL's category ID.
							string strGetCategoryIdQuery = "SELECT UCT.URL_CATEGORY_ID FROM URL_CATEGORY_TABLE UCT " + " WHERE UPPER(UCT.CATEGORY_NAME)= UPPER('" + strCategoryName + "')";
							string intCategoryID = gm.ExecuteQueryDataTable(strGetCategoryIdQuery).Rows[0][0].ToString();
							string strUpdatequery = " INSERT INTO URL_TABLE  (URL,URL_CATEGORY_ID) VALUES ('" + strUrl + "'," + intCategoryID + ")";
							gm.ExecuteQuery(strUpdatequery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads the names of URL categories whose URL_CATEGORY_ID is above 1; rows with lower IDs
		/// are not copied. The names go to Insert_URL_CATEGORY_TABLE.
		/// </summary>
		private DataTable FetchURL_CATEGORY_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT UCT.CATEGORY_NAME FROM URL_CATEGORY_TABLE UCT WHERE URL_CATEGORY_ID > 1;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				Insert_URL_CATEGORY_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}

			return dtbl;
		}

		/// <summary>
		/// Inserts each name as a new category and lets the target assign its ID; it does not check
		/// whether the name already exists there. URLs are later linked to these rows by name, not
		/// by the source ID.
		/// </summary>
		private void Insert_URL_CATEGORY_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strCategoryName;
			string strQuery = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							strCategoryName = dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''");
							strQuery = " INSERT INTO URL_CATEGORY_TABLE (CATEGORY_NAME) VALUES ('" + strCategoryName + "')";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each blacklisted URL with its group's name and type. The category name is also
		/// selected but not used by the insert.
		/// </summary>
		private void FetchGROUP_BLACKLIST_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT UT.URL, UCT.CATEGORY_NAME, GT.GROUP_NAME, GT.GROUP_TYPE FROM GROUP_BLACKLIST_TABLE GBT   INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GBT.GROUP_ID  INNER JOIN URL_TABLE UT ON UT.URL_ID = GBT.URL_ID   INNER JOIN URL_CATEGORY_TABLE UCT ON UCT.URL_CATEGORY_ID = UT.URL_CATEGORY_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_BLACKLIST_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Links target groups to target URLs for each blacklist row. Both IDs are looked up again
		/// in the target: the URL by case-insensitive text and the group by name and type through
		/// GetGroupID.
		/// </summary>
		private void InsertGROUP_BLACKLIST_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string strUrlID = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							strUrlID = "SELECT URL_ID FROM URL_TABLE WHERE UPPER(URL) =UPPER('" + dt.Rows[i]["URL"].ToString().Replace("'", "''") + "')";
							string intUrlID = gm.ExecuteQueryDataTable(strUrlID).Rows[0]["URL_ID"].ToString();
							string intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							strQuery = "INSERT INTO GROUP_BLACKLIST_TABLE (GROUP_ID,URL_ID) VALUES (" + intGroupID + "," + intUrlID + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
							// A failing row stops the whole loop: i is set to the row count, the
							// increment below takes it past the end, and later blacklist rows are
							// not inserted.
							i = dt.Rows.Count;
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each bypass executable name and description with the name and type of the group it
		/// belongs to, for InsertGROUP_BYPASS_EXE_TABLE.
		/// </summary>
		private void FetchGROUP_BYPASS_EXE_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME, GT.GROUP_TYPE, GBT.EXE_NAME, GBT.EXE_DESC  FROM GROUP_BYPASS_EXE_TABLE GBT  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GBT.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_BYPASS_EXE_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Inserts each bypass executable for the target group with the same name and type. Name
		/// and description have their quotes doubled because both are quoted literals. Failed rows
		/// are logged with their query and skipped.
		/// </summary>
		private void InsertGROUP_BYPASS_EXE_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							string intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							strQuery = "INSERT INTO GROUP_BYPASS_EXE_TABLE(EXE_NAME,EXE_DESC,GROUP_ID)  VALUES ('" + dt.Rows[i]["EXE_NAME"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["EXE_DESC"].ToString().Replace("'", "''") + "'," + intGroupID + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads all file categories, ID and name, so that InsertFILE_CATEGORY_TABLE can decide per
		/// row, using the source ID, how to write a missing name.
		/// </summary>
		private void FetchFILE_CATEGORY_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT CATEGORY_ID,CATEGORY_NAME FROM FILE_CATEGORY_TABLE;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertFILE_CATEGORY_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Writes only categories whose name is not already in the target, compared
		/// case-insensitively. For a missing name, a source CATEGORY_ID of 6 or lower takes the
		/// UPDATE branch and a higher ID takes the INSERT branch.
		/// </summary>
		private void InsertFILE_CATEGORY_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string strCategoryName = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							// The count query escapes quotes with Replace; the name used by the
							// write statements goes through checkForSingleQuotes on the next
							// statement.
							strQuery = "SELECT COUNT(FCT.CATEGORY_ID) FROM FILE_CATEGORY_TABLE FCT WHERE UPPER(FCT.CATEGORY_NAME) = UPPER('" + dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''") + "')";
							strCategoryName = gm.checkForSingleQuotes(dt.Rows[i]["CATEGORY_NAME"].ToString());
							string retCount = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
							// Example: source row (9, 'Video') with no 'VIDEO' in the target gives
							// a count of 0 and, as 9 is above 6, INSERT INTO FILE_CATEGORY_TABLE
							// (CATEGORY_NAME) VALUES ('Video'). If the target already has the
							// name, the count is 1 and the row is skipped.
							if (Convert.ToInt32(retCount) == 0)
							{
								if (Convert.ToInt32(dt.Rows[i]["CATEGORY_ID"].ToString()) <= 6)
								{
									strQuery = "UPDATE FILE_CATEGORY_TABLE SET CATEGORY_NAME = '" + strCategoryName + "')";
									gm.ExecuteQuery(strQuery);
								}
								else
								{
									strQuery = "INSERT INTO FILE_CATEGORY_TABLE (CATEGORY_NAME) VALUES ('" + strCategoryName + "')";
									gm.ExecuteQuery(strQuery);
								}
							}
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each file extension with the name of its category, so the insert can resolve the
		/// category by name in the target.
		/// </summary>
		private void FetchFILE_EXT_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT FET.FILE_EXT_NAME,FCT.CATEGORY_NAME FROM FILE_EXT_TABLE FET  INNER JOIN FILE_CATEGORY_TABLE FCT ON FCT.CATEGORY_ID = FET.CATEGORY_ID";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertFILE_EXT_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Adds each extension that is not yet in the target, under the target ID of its category
		/// name. An extension already present is left with its existing category.
		/// </summary>
		private void InsertFILE_EXT_TABLE(DataTable dt)
		{
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			// strCategoryID lives outside the loop: when a row's category name is not found in the
			// target, it keeps the ID from the previous row, or the empty string for the first
			// row.
			string strCategoryID = "";
			string CategoryCount = "0";
			string strCategoryName = "";
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							strCategoryName = gm.checkForSingleQuotes(dt.Rows[i]["CATEGORY_NAME"].ToString());
							strQuery = "SELECT COUNT(CATEGORY_ID) FROM FILE_CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME)= UPPER('" + strCategoryName + "')";
							CategoryCount = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
							// The count is checked first so that the ID query runs only when a
							// matching category exists and Rows[0] cannot be empty.
							if (Convert.ToInt32(CategoryCount) > 0)
							{
								strQuery = "SELECT CATEGORY_ID FROM FILE_CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME)= UPPER('" + strCategoryName + "')";
								strCategoryID = gm.ExecuteQueryDataTable(strQuery).Rows[0]["CATEGORY_ID"].ToString();
							}

							string strExtName = dt.Rows[i]["FILE_EXT_NAME"].ToString().Replace("'", "''");
							strQuery = "SELECT COUNT(FILE_EXT_ID) FROM FILE_EXT_TABLE WHERE UPPER(FILE_EXT_NAME)= UPPER('" + strExtName + "')";
							string ExtCount = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
							// Extensions are compared case-insensitively, so 'PDF' and 'pdf' count
							// as the same.
							if (Convert.ToInt32(ExtCount) == 0)
							{
								strQuery = "INSERT INTO FILE_EXT_TABLE (FILE_EXT_NAME, CATEGORY_ID)  VALUES ('" + strExtName + "'," + strCategoryID + ")";
								gm.ExecuteQuery(strQuery);
							}
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each group's file-category filter status with group name, type and category name.
		/// </summary>
		private void FetchGROUP_CATEGORY_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME,GT.GROUP_TYPE, FCT.CATEGORY_NAME, GCT.FILTER_STATUS FROM GROUP_CATEGORY_TABLE GCT  INNER JOIN FILE_CATEGORY_TABLE FCT ON FCT.CATEGORY_ID = GCT.CATEGORY_ID  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GCT.GROUP_ID ;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_CATEGORY_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Rebuilds the target GROUP_CATEGORY_TABLE: all rows are deleted, then one row is inserted
		/// per source row, with the group ID from GetGroupID and the category ID looked up by name
		/// in FILE_CATEGORY_TABLE, which the two preceding steps have filled.
		/// </summary>
		private void InsertGROUP_CATEGORY_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			try
			{
				checked
				{
					strQuery = "DELETE FROM GROUP_CATEGORY_TABLE ";
					gm.ExecuteQuery(strQuery);
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							string intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							strQuery = "SELECT FCT.CATEGORY_ID FROM FILE_CATEGORY_TABLE FCT WHERE UPPER(FCT.CATEGORY_NAME) = UPPER('" + dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''") + "')";
							// A category name missing in the target makes Rows[0] throw; that row
							// is logged with its query and skipped.
							string intCategoryid = gm.ExecuteQueryDataTable(strQuery).Rows[0]["CATEGORY_ID"].ToString();
							strQuery = "INSERT INTO GROUP_CATEGORY_TABLE(CATEGORY_ID,GROUP_ID,FILTER_STATUS)  VALUES (" + intCategoryid + "," + intGroupID + "," + dt.Rows[i]["FILTER_STATUS"].ToString() + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads device schedules with the group's name and type for
		/// InsertGROUP_DEVICE_SCHEDULER_TABLE.
		/// </summary>
		private void FetchGROUP_DEVICE_SCHEDULER_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME,GT.GROUP_TYPE,GDST.DAILY_WEEKLY_MONTHLY, GDST.WEEKDAYS,GDST.MONTHS,GDST.DEVICE_TYPE,GDST.BLOCK_TYPE,GDST.START_TIME,  GDST.STOP_TIME,GDST.CUSTOM_SCHEDULE FROM GROUP_DEVICE_SCHEDULER_TABLE GDST  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GDST.GROUP_ID ;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_DEVICE_SCHEDULER_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Inserts each device schedule for the target group with the same name and type. Numeric
		/// fields default to 0 when empty and are written bare; START_TIME and STOP_TIME default to
		/// a single space and are quoted. Failed rows are logged and skipped.
		/// </summary>
		private void InsertGROUP_DEVICE_SCHEDULER_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							string intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							string DAILY_WEEKLY_MONTHLY = gm.CheckStringIsEmpty(dt.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString(), "0");
							string WEEKDAYS = gm.CheckStringIsEmpty(dt.Rows[i]["WEEKDAYS"].ToString(), "0");
							string MONTHS = gm.CheckStringIsEmpty(dt.Rows[i]["MONTHS"].ToString(), "0");
							string DEVICE_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["DEVICE_TYPE"].ToString(), "0");
							string BLOCK_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["BLOCK_TYPE"].ToString(), "0");
							string START_TIME = gm.CheckStringIsEmpty(dt.Rows[i]["START_TIME"].ToString(), " ");
							string STOP_TIME = gm.CheckStringIsEmpty(dt.Rows[i]["STOP_TIME"].ToString(), " ");
							string CUSTOM_SCHEDULE = gm.CheckStringIsEmpty(dt.Rows[i]["CUSTOM_SCHEDULE"].ToString(), "0");
							// Example: group 12 with all numeric fields 1 and times 08:00 and
							// 17:00 gives VALUES (12,1,1,1,1,1,'08:00','17:00',1).
							strQuery = "INSERT INTO GROUP_DEVICE_SCHEDULER_TABLE(GROUP_ID,DAILY_WEEKLY_MONTHLY,WEEKDAYS,  MONTHS,DEVICE_TYPE,BLOCK_TYPE,START_TIME,STOP_TIME,CUSTOM_SCHEDULE)   VALUES (" + intGroupID + "," + DAILY_WEEKLY_MONTHLY + "," + WEEKDAYS + "," + MONTHS + "," + DEVICE_TYPE + "," + BLOCK_TYPE + ",'" + START_TIME + "','" + STOP_TIME + "'," + CUSTOM_SCHEDULE + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads group-to-executable links with group name and type and the executable's name, for
		/// InsertGROUP_EXE_TABLE.
		/// </summary>
		private void FetchGROUP_EXE_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME,GT.GROUP_TYPE, ET.EXE_NAME FROM GROUP_EXE_TABLE GET  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GET.GROUP_ID  INNER JOIN EXE_TABLE ET ON ET.EXE_ID = GET.EXE_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_EXE_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Links each target group to the target executable with the same name. There is no per-row
		/// try: the first failing row, for example an executable name not in the target so that
		/// Rows[0] throws, ends the loop and no later rows are inserted. The catch lets the flag
		/// reset at the end still run.
		/// </summary>
		private void InsertGROUP_EXE_TABLE(DataTable dt)
		{
			GeneralMethods gm = new GeneralMethods();
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			string strQuery = "";
			string intGroupID = "";
			string strExeID = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						strQuery = "SELECT GET.EXE_ID FROM EXE_TABLE GET WHERE UPPER(GET.EXE_NAME) = UPPER('" + dt.Rows[i]["EXE_NAME"].ToString().Replace("'", "''") + "')";
						strExeID = gm.ExecuteQueryDataTable(strQuery).Rows[0]["EXE_ID"].ToString();
						strQuery = "INSERT INTO GROUP_EXE_TABLE(GROUP_ID,EXE_ID) VALUES (" + intGroupID + "," + strExeID + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads executable category names whose EXE_CATEGORY_ID is above 1; lower IDs are not
		/// copied.
		/// </summary>
		private void FetchEXE_CATEGORY_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT ECT.EXE_CATEGORY_NAME FROM EXE_CATEGORY_TABLE ECT WHERE ECT.EXE_CATEGORY_ID >1;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertEXE_CATEGORY_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Inserts each name as a new row and lets the target assign its ID. The first failing
		/// insert ends the loop; the flag is still reset because the catch handles the error.
		/// </summary>
		private void InsertEXE_CATEGORY_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						strQuery = "INSERT INTO EXE_CATEGORY_TABLE (EXE_CATEGORY_NAME) VALUES ('" + dt.Rows[i]["EXE_CATEGORY_NAME"].ToString().Replace("'", "''") + "')";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each executable's name and description with its category's name, for
		/// InsertEXE_TABLE.
		/// </summary>
		private void FetchEXE_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT ET.EXE_NAME,ET.EXE_DESC,ECT.EXE_CATEGORY_NAME FROM EXE_TABLE  ET " + " INNER JOIN EXE_CATEGORY_TABLE ECT ON ECT.EXE_CATEGORY_ID = ET.EXE_CATEGORY_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertEXE_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Inserts each executable under the target ID of its category name. InsertGroupTables
		/// calls this before FetchEXE_CATEGORY_TABLE, so the lookup sees only categories already in
		/// the target at that point. If a name is not found, Rows[0] throws and the loop ends,
		/// leaving that row and all later rows uninserted.
		/// </summary>
		private void InsertEXE_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string strExeCatId = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						strQuery = "SELECT ECT.EXE_CATEGORY_ID FROM EXE_CATEGORY_TABLE ECT WHERE UPPER(ECT.EXE_CATEGORY_NAME)=UPPER('" + dt.Rows[i]["EXE_CATEGORY_NAME"].ToString().Replace("'", "''") + "')";
						strExeCatId = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
						strQuery = "INSERT INTO EXE_TABLE(EXE_NAME,EXE_DESC,EXE_CATEGORY_ID)  VALUES ('" + dt.Rows[i]["EXE_NAME"].ToString().Replace("'", "''") + "','" + dt.Rows[i]["EXE_DESC"].ToString().Replace("'", "''") + "'," + strExeCatId + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads group-to-extension links with group name and type and the extension's name, for
		/// InsertGROUP_FILE_TABLE.
		/// </summary>
		private void FetchGROUP_FILE_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME,GT.GROUP_TYPE, FET.FILE_EXT_NAME FROM GROUP_FILE_TABLE GFT  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GFT.GROUP_ID  INNER JOIN FILE_EXT_TABLE FET ON FET.FILE_EXT_ID = GFT.FILE_EXT_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_FILE_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Links each target group to the target extension with the same name, looking up the
		/// extension first and the group second. The group ID is written between quotes and the
		/// extension ID bare. The first failing row ends the loop.
		/// </summary>
		private void InsertGROUP_FILE_TABLE(DataTable dt)
		{
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string intGroupID = "";
			string intFileID = "";
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						strQuery = "SELECT FILE_EXT_ID FROM FILE_EXT_TABLE WHERE UPPER(FILE_EXT_NAME)= UPPER('" + dt.Rows[i]["FILE_EXT_NAME"].ToString().Replace("'", "''") + "')";
						intFileID = gm.ExecuteQueryDataTable(strQuery).Rows[0]["FILE_EXT_ID"].ToString();
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						strQuery = "INSERT INTO GROUP_FILE_TABLE(GROUP_ID, FILE_EXT_ID) VALUES ('" + intGroupID + "'," + intFileID + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads track schedules with the group's name and type and passes them to
		/// InsertGROUP_TRACK_SCHEDULER_TABLE. It does not set the flag itself.
		/// </summary>
		private void FetchGROUP_TRACK_SCHEDULER_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME,GT.GROUP_TYPE,GTST.DAILY_WEEKLY_MONTHLY,GTST.WEEKDAYS,  GTST.MONTHS,GTST.SCH_START,GTST.SCH_STOP,GTST.TRACKING_TYPE  FROM  GROUP_TRACK_SCHEDULER_TABLE GTST  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GTST.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_TRACK_SCHEDULER_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Reads group-to-category links from GROUP_URL_CATEGORY_TABLE_BC, taking each category's
		/// name from CATEGORY_TABLE.
		/// </summary>
		private void FetchGROUP_URL_CATEGORY_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GT.GROUP_NAME, GT.GROUP_TYPE,CT.CATEGORY_NAME FROM GROUP_URL_CATEGORY_TABLE_BC GUCT  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GUCT.GROUP_ID  INNER JOIN CATEGORY_TABLE CT ON CT.CATEGORY_ID = GUCT.CATEGORY_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_URL_CATEGORY_TABLE_BC(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Inserts each link with the category ID found by name in CATEGORY_TABLE, which
		/// Insert_CATEGORY_TABLE rebuilt with the source IDs at the start of InsertGroupTables, and
		/// the group ID from GetGroupID. Failed rows are logged and skipped.
		/// </summary>
		private void InsertGROUP_URL_CATEGORY_TABLE_BC(DataTable dt)
		{
			GeneralMethods gm = new GeneralMethods();
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			string strQuery = "";
			string intGroupID = "";
			string intCategoryID = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							strQuery = "SELECT CATEGORY_ID FROM CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME)= UPPER('" + dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''") + "')";
							intCategoryID = gm.ExecuteQueryDataTable(strQuery).Rows[0]["CATEGORY_ID"].ToString();
							intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							strQuery = "INSERT INTO GROUP_URL_CATEGORY_TABLE_BC(GROUP_ID, CATEGORY_ID) VALUES (" + intGroupID + "," + intCategoryID + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each whitelisted URL with its group's name and type, for
		/// InsertGROUP_WHITELIST_TABLE.
		/// </summary>
		private void FetchGROUP_WHITELIST_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT UT.URL, GT.GROUP_NAME, GT.GROUP_TYPE FROM GROUP_WHITELIST_TABLE GBT   INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GBT.GROUP_ID  INNER JOIN URL_TABLE UT ON UT.URL_ID = GBT.URL_ID;  ";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_WHITELIST_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Takes the same steps as the blacklist insert, re-resolving URL and group IDs in the
		/// target. A failing row is logged and skipped and the loop continues.
		/// </summary>
		private void InsertGROUP_WHITELIST_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string strUrlID = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							strUrlID = "SELECT URL_ID FROM URL_TABLE WHERE UPPER(URL) =UPPER('" + dt.Rows[i]["URL"].ToString().Replace("'", "''") + "')";
							string intUrlID = gm.ExecuteQueryDataTable(strUrlID).Rows[0]["URL_ID"].ToString();
							string intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							strQuery = "INSERT INTO GROUP_WHITELIST_TABLE (GROUP_ID,URL_ID) VALUES (" + intGroupID + "," + intUrlID + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex, strQuery);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads group schedules with the group's name and type, for InsertGROUP_SCHEDULER_TABLE.
		/// </summary>
		private void FetchGROUP_SCHEDULER_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT GT.GROUP_NAME, GT.GROUP_TYPE, GST.DAILY_WEEKLY_MONTHLY,GST.WEEKDAYS,  GST.MONTHS,GST.SCH_TYPE,GST.INTERNET_STATE,GST.START_TIME,GST.STOP_TIME,  GST.CUSTOM_SCHEDULE FROM GROUP_SCHEDULER_TABLE GST  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GST.GROUP_ID ; ";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_SCHEDULER_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Inserts every schedule for the target group with the same name and type. Values are
		/// copied as read, with no empty defaults; START_TIME and STOP_TIME are quoted, the rest
		/// bare, and the group's type also fills the row's own GROUP_TYPE column.
		/// </summary>
		private void InsertGROUP_SCHEDULER_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						try
						{
							dtBuilder = new obviTor();
							DataTable _dtbl = new DataTable();
							string intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
							// These columns are what the custom allowed list and category block
							// list inserts match on later, so each value written here must stay
							// equal to the source value for those lookups to find the row.
							string DAILY_WEEKLY_MONTHLY = dt.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString();
							string WEEKDAYS = dt.Rows[i]["WEEKDAYS"].ToString();
							string MONTHS = dt.Rows[i]["MONTHS"].ToString();
							string SCH_TYPE = dt.Rows[i]["SCH_TYPE"].ToString();
							string INTERNET_STATE = dt.Rows[i]["INTERNET_STATE"].ToString();
							string START_TIME = dt.Rows[i]["START_TIME"].ToString();
							string STOP_TIME = dt.Rows[i]["STOP_TIME"].ToString();
							string CUSTOM_SCHEDULE = dt.Rows[i]["CUSTOM_SCHEDULE"].ToString();
							string GROUP_TYPE = dt.Rows[i]["GROUP_TYPE"].ToString();
							strQuery = "INSERT INTO GROUP_SCHEDULER_TABLE(GROUP_ID,DAILY_WEEKLY_MONTHLY,WEEKDAYS,MONTHS,SCH_TYPE,  INTERNET_STATE,START_TIME,STOP_TIME,CUSTOM_SCHEDULE,GROUP_TYPE)  VALUES (" + intGroupID + "," + DAILY_WEEKLY_MONTHLY + "," + WEEKDAYS + "," + MONTHS + "," + SCH_TYPE + "," + INTERNET_STATE + ",'" + START_TIME + "','" + STOP_TIME + "'," + CUSTOM_SCHEDULE + "," + GROUP_TYPE + ")";
							gm.ExecuteQuery(strQuery);
						}
						catch (Exception ex)
						{
							gm.LogException(ex);
						}

						i++;
					}
				}
			}
			catch (Exception ex2)
			{
				gm.LogException(ex2, strQuery);
			}

			Config.g_isdbFBorSQL = 0;
		}

		/// <summary>
		/// Reads each custom allowed URL together with the full contents of its schedule and the
		/// group's name and type. Sets the flag to 0 itself.
		/// </summary>
		private void FetchCUSTOM_ALLOWEDLIST_TABLE()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT GT.GROUP_NAME,GT.GROUP_TYPE ,GST.GROUP_SCHEDULER_ID,GST.DAILY_WEEKLY_MONTHLY,GST.WEEKDAYS,GST.MONTHS,GST.SCH_TYPE,  GST.INTERNET_STATE,GST.CUSTOM_SCHEDULE,GST.GROUP_TYPE,GST.START_TIME,GST.STOP_TIME, UT.URL  FROM CUSTOM_ALLOWEDLIST_TABLE CAT  INNER JOIN GROUP_SCHEDULER_TABLE GST ON GST.GROUP_SCHEDULER_ID = CAT.GROUP_SCHEDULER_ID  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GST.GROUP_ID  INNER JOIN URL_TABLE UT ON UT.URL_ID = CAT.URL_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertCUSTOM_ALLOWEDLIST_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// For each row, finds the target group, the URL by case-insensitive text, and the target
		/// schedule whose group and every schedule column equal the source's; the ID of the first
		/// matching row is used. There is no per-row try, so the first failure ends the loop, and
		/// the flag is left at the target value for the next Fetch to reset.
		/// </summary>
		private void InsertCUSTOM_ALLOWEDLIST_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string intGroupID = "";
			string intScheduleID = "";
			string intURL = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						strQuery = "SELECT URL_ID FROM URL_TABLE WHERE UPPER(URL) = UPPER('" + dt.Rows[i]["URL"].ToString().Replace("'", "''") + "')";
						intURL = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
						// Example: group 12 with SCH_TYPE 2 and times 09:00 and 10:00 yields WHERE
						// GROUP_ID = 12 ... AND SCH_TYPE= 2 ... AND START_TIME='09:00' AND
						// STOP_TIME='10:00'. Times are compared as the text read from the source.
						strQuery = "SELECT GROUP_SCHEDULER_ID FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = " + intGroupID + " AND DAILY_WEEKLY_MONTHLY=" + dt.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString() + " AND WEEKDAYS=" + dt.Rows[i]["WEEKDAYS"].ToString() + " AND MONTHS=" + dt.Rows[i]["MONTHS"].ToString() + " AND SCH_TYPE= " + dt.Rows[i]["SCH_TYPE"].ToString() + " AND INTERNET_STATE=" + dt.Rows[i]["INTERNET_STATE"].ToString() + " AND CUSTOM_SCHEDULE=" + dt.Rows[i]["CUSTOM_SCHEDULE"].ToString() + " AND GROUP_TYPE=" + dt.Rows[i]["GROUP_TYPE"].ToString() + " AND START_TIME='" + dt.Rows[i]["START_TIME"].ToString() + "' AND STOP_TIME='" + dt.Rows[i]["STOP_TIME"].ToString() + "'";
						intScheduleID = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
						strQuery = "INSERT INTO CUSTOM_ALLOWEDLIST_TABLE(GROUP_SCHEDULER_ID,URL_ID) VALUES (" + intScheduleID + "," + intURL + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Reads each custom blocked category together with the full contents of its schedule and
		/// the group's name and type. Sets the flag to 0 itself, because the previous insert leaves
		/// it at the target value.
		/// </summary>
		private void FetchCUSTOM_CATEGORY_BLKLIST_TABLE()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = " SELECT GT.GROUP_NAME,GT.GROUP_TYPE ,GST.GROUP_SCHEDULER_ID,GST.DAILY_WEEKLY_MONTHLY,GST.WEEKDAYS,GST.MONTHS,GST.SCH_TYPE,  GST.INTERNET_STATE,GST.CUSTOM_SCHEDULE,GST.GROUP_TYPE,GST.START_TIME,GST.STOP_TIME, UT.CATEGORY_NAME  FROM CUSTOM_CATEGORY_BLKLIST_TABLE CAT  INNER JOIN GROUP_SCHEDULER_TABLE GST ON GST.GROUP_SCHEDULER_ID = CAT.GROUP_SCHEDULER_ID  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GST.GROUP_ID  INNER JOIN CATEGORY_TABLE UT ON UT.CATEGORY_ID = CAT.CATEGORY_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertCUSTOM_CATEGORY_BLKLIST_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Uses the same schedule matching as the allowed list insert, but links a category found
		/// by name in CATEGORY_TABLE. The first failure ends the loop, and the flag is left at the
		/// target value.
		/// </summary>
		private void InsertCUSTOM_CATEGORY_BLKLIST_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string intGroupID = "";
			string intScheduleID = "";
			string intCategory = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						strQuery = "SELECT CATEGORY_ID FROM CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME) = UPPER('" + dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''") + "')";
						intCategory = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
						strQuery = "SELECT GROUP_SCHEDULER_ID FROM GROUP_SCHEDULER_TABLE WHERE GROUP_ID = " + intGroupID + " AND DAILY_WEEKLY_MONTHLY=" + dt.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString() + " AND WEEKDAYS=" + dt.Rows[i]["WEEKDAYS"].ToString() + " AND MONTHS=" + dt.Rows[i]["MONTHS"].ToString() + " AND SCH_TYPE= " + dt.Rows[i]["SCH_TYPE"].ToString() + " AND INTERNET_STATE=" + dt.Rows[i]["INTERNET_STATE"].ToString() + " AND CUSTOM_SCHEDULE=" + dt.Rows[i]["CUSTOM_SCHEDULE"].ToString() + " AND GROUP_TYPE=" + dt.Rows[i]["GROUP_TYPE"].ToString() + " AND START_TIME='" + dt.Rows[i]["START_TIME"].ToString() + "' AND STOP_TIME='" + dt.Rows[i]["STOP_TIME"].ToString() + "'";
						intScheduleID = gm.ExecuteQueryDataTable(strQuery).Rows[0][0].ToString();
						strQuery = "INSERT INTO CUSTOM_CATEGORY_BLKLIST_TABLE(GROUP_SCHEDULER_ID,CATEGORY_ID) VALUES (" + intScheduleID + "," + intCategory + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Reads shutdown schedules with the group's name and type. Sets the flag to 0 itself,
		/// because the previous insert leaves it at the target value.
		/// </summary>
		private void GROUP_SHT_SCHEDULER_TABLE()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GSST.GROUP_ID,GSST.DAILY_WEEKLY,GSST.WEEKDAYS,GSST.SCH_TYPE,GSST.SCH_TIME,  GSST.SCH_IDLETIME, GT.GROUP_NAME, GT.GROUP_TYPE  FROM GROUP_SHT_SCHEDULER_TABLE GSST  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GSST.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_SHT_SCHEDULER_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Appends each shutdown schedule for the target group without deleting existing target
		/// rows. SCH_TIME is quoted with an empty default; the other fields are numeric and default
		/// to 0. The first failing row ends the loop.
		/// </summary>
		private void InsertGROUP_SHT_SCHEDULER_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string intGroupID = "";
			string DAILY_WEEKLY = "";
			string WEEKDAYS = "";
			string SCH_TYPE = "";
			string SCH_TIME = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						DAILY_WEEKLY = gm.CheckStringIsEmpty(dt.Rows[i]["DAILY_WEEKLY"].ToString(), "0");
						WEEKDAYS = gm.CheckStringIsEmpty(dt.Rows[i]["WEEKDAYS"].ToString(), "0");
						SCH_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["SCH_TYPE"].ToString(), "0");
						SCH_TIME = gm.CheckStringIsEmpty(dt.Rows[i]["SCH_TIME"].ToString(), "");
						string SCH_IDLETIME = gm.CheckStringIsEmpty(dt.Rows[i]["SCH_IDLETIME"].ToString(), "0");
						strQuery = " INSERT INTO GROUP_SHT_SCHEDULER_TABLE(GROUP_ID,DAILY_WEEKLY,WEEKDAYS,  SCH_TYPE,SCH_TIME,SCH_IDLETIME) VALUES (" + intGroupID + "," + DAILY_WEEKLY + "," + WEEKDAYS + "," + SCH_TYPE + ",'" + SCH_TIME + "'," + SCH_IDLETIME + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Reads shutdown details with the group's name and type, setting the flag to 0 first
		/// because the previous insert leaves it at the target value.
		/// </summary>
		private void GROUP_SHUTDOWN_DETAILS_TABLE()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GSD.GROUP_ID,GSD.SHUTDOWN_INTERVAL,GSD.SHUTDOWN_MESSAGE,GSD.ENABLE_SHT_SCH,GSD.ENABLE_SHT_MSG,  GSD.ENABLE_POWER_POLICY,GT.GROUP_NAME,GT.GROUP_TYPE FROM GROUP_SHUTDOWN_DETAILS GSD  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GSD.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_SHUTDOWN_DETAILS(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Deletes every target GROUP_SHUTDOWN_DETAILS row and then inserts one per source row, so
		/// the target ends with exactly the source rows that succeeded before any failure. The
		/// message is quote-escaped and defaults to a single space; the other fields default to 0.
		/// </summary>
		private void InsertGROUP_SHUTDOWN_DETAILS(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string intGroupID = "";
			string intSHUTInterval = "";
			string strMsg = "";
			string ENABLE_SHT_SCH = "";
			string ENABLE_SHT_MSG = "";
			string ENABLE_POWER_POLICY = "";
			try
			{
				checked
				{
					strQuery = "DELETE FROM GROUP_SHUTDOWN_DETAILS";
					gm.ExecuteQuery(strQuery);
					int i = 0;
					while (i < dt.Rows.Count)
					{
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						intSHUTInterval = gm.CheckStringIsEmpty(dt.Rows[i]["SHUTDOWN_INTERVAL"].ToString(), "0");
						strMsg = gm.CheckStringIsEmpty(dt.Rows[i]["SHUTDOWN_MESSAGE"].ToString().Replace("'", "''"), " ");
						ENABLE_SHT_SCH = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_SHT_SCH"].ToString(), "0");
						ENABLE_SHT_MSG = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_SHT_MSG"].ToString(), "0");
						ENABLE_POWER_POLICY = gm.CheckStringIsEmpty(dt.Rows[i]["ENABLE_POWER_POLICY"].ToString(), "0");
						strQuery = " INSERT INTO GROUP_SHUTDOWN_DETAILS(GROUP_ID,SHUTDOWN_INTERVAL,SHUTDOWN_MESSAGE,  ENABLE_SHT_SCH,ENABLE_SHT_MSG,ENABLE_POWER_POLICY) VALUES (" + intGroupID + "," + intSHUTInterval + ",'" + strMsg + "'," + ENABLE_SHT_SCH + "," + ENABLE_SHT_MSG + "," + ENABLE_POWER_POLICY + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Reads track schedules with the group's name and type, setting the flag to 0 first
		/// because the previous insert leaves it at the target value.
		/// </summary>
		private void GROUP_TRACK_SCHEDULER_TABLE()
		{
			Config.g_isdbFBorSQL = 0;
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT GTST.GROUP_ID,GTST.DAILY_WEEKLY_MONTHLY,GTST.WEEKDAYS,GTST.MONTHS,  GTST.SCH_START,GTST.SCH_STOP,GTST.TRACKING_TYPE, GT.GROUP_NAME, GT.GROUP_TYPE  FROM GROUP_TRACK_SCHEDULER_TABLE GTST INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = GTST.GROUP_ID;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				InsertGROUP_TRACK_SCHEDULER_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Appends each tracking schedule for the target group with the same name and type.
		/// SCH_START and SCH_STOP are quoted and default to the text 0. The first failing row ends
		/// the loop, and the flag is left at the target value.
		/// </summary>
		private void InsertGROUP_TRACK_SCHEDULER_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			obviTor dtBuilder = new obviTor();
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string intGroupID = "";
			string DAILY_WEEKLY_MONTHLY = "";
			string WEEKDAYS = "";
			string MONTHS = "";
			string SCH_START = "";
			string SCH_STOP = "";
			string TRACKING_TYPE = "";
			try
			{
				checked
				{
					int i = 0;
					while (i < dt.Rows.Count)
					{
						intGroupID = gm.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
						DAILY_WEEKLY_MONTHLY = gm.CheckStringIsEmpty(dt.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString(), "0");
						WEEKDAYS = gm.CheckStringIsEmpty(dt.Rows[i]["WEEKDAYS"].ToString(), " ");
						MONTHS = gm.CheckStringIsEmpty(dt.Rows[i]["MONTHS"].ToString(), "0");
						SCH_START = gm.CheckStringIsEmpty(dt.Rows[i]["SCH_START"].ToString(), "0");
						SCH_STOP = gm.CheckStringIsEmpty(dt.Rows[i]["SCH_STOP"].ToString(), "0");
						TRACKING_TYPE = gm.CheckStringIsEmpty(dt.Rows[i]["TRACKING_TYPE"].ToString(), "0");
						strQuery = " INSERT INTO GROUP_TRACK_SCHEDULER_TABLE(GROUP_ID,DAILY_WEEKLY_MONTHLY,WEEKDAYS,  MONTHS,SCH_START,SCH_STOP,TRACKING_TYPE) VALUES (" + intGroupID + "," + DAILY_WEEKLY_MONTHLY + "," + WEEKDAYS + "," + MONTHS + ",'" + SCH_START + "','" + SCH_STOP + "'," + TRACKING_TYPE + ")";
						gm.ExecuteQuery(strQuery);
						i++;
					}
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex, strQuery);
			}
		}

		/// <summary>
		/// Reads every category with its ID, name and custom name, for Insert_CATEGORY_TABLE.
		/// </summary>
		private void CATEGORY_TABLE()
		{
			GeneralMethods gm = new GeneralMethods();
			DataTable dtbl = null;
			string strQuery = "";
			try
			{
				strQuery = "SELECT CATEGORY_ID,CATEGORY_NAME,CUSTOM_NAME FROM CATEGORY_TABLE ;";
				dtbl = new DataTable();
				dtbl = gm.ExecuteQueryDataTable(strQuery);
				Insert_CATEGORY_TABLE(dtbl);
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
			}
		}

		/// <summary>
		/// Replaces the target CATEGORY_TABLE with the source rows and keeps each source
		/// CATEGORY_ID, so target and source IDs match and the later name lookups in CATEGORY_TABLE
		/// return them. Empty IDs become 0 and empty names the text 0.
		/// </summary>
		private void Insert_CATEGORY_TABLE(DataTable dt)
		{
			Config.g_isdbFBorSQL = Config.g_intDataBaseType;
			GeneralMethods gm = new GeneralMethods();
			string strQuery = "";
			string strCategoryID = "";
			string strCategoryName = "";
			string strCustomName = "";
			try
			{
				checked
				{
					// The delete runs inside the try before the loop. The first failing insert
					// ends the loop, leaving the table with only the rows inserted so far; the
					// flag is still reset to 0 afterwards.
					strQuery = "DELETE FROM CATEGORY_TABLE; ";
					gm.ExecuteQuery(strQuery);
					int i = 0;
					while (i < dt.Rows.Count)
					{
						strCategoryID = gm.CheckStringIsEmpty(dt.Rows[i]["CATEGORY_ID"].ToString(), "0");
						strCategoryName = gm.CheckStringIsEmpty(dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''"), "0");
						strCustomName = gm.CheckStringIsEmpty(dt.Rows[i]["CUSTOM_NAME"].ToString().Replace("'", "''"), "0");
						strQuery = " INSERT INTO CATEGORY_TABLE(CATEGORY_ID,CATEGORY_NAME,CUSTOM_NAME)  VALUES (" + strCategoryID + ",'" + strCategoryName + "','" + strCustomName + "')";
						gm.ExecuteQuery(strQuery);
						i++;
					}
					gm.UpdateUI_Text("Migrated " + dt.Rows.Count.ToString() + " rows.");
				}
			}
			catch (Exception ex)
			{
				gm.LogException(ex);
			}

			Config.g_isdbFBorSQL = 0;
		}
	}
}
