/*
 * Copies power-management settings from one database into another in four stages that
 * InsertDetails runs in a fixed order: application entries, power policies, group locks and
 * computer locks. Each stage has a reader and a writer. The reader sets the shared
 * Config.g_isdbFBorSQL flag to 0, queries the rows joined to their group or computer name, and
 * passes the DataTable to the writer. The writer switches the flag to Config.g_intDataBaseType and
 * writes each row, first looking up the target ID again by name. A failure inside a stage is
 * logged, ends that stage only, and the next stage still runs.
 */
using obviTor = DBCompression.obviTor;
using System;
using System.Data;
using System.Windows.Forms;

namespace FBtoSQL.MigrateTables
{
/// <summary>
/// The class has no fields, and each method creates its own GeneralMethods. The only state carried
/// from one call to the next is the global Config.g_isdbFBorSQL flag.
/// </summary>
public class clsPowerManager
    {
        #region "Insert"
        /// <summary>
        /// This function Gets the  Details from FireBird DataBase
        /// </summary>
        public void InsertDetails()
        {
            GeneralMethods objGeneralMethods = new GeneralMethods();
            // Every stage catches and logs its own exceptions. This message box is therefore
            // reached only when something outside those catches throws, such as a status update.
            try
            {
                // The status text is set before each stage, so the UI names the table that is in
                // progress.
                objGeneralMethods.UpdateUI_Text("Migrating POWER_EXE_TABLE....    ");
                POWER_EXE_TABLE();

                objGeneralMethods.UpdateUI_Text("Migrating POWER_POLICY_TABLE....    ");
                POWER_POLICY_TABLE();

                objGeneralMethods.UpdateUI_Text("Migrating POWER_TABLE....    ");
                POWER_TABLE_GROUP();

                objGeneralMethods.UpdateUI_Text("Migrating POWER_TABLE_COMPUTER....    ");
                POWER_TABLE_COMPUTER();

            }
            catch(Exception ex)
             {
               MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// This function Gets Details from POWER_EXE_TABLE
        ///
        /// </summary>
        private void POWER_EXE_TABLE()
        {
            // ExecuteQueryDataTable is always called after this flag is set, which ties the flag
            // to the database being read. The writer changes the flag, so every reader has to set
            // it back to 0 before it queries.
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            DataTable dt = null;
            string strSQL = "";

            try
            {
                // Because of the inner join, rows whose GROUP_ID has no GROUP_TABLE row are
                // dropped. GROUP_NAME is fetched so the writer can find the matching group ID in
                // the target.
                strSQL=@"SELECT PET.GROUP_ID,GT.GROUP_NAME,PET.APP_NAME,PET.APP_DESC FROM POWER_EXE_TABLE PET  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = PET.GROUP_ID;";
                dt=new DataTable();
                dt =objGeneralMethods.ExecuteQueryDataTable(strSQL);
                Insert_POWER_EXE_TABLE(dt);     
                 }
            catch(Exception ex)
            {
                objGeneralMethods.LogException(ex);
            }
          }
        /// <summary>
        /// This function Inserts the Information to POWER_EXE_TABLE SQL DataBase
        /// </summary>
        private  void Insert_POWER_EXE_TABLE(DataTable dt)
        {
            // Sets the flag to the configured database type before any query or insert in the loop
            // runs, so that this work uses the other side of the flag.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            string strSQL = "";
            string strID = "";
            string APP_NAME="";
            string APP_DESC="";
            try
            {
                // A null dt makes dt.Rows throw. That exception is caught below, logged, and
                // nothing is inserted.
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    // Doubling quotes keeps names such as O'Neil valid inside the SQL literal.
                    // Applying UPPER to both sides makes the name match case-insensitive.
                    strSQL ="SELECT GROUP_ID FROM GROUP_TABLE WHERE UPPER(GROUP_NAME)=UPPER('"+dt.Rows[i]["GROUP_NAME"].ToString().Replace("'","''")+"')";
                    // The first matching row supplies the ID. If no group matches, Rows[0] throws
                    // and the catch ends the loop. Rows inserted before that point stay, and the
                    // rows after it are skipped.
                    strID = objGeneralMethods.ExecuteQueryDataTable(strSQL).Rows[0][0].ToString();
                    // Quotes are doubled before the check because both values are spliced into the
                    // INSERT between single quotes. The check is given an empty default.
                    APP_NAME = objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["APP_NAME"].ToString().Replace("'","''"),"");
                    APP_DESC = objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["APP_DESC"].ToString().Replace("'","''"),"");
                    // strID is placed without quotes, so it is read as a numeric literal, for
                    // example VALUES (5,'app.exe','desc').
                    strSQL="INSERT INTO POWER_EXE_TABLE(GROUP_ID,APP_NAME,APP_DESC) VALUES ("+strID+",'" + APP_NAME + "','" + APP_DESC + "')";
                    objGeneralMethods.ExecuteQuery(strSQL);
                    }
            }
            catch(Exception ex)
            {
               objGeneralMethods.LogException(ex);
            }
        }


        /// <summary>
        ///This function Gets Details from POWER_POLICY_TABLE Table

        /// </summary>
        private  void POWER_POLICY_TABLE()
        {
            // Resets the flag to 0 for the source query, because the previous writer left it set
            // to the target type.
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            DataTable dt = null;
            string strSQL = "";

            try
            {
                // The group name is read together with the eleven policy columns so the writer can
                // map the row to the target group.
                strSQL=@" SELECT PPT.GROUP_ID,GT.GROUP_NAME,PPT.MONITOR_PLUGGED,PPT.MONITOR_BATTERY,PPT.HARDDISK_PLUGGED," +
                       @"  PPT.HARDDISK_BATTERY,PPT.STANDBY_PLUGGED,PPT.STANDBY_BATTERY,PPT.HIBERNATE_PLUGGED," +
                       @"  PPT.HIBERNATE_BATTERY,PPT.OVERRIDE_POLICY,PPT.PASSWORD_PLUGGED,PPT.PASSWORD_BATTERY " +
                       @" FROM POWER_POLICY_TABLE PPT INNER JOIN " +
                       @" GROUP_TABLE GT ON GT.GROUP_ID = PPT.GROUP_ID;";

                dt=new DataTable();
                dt =objGeneralMethods.ExecuteQueryDataTable(strSQL);
                Insert_POWER_POLICY_TABLE(dt);     
                }
            catch(Exception ex)
            {
                objGeneralMethods.LogException(ex);
            }
        }
        /// <summary>
        /// This function Inserts the Information to POWER_POLICY_TABLE SQL Table
        /// </summary>
        private  void Insert_POWER_POLICY_TABLE(DataTable dt)
        {
            // Sets the flag to the target type for the group lookup and for both stored procedure
            // calls in this loop.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            obviTor objobviTor = new obviTor();
            string strSQL = "";
            string strGROUP_ID = "";
            string MONITOR_PLUGGED="";
		    string MONITOR_BATTERY="";
	        string HARDDISK_PLUGGED="";
	        string  HARDDISK_BATTERY="";
	        string  STANDBY_PLUGGED="";
            string STANDBY_BATTERY="";
	        string HIBERNATE_PLUGGED="";
	        string  HIBERNATE_BATTERY="";
            string OVERRIDE_POLICY="";
	        string PASSWORD_PLUGGED="";
	        string PASSWORD_BATTERY="";

           
            try
            {
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    // This is the same case-insensitive, quote-doubled lookup used for application
                    // entries. An unmatched name throws on Rows[0] and stops the remaining rows.
                    strSQL = "SELECT GROUP_ID FROM GROUP_TABLE WHERE UPPER(GROUP_NAME)=UPPER('" + dt.Rows[i]["GROUP_NAME"].ToString().Replace("'", "''") + "')";
                    strGROUP_ID = objGeneralMethods.ExecuteQueryDataTable(strSQL).Rows[0][0].ToString();

                    // Each setting is passed through CheckStringIsEmpty with "0" as the default.
                    MONITOR_PLUGGED= objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["MONITOR_PLUGGED"].ToString(),"0");
		            MONITOR_BATTERY=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["MONITOR_BATTERY"].ToString(),"0");
	                HARDDISK_PLUGGED=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["HARDDISK_PLUGGED"].ToString(),"0");
	                HARDDISK_BATTERY=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["HARDDISK_BATTERY"].ToString(),"0");
	                STANDBY_PLUGGED=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["STANDBY_PLUGGED"].ToString(),"0");
                    STANDBY_BATTERY=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["STANDBY_BATTERY"].ToString(),"0");
	                HIBERNATE_PLUGGED=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["HIBERNATE_PLUGGED"].ToString(),"0");
	                HIBERNATE_BATTERY=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["HIBERNATE_BATTERY"].ToString(),"0");

                     OVERRIDE_POLICY=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["OVERRIDE_POLICY"].ToString(),"0");
	                 PASSWORD_PLUGGED=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["PASSWORD_PLUGGED"].ToString(),"0");
	                 PASSWORD_BATTERY=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["PASSWORD_BATTERY"].ToString(),"0");

                    // A new obviTor is built for each procedure call, which keeps the parameters
                    // of one call apart from the next.
                    objobviTor = new obviTor();
                    objobviTor.InsertParam("@GROUP_ID",strGROUP_ID);
                    // The parameter names differ from the source columns: MONITOR_PLUGGED is sent
                    // as @MONITOR_PLUGGED_IN, and *_BATTERY columns are sent as *_ON_BATTERY,
                    // except for the two PASSWORD values.
                    objobviTor.InsertParam("@MONITOR_PLUGGED_IN",MONITOR_PLUGGED);
                    objobviTor.InsertParam("@MONITOR_ON_BATTERY",MONITOR_BATTERY);
                    objobviTor.InsertParam("@HARDDISK_PLUGGED_IN",HARDDISK_PLUGGED);
                    objobviTor.InsertParam("@HARDDISK_ON_BATTERY",HARDDISK_BATTERY);
                    objobviTor.InsertParam("@STANDBY_PLUGGED_IN",STANDBY_PLUGGED);
                    objobviTor.InsertParam("@STANDBY_ON_BATTERY",STANDBY_BATTERY);
                    objobviTor.InsertParam("@HIBERNATE_PLUGGED_IN",HIBERNATE_PLUGGED);
                    objobviTor.InsertParam("@HIBERNATE_ON_BATTERY",HIBERNATE_BATTERY);
                    objobviTor.InsertParam("@PASSWORD_PLUGGED",PASSWORD_PLUGGED);
                    objobviTor.InsertParam("@PASSWORD_BATTERY",PASSWORD_BATTERY);
                    // OVERRIDE_POLICY is left out of this call and sent separately below. If this
                    // call throws, the override for the current row and all later rows is skipped.
                    objGeneralMethods.ExecuteStoredProcedure("POWER_POLICY_SET_TABLE",objobviTor);

                    objobviTor = new obviTor();
                    objobviTor.InsertParam("@GROUP_ID",strGROUP_ID);
                    objobviTor.InsertParam("@OVERRIDE_POWER_POLICY",OVERRIDE_POLICY);
                    // A second procedure stores the override flag, reusing the group ID that was
                    // already resolved for this row.
                    objGeneralMethods.ExecuteStoredProcedure("POWER_SET_OVERRIDE_POLICY_PM",objobviTor);

                  }
            }
            catch(Exception ex)
            {
                objGeneralMethods.LogException(ex);
            }
        }
        /// <summary>
        /// This function Gets Details from POWER_TABLE_GROUP Table

        /// </summary>
        private  void POWER_TABLE_GROUP()
        {
            // Resets the flag to 0 for the source query, after the policy writer switched it.
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            DataTable dt = null;
            string strSQL = "";

            try
            {
                // The filter OBJECT_TYPE = 1 limits the rows to those whose OBJECT_ID is joined
                // against GROUP_TABLE. The selected OBJECT_TYPE is not read by the writer, which
                // passes "1" itself.
                strSQL=@"SELECT  GT.GROUP_NAME,PT.OBJECT_TYPE, PT.ENABLE_LOCK FROM POWER_TABLE PT  INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = PT.OBJECT_ID  WHERE PT.OBJECT_TYPE = 1;";
                dt=new DataTable();
                dt =objGeneralMethods.ExecuteQueryDataTable(strSQL);
                Insert_POWER_TABLE_GROUP(dt);     
                }
            catch(Exception ex)
            {
                objGeneralMethods.LogException(ex);
            }
        }
        /// <summary>
        /// This function Inserts the Information to POWER_TABLE_GROUP SQL DataBase
        /// </summary>
        private  void Insert_POWER_TABLE_GROUP(DataTable dt)
        {
            // Sets the flag to the target type so the group lookup and POWER_PUT_LOCK run after
            // the switch.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            obviTor objobviTor=null;
            string strGROUP_ID = "";
            string ENABLE_LOCK="";

            try
            {
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    // Unlike the other writers, this one resolves the group through GetGroupID
                    // with a second argument of "0" instead of running its own SELECT.
                    strGROUP_ID = objGeneralMethods.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(),"0");
                    // ENABLE_LOCK is passed through CheckStringIsEmpty with "0" as the default.
                    ENABLE_LOCK=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["ENABLE_LOCK"].ToString(),"0");
                    objobviTor=new obviTor();
                    objobviTor.InsertParam("@OBJECT_ID",strGROUP_ID);
                    // The literal "1" matches the reader's filter OBJECT_TYPE = 1, so each lock is
                    // stored against a group.
                    objobviTor.InsertParam("@OBJECT_TYPE","1");
                    objobviTor.InsertParam("@ENABLE_LOCK",ENABLE_LOCK);
                    objGeneralMethods.ExecuteStoredProcedure("POWER_PUT_LOCK",objobviTor);
                }
            }
            catch(Exception ex)
            {
               objGeneralMethods.LogException(ex);
            }
        }



        /// <summary>
        /// This function Gets Details from POWER_TABLE_COMPUTER Table

        /// </summary>
        private  void POWER_TABLE_COMPUTER()
        {
            // Resets the flag to 0 before reading computer locks, after the group writer switched
            // it.
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            DataTable dt = null;
            string strSQL = "";

            try
            {
                // The filter OBJECT_TYPE = 2 selects rows whose OBJECT_ID is joined against
                // COMPUTER_TABLE. The computer name is carried across so the ID can be found again
                // in the target.
                strSQL=@"SELECT  CT.COMPUTER_NAME,PT.OBJECT_TYPE, PT.ENABLE_LOCK FROM POWER_TABLE PT  INNER JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID = PT.OBJECT_ID WHERE PT.OBJECT_TYPE = 2;";
                dt=new  DataTable();
                dt =objGeneralMethods.ExecuteQueryDataTable(strSQL);
                Insert_POWER_TABLE_COMPUTER(dt);     
                }
            catch(Exception ex)
            {
                objGeneralMethods.LogException(ex);
            }
        }
        /// <summary>
        /// This function Inserts the Information to POWER_TABLE_COMPUTER SQL DataBase
        /// </summary>
        private  void Insert_POWER_TABLE_COMPUTER(DataTable dt)
        {
            // Sets the flag to the target type for the computer lookup and the lock procedure.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneralMethods = new GeneralMethods();
            obviTor objobviTor = null;
            string strSQL = "";
            string strCOMPUTER_ID = "";
            string ENABLE_LOCK="";

            try
            {
                for(int i=0;i<dt.Rows.Count;i++)
                {
                    // Computers are matched by name, case-insensitively, with quotes doubled. If a
                    // name is missing in the target, Rows[0] throws and the catch abandons the
                    // remaining rows.
                    strSQL = "SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER('" + dt.Rows[i]["COMPUTER_NAME"].ToString().Replace("'", "''") + "')";
                    strCOMPUTER_ID= objGeneralMethods.ExecuteQueryDataTable(strSQL).Rows[0][0].ToString();
                    ENABLE_LOCK=objGeneralMethods.CheckStringIsEmpty(dt.Rows[i]["ENABLE_LOCK"].ToString(),"0");
                    objobviTor=new  obviTor();
                    objobviTor.InsertParam("@OBJECT_ID",strCOMPUTER_ID);
                    // The literal "2" matches the reader's filter OBJECT_TYPE = 2. The same
                    // POWER_PUT_LOCK procedure serves both groups and computers, told apart by
                    // this type.
                    objobviTor.InsertParam("@OBJECT_TYPE","2");
                    objobviTor.InsertParam("@ENABLE_LOCK",ENABLE_LOCK);
                    objGeneralMethods.ExecuteStoredProcedure("POWER_PUT_LOCK",objobviTor);             
                    }
            }
            catch(Exception ex)
            {
               objGeneralMethods.LogException(ex);
            }
        }
        #endregion
        }
}
