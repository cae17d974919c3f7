/*
 * Reads and changes an application blocker's data through stored procedures: a group's blocker
 * state, the executable catalogue and its categories, and each group's list of blocked
 * executables. Every method builds a new ExecuteQueries and an obviTor parameter set, passes every
 * value as a string, runs one stored procedure and sets objDB to null in finally. Some methods log
 * and rethrow on failure; the others log and return 0, false or an empty table. applyBlockedList
 * clears a group's list for one category, then calls insertBlockedList once for each ListView
 * item. The objDB and dt fields are overwritten by each call, so their values last only until the
 * next call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EvnoLor;

namespace VeldeRel
{
    public class appBlocker
    {
        /// <summary>
        /// Caps how many items applyBlockedList inserts. With 250 items, the first 200 successful
        /// inserts are kept, and the 201st pass stops the loop and returns false.
        /// </summary>
        private int m_cEXECOUNT = 200;
        /// <summary>
        /// Created again at the start of each call and set to null in its finally block, so it
        /// holds nothing between calls.
        /// </summary>
        private ExecuteQueries objDB;
        /// <summary>
        /// Holds the last DataTable loaded by getCategory, getEXEs or getBlockedEXEList. The
        /// methods declare a local obviTor also named dt, so they reach this field through this.dt.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// This grabs the actual  App blocker state for particaulr TAg.
        /// </summary>
        /// <param name="intGroupValue"></param>
        /// <returns></returns>
        public int getAppBlockerState(int intGroupValue)
        {
            try
            {
                objDB = new ExecuteQueries();
                // This local obviTor hides the dt field for the rest of the block and carries the
                // stored procedure's parameters.
                obviTor dt = new obviTor();
                dt.InsertParam("@GROUP_ID", Convert.ToString(intGroupValue));
                // The scalar result goes through Convert.ToInt32, so a null scalar becomes 0.
                return Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("ENABLE_GET_APP_BC", dt));

            }
            catch (Exception ex)
            {
                // The log line is the exception's HRESULT, its message and then its stack trace.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                // After logging, the exception still reaches the caller, so callers must handle a
                // failed read.
                throw ex;
            }
            finally
            {
                objDB = null;               
            }

        }
        /// <summary>
        /// This method gets all app categories.
        /// </summary>
        /// <returns></returns>
        public DataTable getCategory()
        {
            // The field is reset to an empty table before the query. If the query fails, the
            // caller gets an empty table rather than the previous result.
            dt = new DataTable();
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                // The result is stored in the field and returned in one step.
                return this.dt = objDB.SearchStoredProcedureDataTable("EXE_CATEGORY_GET_BC", dt);

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;               
            }
            // Reached only after an exception, and returns the empty table set at the start.
            return this.dt;
        }

       /// <summary>
       /// This counts numnber of blocked exe by tag
       /// </summary>
       /// <param name="intGroup"></param>
       /// <returns></returns>
        public int getEXEcount(int intGroup)
        {
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();               
                dt.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
                // Returns the count from the scalar. Failures are rethrown rather than returned as
                // 0.
                return Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_GET_COUNT_BC", dt));


            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;               
            }

        }
        /// <summary>
        /// This method updates app blocker state by tag.
        /// </summary>
        /// <param name="intGroupTag"></param>
        /// <param name="intSchedulerType"></param>
        public void UpdateAppBlockerState(int intGroupTag, int intSchedulerType)
        {
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                dt.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                // intSchedulerType is sent as the @ENABLE_APP_BLOCKER value.
                dt.InsertParam("@ENABLE_APP_BLOCKER", Convert.ToString(intSchedulerType));
                objDB.ExecuteStoredProcedure("APP_BLOCKER_SET_BC", dt);

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;               
            }
        }


        /// <summary>
        /// This method relods the blocked apps by tag.
        /// </summary>
        /// <param name="lvwEXE"></param>
        /// <param name="intGroupTag"></param>
        /// <param name="intCat"></param>
        public void getEXEs(ListView lvwEXE, int intGroupTag, int intCat)
        {
            // Reset so that a failed query leaves this.dt empty rather than holding an earlier
            // result.
            dt = new DataTable();
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                dt.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                dt.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                this.dt = objDB.SearchStoredProcedureDataTable("EXE_TABLE_GET_BC", dt);
                // A null result adds nothing, but the list is still sorted.
                if (this.dt != null)
                {
                    for (int index = 0; index < this.dt.Rows.Count; index++)
                    {
                        // Rows are appended to the existing items with image index 0. The ListView
                        // is not cleared, so the caller must clear it to avoid duplicates. The Tag
                        // stores EXE_ID as an int.
                        ListViewItem lvwitem = lvwEXE.Items.Add(this.dt.Rows[index]["EXE_NAME"].ToString(), 0);
                        lvwitem.SubItems.Add(this.dt.Rows[index]["EXE_DESC"].ToString());
                        lvwitem.Tag = Convert.ToInt32(this.dt.Rows[index]["EXE_ID"].ToString());
                    }
                }
                // The sort order depends on the ListView's own Sorting setting.
                lvwEXE.Sort();

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;
            }

        }



        //get main blocked  blocked list.
        public void getBlockedEXEList(ListView listEXE, int intGroupTag,int intCat)
        {
            dt = new DataTable();
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                dt.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                dt.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                // Same query pattern as getEXEs, but this reads the group's blocked list rather
                // than the catalogue.
                this.dt = objDB.SearchStoredProcedureDataTable("GROUP_EXE_GET_BC", dt);
                if (this.dt != null)
                {
                    for (int index = 0; index < this.dt.Rows.Count; index++)
                    {
                        // Uses image index 1, and stores the raw EXE_ID column value as the Tag
                        // without conversion. applyBlockedList converts the Tag with
                        // Convert.ToInt32, so it accepts items from either list.
                        ListViewItem lvwitem = listEXE.Items.Add(this.dt.Rows[index]["EXE_NAME"].ToString(),1);                        
                        lvwitem.SubItems.Add(this.dt.Rows[index]["EXE_DESC"].ToString());
                        lvwitem.Tag = this.dt.Rows[index]["EXE_ID"];
                    }
                }
                listEXE.Sort();
            }
            catch (Exception ex)
            {               
                // Not rethrown. The ListView may keep the rows added before the failure.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
        }

        //eneter new app into system.
        public int insertEXE(string strEXE, string strDESC, int intCat)
        {
            int intReturn = 0;
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                dt.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                dt.InsertParam("@EXE_NAME", strEXE);
                dt.InsertParam("@EXE_DESC", strDESC);
                // Returns the procedure's scalar result, or 0 if the call fails.
                intReturn = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_TABLE_PUT_BC", dt));

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;               
            }
            return intReturn;
        }

        //remove exe.
        public bool removeEXE(int intEXEID)
        {
            bool b = false;
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                dt.InsertParam("@EXE_ID", Convert.ToString(intEXEID));
                // The procedure's scalar is read as a row count. Only a value of 1 or more counts
                // as success.
                int intRowsAff = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_TABLE_REMOVE_BC", dt));
                if (intRowsAff >= 1)
                {
                    b = true;
                }

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;               
            }
            return b;
        }

        //apply  exe list
        public bool applyBlockedList(ListView lvwBlockedList, int intGroupIdVal,int IntCat)
        {
             // The result starts as true and is cleared by a failed insert, by going past the cap
             // or by an exception.
             bool b =true;
             int count = 0;


             try
             {
                 objDB = new ExecuteQueries();
                 obviTor dt = new obviTor();
                 dt.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                 dt.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(IntCat));
                 // The group's entries for this category are removed first, and the list is
                 // rebuilt only when the scalar is exactly 1. For any other value the loop is
                 // skipped and the method still returns true.
                 int r = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_REMOVE_ALL_BC", dt));
                 if (r == 1)
                 {
                     // Items are inserted in their current ListView order, so the cap keeps the
                     // first ones in that order.
                     foreach (ListViewItem lvwitem in lvwBlockedList.Items)
                     {
                         // Each successful insert raises count. Once 200 inserts have succeeded,
                         // the next item sets b to false and ends the loop.
                         if (count < m_cEXECOUNT)
                         {
                             if (insertBlockedList(Convert.ToInt32(lvwitem.Tag), intGroupIdVal))
                             {
                                 count = count + 1;
                             }
                             else
                             {
                                 // A failed insert does not stop the loop, and it does not count
                                 // toward the cap.
                                 b = false;
                             }
                         }
                         else
                         {
                             b = false;
                             break;
                         }
                     }
                 }                     

             }
             catch (Exception ex)
             {
                 // The exception is logged and not rethrown; b is set to false so a failure
                 // partway through is reported to the caller.
                 b = false;
                 BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
             }
             finally
             {
                 objDB = null;
             }

             return b;
        }

        

        //insert bloocked list to main blocked table.
        public bool insertBlockedList(int intEXEID,int intGroupIdval)
        {
             bool b = false;
             int r =0;
             try
             {
                 objDB = new ExecuteQueries();
                 obviTor dt = new obviTor();
                 dt.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdval));
                 dt.InsertParam("@EXE_ID", Convert.ToString(intEXEID));
                 // Links one executable to one group, and succeeds only when the scalar is greater
                 // than 0. Exceptions are logged and reported as false, which lets
                 // applyBlockedList go on to the next item.
                 r = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_EXE_PUT_BC", dt));
                 if (r > 0)
                 {
                     b = true;
                 }


             }
             catch (Exception ex)
             {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
             }
             finally
             {
                 objDB = null;
             }

            
            return b;
        }




        /// <summary>
        /// Looks up the executable by name and the category by its name string, not by ids. Returns
        /// true when the scalar is greater than 0. Unlike insertBlockedList, it rethrows exceptions
        /// after logging them.
        /// </summary>
        public bool ChangeAppCategory(string strAppName, string strCategory)
        {
            bool b = false;
            int r = 0;
            try
            {
                objDB = new ExecuteQueries();
                obviTor dt = new obviTor();
                // strAppName is already a string, so Convert.ToString passes it through unchanged.
                dt.InsertParam("@EXE_NAME", Convert.ToString(strAppName));
                dt.InsertParam("@EXE_CATEGORY", Convert.ToString(strCategory));
                r = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EXE_SET_CATEGORY_BC", dt));
                if (r > 0)
                {
                    b = true;
                }


            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;                
            }
            // Reached only when no exception was thrown, because the catch block rethrows.
            return b;
        }
    }
}
