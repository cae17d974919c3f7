#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
#endregion

namespace VeldeRel
{
    /// <summary>
    /// Data access for URL and category filtering. Every method opens its own query object, passes
    /// its parameters as strings through a obviTor, and logs and swallows any exception. The
    /// return value on failure is the method's default: false, 0, null, or an empty table.
    /// </summary>
    public class urlFiltering
    {
        #region Constructor/Deconstructor

        /// <summary>
        /// Each method assigns this field at the start and clears it in finally. Methods running at
        /// the same time on one instance therefore share it.
        /// </summary>
        private EvnoLor.ExecuteQueries objDB;
        /// <summary>
        /// Only UpdateSafeSearch uses this field. Every other method uses objDB.
        /// </summary>
        private EvnoLor.ExecuteQueries objDb;
        /// <summary>
        /// The progress label is repainted only when the running count is a multiple of this. For
        /// example, 250 rows show 100 and 200, and the label never shows 250.
        /// </summary>
        private int m_cINTURLLIMIT = 100;
        /// <summary>
        /// The URL list's first column width while 15 or fewer items are listed.
        /// </summary>
        private int m_cINTNORMALCOLUMNWIDTH = 283;
        /// <summary>
        /// The first column width once more than 15 items are listed: 17 pixels narrower than the
        /// normal width.
        /// </summary>
        private int m_cINTADJUSTEDCOLUMNWIDTH = 266;

        #endregion                

        #region Get Category

        /// <summary>
        /// getCategory function 
        /// This function is used to get Top level Category.
        /// </summary>
        /// <returns>value</returns>
        public System.Data.DataTable getCategory()
        {
            DataTable objDataTable = new DataTable();
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();
                objDataTable = objDB.SearchStoredProcedureDataTable("URL_GET_CATEGORY_BC", objData);
            }   // End Try
            catch (Exception ex)
            {
                // GetHRForException supplies the HRESULT number that leads the logged line. The
                // message and the stack trace follow it.
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            // On failure this is the empty table created above, so callers cannot tell an error
            // from a category list with no rows.
            return objDataTable;

        }   // End getCategory
        #endregion

        #region Insert Custom Whitelist URL
        /// <summary>
        /// insertCustomAllowedList function 
        /// This function populate Custom Whitelist URL.
        /// </summary>
        /// <returns>bool</returns>
        public bool insertCustomAllowedList(string strURLval, string strGroupSCHIdval)
        {
            obviTor objData;
            bool blnSuccess = false;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(strGroupSCHIdval));
                objData.InsertParam("@URL", Convert.ToString(strURLval));

                // Convert.ToInt32 turns a null scalar into 0, which reports failure. A DBNull
                // scalar throws InvalidCastException, which the catch logs, and the method still
                // returns false.
                int intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("CUSTOM_ALLOWEDLIST_PUT_BC", objData));

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }
            } // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return blnSuccess;
        } // End insertCustomAllowedList        
        #endregion

        #region Insert Whitelist URL
        /// <summary>
        /// insertWhiteList function 
        /// This function populate Whitelist URL.
        /// </summary>
        /// <returns>bool</returns>
        public bool insertWhiteList(string strURLval, string strGroupIdval)
        {
            bool blnSuccess = false;
            obviTor objData;


            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(strGroupIdval));
                objData.InsertParam("@URL", Convert.ToString(strURLval));

                int intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_PUT_WHITELIST_BC", objData));

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End If
            } // End try
            catch (System.Threading.ThreadAbortException ex)
            {
                //Handle abortion of thread while inserting URLs
            }   // End Catch
            catch (System.Threading.ThreadInterruptedException ex)
            {
                //Handle abortion of thread while inserting URLs
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return blnSuccess;
        } // End insertWhiteList
        #endregion

        #region Insert Blacklist URL
        /// <summary>
        /// insertBlackList function 
        /// This function populate Blackist URL.
        /// </summary>
        /// <returns>bool</returns>
        public bool insertBlackList(string strURLval, string strGroupIdval)
        {
            bool blnSuccess = false;
            obviTor objData;
            int intRowCount = 0;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(strGroupIdval));
                objData.InsertParam("@URL", Convert.ToString(strURLval));

                // Only a positive scalar counts as success. Zero, null, or an exception all return
                // false.
                intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_PUT_BLACKLIST_BC", objData));

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }
            }   // End try
            catch (ThreadAbortException ex)
            {
                //Handle abortion of thread while inserting URLs
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                //Handle abortion of thread while inserting URLs
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            

            return blnSuccess;
        } // End insertBlackList
        #endregion

        #region Get URLfilterState
        /// <summary>
        /// getURLfilterState function 
        /// This function is used to get URLfilterState
        /// </summary>
        /// <returns>value</returns>
        public int getURLfilterState(int intGroupValue)
        {
            obviTor objData;
            int returnId = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objData = new obviTor();
                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupValue));
                // On any failure this stays 0, which is the same value a group with a stored 0
                // returns.
                returnId = Convert.ToInt32((objDB.ExecuteStoredProcedureScalar("URL_GET_ENABLE_FILTER_BC", objData)));
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally
            return returnId;
        }   // End getURLfilterState
        #endregion

        #region Check for key press or mouse movement
        /// <summary>
        /// GetInputState returns nonzero when mouse-button or keyboard messages are waiting in the
        /// calling thread's message queue, so checkInput can skip the cost of pumping messages when
        /// nothing is pending.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32", CharSet = System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern int GetInputState();

        /// <summary>
        /// This function handles the wait on mouse and key press for the background process
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool checkInput()
        {
            bool returnValue = false;

            try
            {
                if (GetInputState() == 0)
                {
                    //do nothing
                    returnValue = false;
                }   // End if
                else
                {
                    //Give time to the main thread to do its work
                    System.Windows.Forms.Application.DoEvents();
                    returnValue = true;
                }   // End If
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            return returnValue;
        }   // End checkInput
        #endregion

        #region Get Blacklist
        /// <summary>
        /// getBlacklist function 
        /// This function is used to show the Blacklist.
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool getBlacklist(ref System.Windows.Forms.Button btnCancel, ref bool blnContinueFlag, ref System.Windows.Forms.Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnSuccess = true;
            DataTable objDatatable = new DataTable();
            obviTor objData;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                //insert params
                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                // Category filters the rows together with the group. Both IDs are sent as strings.
                objDatatable = objDB.SearchStoredProcedureDataTable("GROUP_GET_BLACKLIST_BC", objData);

                if (objDatatable != null)
                {
                    // Grab the Data in the GardeNex and display it in the list
                    for (int i = 0; i < objDatatable.Rows.Count; i++)
                    {
                        // Items are appended and the list is never cleared here. Callers that fill
                        // from several sources in turn get one combined list.
                        lvwURLbox.Items.Add(objDatatable.Rows[i]["URL"].ToString(), 1);
                        // This is a ref counter, so it continues from the caller's total across
                        // successive fill calls. The modulus test below works on that running
                        // total, not on this call's rows.
                        intURLcount = intURLcount + 1;

                        //Show only every 100th value to speed up display
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lblURLStatus.Text = intURLcount.ToString();
                            // Update forces a repaint right away, because the message loop is busy
                            // inside this loop.
                            lblURLStatus.Update();
                        }   // End if
                        // checkInput is evaluated first, so pending messages are pumped before the
                        // flag is read. This lets a Cancel handler that clears the caller's flag
                        // during DoEvents stop the loop on this same row. Swapping the operands
                        // would stop pumping whenever the flag is already false.
                        if (checkInput() && !blnContinueFlag)
                        {
                            blnSuccess = false;
                            break;
                        }   // End If
                    }   //End for
                }// End If

                //Check to see how many different values are in the list.    If there are more then 15 change the column width
                if (lvwURLbox.Items.Count > 15)
                {
                    //Change the width of the column
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }   // End if
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }   // End If
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return blnSuccess;
        }   // End getBlacklist
        #endregion

        #region Get Whitelist
        /// <summary>
        /// getWhiteList function 
        /// This function is used to show Whitelist.
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool getWhiteList(ref System.Windows.Forms.Button btnCancel, ref bool blnContinueFlag, ref System.Windows.Forms.Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnSuccess = true;
            obviTor objData;
            DataTable objDatatable = new DataTable();
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert parameters
                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objDatatable = objDB.SearchStoredProcedureDataTable("GROUP_GET_WHITELIST_BC", objData);

                if (objDatatable != null)
                {
                    // Grab the Data in the GardeNex and display it in the list
                    for (int i = 0; i < objDatatable.Rows.Count; i++)
                    {
                        lvwURLbox.Items.Add(objDatatable.Rows[i]["URL"].ToString(), 0);
                        intURLcount = intURLcount + 1;

                        //Show only every 100th value to speed up display
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lblURLStatus.Text = intURLcount.ToString();
                            lblURLStatus.Update();
                        }   // End If
                        if (checkInput() && !blnContinueFlag)
                        {
                            blnSuccess = false;
                            break;
                        }   // End If
                    }   // End for
                }   //    End If

                //Check to see how many different values are in the list.    If there are more then 15 change the column width
                if (lvwURLbox.Items.Count > 15)
                {
                    //Change the width of the column
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }   // End if
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }   // End If                              
            }   // End Try
            catch (ThreadAbortException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Abort Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Interrupted Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            

            return blnSuccess;
        }   // End getWhiteList
        #endregion

        #region Get URLs
        /// <summary>
        /// getURLs function 
        /// This function is used to show the URL's.
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool getURLs(ref System.Windows.Forms.Button btnCancel, ref bool blnContinueFlag, ref System.Windows.Forms.Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intGroupTag, int intCategory)
        {
            bool blnSuccess = true;
            obviTor objData;
            DataTable objDatatable = new DataTable();
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert parametes
                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                objDatatable = objDB.SearchStoredProcedureDataTable("URL_GET_TABLE_BC", objData);

                if (objDatatable != null)
                {
                    // Grab the Data in the GardeNex and display it in the list
                    for (int i = 0; i < objDatatable.Rows.Count; i++)
                    {
                        lvwURLbox.Items.Add(objDatatable.Rows[i]["URL"].ToString(), 2);
                        intURLcount = intURLcount + 1;

                        //Show only every 100th value to speed up display
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lblURLStatus.Text = intURLcount.ToString();
                            lblURLStatus.Update();
                        }   // End If
                        if (checkInput() && !blnContinueFlag)
                        {
                            blnSuccess = false;
                            break;
                        }   // End if
                    }   // End for
                }   // End If

                //Check to see how many different values are in the list.    If there are more then 15 change the column width
                if (lvwURLbox.Items.Count > 15)
                {
                    //Change the width of the column
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }   // End if
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }   // End If                               
            }   // End Try
            catch (ThreadAbortException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Abort Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Interrupted Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            

            return blnSuccess;
        }   // End getURLs
        #endregion

        #region Get Custom Allowed List
        /// <summary>
        /// getCustomAllowedList function 
        /// This function is used to show Custom Whitelist List.
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks></remarks>
        public bool getCustomAllowedList(ref System.Windows.Forms.Button btnCancel, ref bool blnContinueFlag, ref System.Windows.Forms.Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intSCHId)
        {
            bool blnSuccess = true;
            obviTor objData;
            DataTable objDatatable = new DataTable();
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert params
                objData = new obviTor();

                objData.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSCHId));

                objDatatable = objDB.SearchStoredProcedureDataTable("CUSTOM_GET_WHITELIST_BC", objData);

                if (objDatatable != null)
                {
                    // Grab the Data in the GardeNex and display it in the list
                    for (int i = 0; i < objDatatable.Rows.Count; i++)
                    {
                        lvwURLbox.Items.Add(objDatatable.Rows[i]["URL"].ToString(), 0);
                        intURLcount = intURLcount + 1;

                        //Show only every 100th value to speed up display
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lblURLStatus.Text = intURLcount.ToString();
                            lblURLStatus.Update();
                        }   // End If
                        if (checkInput() && !blnContinueFlag)
                        {
                            blnSuccess = false;
                            break;
                        }   // End If
                    }   // End for
                }   // End If

                //Check to see how many different values are in the list.    If there are more then 15 change the column width
                if (lvwURLbox.Items.Count > 15)
                {
                    //Change the width of the column
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }   // End if
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }   // End If                               
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            

            return blnSuccess;
        }   // End getCustomAllowedList
        #endregion       

        #region Insert URL
        /// <summary>
        /// insertURL function 
        /// This function populate URL.
        /// </summary>
        /// <returns>value</returns>
        public string insertURL(string strURLval, int intCategory)
        {
            string strURLId = null;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@URL", Convert.ToString(strURLval));
                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategory));

                strURLId = Convert.ToString(objDB.ExecuteStoredProcedureScalar("URL_TABLE_PUT_BC", objData));
            } // End Try
            catch (ThreadAbortException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Abort Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Interrupted Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return strURLId;
        } // End insertURL
        #endregion

        #region Update URLfilter state
        /// <summary>
        /// UpdateURLfilterState function 
        /// This function update URLfilter state.
        /// </summary>
        /// <returns>object</returns>
        public object UpdateURLfilterState(int intGroupTag, int intSchedulerType)
        {
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objData.InsertParam("@ENABLE_URL_FILTER", Convert.ToString(intSchedulerType));
                objDB.ExecuteStoredProcedure("URL_FILTER_SET_BC", objData);
            } // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return null;
        } // End UpdateURLfilterState
        #endregion

        #region Remove URL
        /// <summary>
        /// removeURL function 
        /// This function is used to remove the URL's.
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool removeURL(string strURLval)
        {
            bool blnSuccess = false;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@URL", Convert.ToString(strURLval));

                int intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("URL_TABLE_REMOVE_BC", objData));

                if (intRowCount >= 1)
                {
                    blnSuccess = true;
                }   // End If
            }   // End Try
            catch (ThreadAbortException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Abort Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Interrupted Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            

            return blnSuccess;
        }   // End removeURL
        #endregion

        #region Get Custom URL list
        /// <summary>
        /// getCustomURLlist function 
        /// This function is used to get the URL's for.
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks></remarks>
        public bool getCustomURLlist(ref System.Windows.Forms.Button btnCancel, ref bool blnContinueFlag, ref System.Windows.Forms.Label lblURLStatus, ref int intURLcount, ref ListViewSorter.MyListView lvwURLbox, int intSchid)
        {
            bool blnSuccess = true;
            DataTable objDatatable = new DataTable();
            obviTor objData;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert params
                objData = new obviTor();

                objData.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSchid));

                objDatatable = objDB.SearchStoredProcedureDataTable("URL_GET_TABLE_CUSTOM_BC", objData);

                if (objDatatable != null)
                {
                    // Grab the Data in the GardeNex and display it in the list
                    for (int i = 0; i < objDatatable.Rows.Count; i++)
                    {
                        lvwURLbox.Items.Add(objDatatable.Rows[i]["URL"].ToString(), 2);
                        intURLcount = intURLcount + 1;

                        //Show only every 100th value to speed up display
                        if (intURLcount % m_cINTURLLIMIT == 0)
                        {
                            lblURLStatus.Text = intURLcount.ToString();
                            lblURLStatus.Update();
                        }   // End If
                        if (checkInput() && !blnContinueFlag)
                        {
                            blnSuccess = false;
                            break;
                        }   // End If
                    }   // End For
                }   // End if

                //Check to see how many different values are in the list.    If there are more then 15 change the column width
                if (lvwURLbox.Items.Count > 15)
                {
                    //Change the width of the column
                    lvwURLbox.Columns[0].Width = m_cINTADJUSTEDCOLUMNWIDTH;
                }   // End if
                else
                {
                    lvwURLbox.Columns[0].Width = m_cINTNORMALCOLUMNWIDTH;
                }   // End If
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            

            return blnSuccess;
        }   // End getCustomURLlist
        #endregion

        #region Remove From List
        /// <summary>
        /// RemoveFromList function 
        /// This function is used to remove the entries from the list.
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool RemoveFromList(bool blnWhiteBlack, string strURLval, string strGroupVal)
        {
            bool blnSuccess = false;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                //insert params
                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(strGroupVal));
                objData.InsertParam("@URL", Convert.ToString(strURLval));
                int intRowCount;

                if (blnWhiteBlack == true)
                {
                    intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("WHITELIST_REMOVE_BC", objData));
                }   // End If
                else
                {
                    intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("BLACKLIST_REMOVE_BC", objData));
                }   // End if

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End If
            }   // End Try
            catch (ThreadAbortException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Abort Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Interrupted Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally            
            return blnSuccess;
        }   // End RemoveFromList
        #endregion

        #region Remove From Custom List
        /// <summary>
        /// RemoveFromCustomList function 
        /// This function is used to remove the entries from the Custom List.
        /// </summary>
        /// <returns>Result</returns>
        /// <remarks></remarks>
        public bool RemoveFromCustomList(string strURLval, string strGroupSCHVal)
        {
            bool blnSuccess = false;
            int intRowCount;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert params
                objData = new obviTor();

                // These strings are passed as given, with no Convert.ToString call as in the other
                // methods.
                objData.InsertParam("@GROUP_SCHEDULER_ID", strGroupSCHVal);
                objData.InsertParam("@URL", strURLval);
                
                intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("CUSTOM_ALLOWEDLIST_REMOVE_BC", objData));

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End if
            }   // End try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally
            return blnSuccess;
        } // End RemoveFromCustomList
        #endregion

        #region Insert Category 
        /// <summary>
        /// InsertCategory function 
        /// This function populate Blocked Category.
        /// </summary>
        /// <returns>bool</returns>
        public bool InsertCategory(int intCategoryID, int intGroupID)
        {
            int intRowCount = 0;
            bool blnSuccess = false;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryID));
                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_URL_CATEGORY_PUT_BC", objData));

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End If
            }   // End try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally
            return blnSuccess;
        } // End InsertCategory
        #endregion

        #region Get Category List
        /// <summary>
        /// FillCategoryList function 
        /// This function populate Category List.
        /// </summary>
        /// <returns>value</returns>
        public DataTable FillCategoryList(int intGroupID)
        {
            obviTor objData;
            DataTable objDatatable = new DataTable();

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert params
                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                objDatatable = objDB.SearchStoredProcedureDataTable("CATEGORY_GET_GROUP_BC", objData);
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return objDatatable;
        }   // End FillCategoryList
        #endregion        

        #region Get Blocked Category List
        /// <summary>
        /// FillBlockedCategoryList function 
        /// This function populate Blocked Category List.
        /// </summary>
        /// <returns>value</returns>
        public DataTable FillBlockedCategoryList(int intGroupID)
        {
            obviTor objData;
            DataTable objDatatable = new DataTable();

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDatatable = objDB.SearchStoredProcedureDataTable("GROUP_URL_CATEGORY_GET_BC", objData);
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return objDatatable;
        }   // End FillBlockedCategoryList
        #endregion

        #region Remove From Blocked Category
        /// <summary>
        /// RemoveFromBlockedCategory function 
        /// This function is used to remove the entries of Blocked Category.
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks></remarks>
        public bool RemoveFromBlockedCategory(int intCategoryID, int intGroupID)
        {
            bool blnSuccess = false;
            int intRowCount;
            obviTor objData;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert param
                objData = new obviTor();

                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryID));
                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_URL_CATEGORY_REMOVE_BC", objData));

                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End if
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally
            return blnSuccess;
        } // End RemoveFromBlockedCategory
        #endregion

        #region Get CategryTypeNames
        /// <summary>
        /// GetCategoryTypeNames function 
        /// This function populate Category Names.
        /// </summary>
        /// <returns>value</returns>
        public System.Data.DataSet GetCategoryTypeNames(string strCategoryIDs, string strGroupID)
        {
            DataSet objDataset = null;
            obviTor objParam = null;

            try
            {
                objDataset = new DataSet();
                objDB = new EvnoLor.ExecuteQueries();
                objParam = new obviTor();

                objParam.InsertParam("@STRCATEGORY_IDS", strCategoryIDs);
                objParam.InsertParam("@GROUP_ID", strGroupID);            

                objDataset = objDB.SearchStoredProcedure("CATEGORY_GET_NAMES_BC", objParam);   
            }   // End try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objParam = null;
            }   // End Finally

            return objDataset;
        } // End GetCategoryTypeNames
        #endregion        

        #region InsertCategory Url
        /// <summary>
        /// InsertCategoryURL function 
        /// This function insert Category URLs.
        /// </summary>
        /// <returns>int</returns>
        public int InsertCategoryURL(string strGroupID, string strURL, int intCategoryType)
        {
            int intRecordId = 0;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", strGroupID);
                objData.InsertParam("@URL", strURL);
                objData.InsertParam("@CATEGORY_TYPE", Convert.ToString(intCategoryType));

                intRecordId = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_URL_PUT_WHITE_BLACK_BC", objData));                
            }   // End Try
            catch (ThreadAbortException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Abort Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (ThreadInterruptedException ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { "Thread Interrupted Exception: ", System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return intRecordId;
        } // End InsertCategoryURL
        #endregion

        #region Update CategoryFilter State
        /// <summary>
        /// UpdateCategoryFilterState function 
        /// This function update filter state.
        /// </summary>
        /// <returns>object</returns>
        public object UpdateCategoryFilterState(int intGroupID, int intEnable)
        {
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objData.InsertParam("@ENABLE_CATEGORY_FILTER", Convert.ToString(intEnable));
                objDB.ExecuteStoredProcedure("CATEGORY_SET_ENABLE_FILTER_BC", objData);
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally
            return null;
        }   // End UpdateCategoryFilterState
        #endregion        

        #region Get Category Filter State
        /// <summary>
        /// getCategoryFilterState function 
        /// This function is used to get Category Filter State.
        /// </summary>
        /// <returns>value</returns>
        public int getCategoryFilterState(int intGroupID)
        {
            obviTor objData;
            int returnId = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                
                objData = new obviTor();
                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                returnId = Convert.ToInt32((objDB.ExecuteStoredProcedureScalar("CATEGORY_GET_ENABLE_FILTER_BC",
                                                                          objData)));
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally
            return returnId;
        }   // End getCategoryFilterState
        #endregion

        #region Get Category URL List Type
        /// <summary>
        /// GetCategoryURLListType function 
        /// This function to Get Category URL List Type.
        /// </summary>
        /// <returns>value</returns>
        public int GetCategoryURLListType(string strGroupID, string strURL)
        {
            int intRecordId = 0;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objData = new obviTor();

                objData.InsertParam("@GROUP_ID", strGroupID);
                objData.InsertParam("@URL", strURL);

                intRecordId = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_CATEGORY_URL_GET_EXIST_BC", objData));
            }   // End try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End finally

            return intRecordId;
        } // End GetCategoryURLListType
        #endregion        

        #region Get Safe Search
        /// <summary>
        /// getSafeSearch function 
        /// This function is used to get Safe Search.
        /// </summary>
        /// <returns>value</returns>
        public int getSafeSearch(int intGroupID)
        {
            obviTor objData;
            int returnId = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert params
                objData = new obviTor();
                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                returnId = Convert.ToInt32((objDB.ExecuteStoredProcedureScalar("GROUP_GET_SAFE_SEARCH", objData)));
            }   // End try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return returnId;
        } // End getSafeSearch
        #endregion

        #region Update Safe Search
        /// <summary>
        /// UpdateSafeSearch function 
        /// This function is used to update Safe Search.
        /// </summary>
        /// <returns>NA</returns>
        /// <remarks></remarks>
        public void UpdateSafeSearch(int intGroupID, int intSafeSearch)
        {
            obviTor objData;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();

                objData = new obviTor();
                objData.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objData.InsertParam("@SAFE_SEARCH", Convert.ToString(intSafeSearch));
                objDb.ExecuteStoredProcedure("GROUP_SET_SAFE_SEARCH", objData);
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[] { System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace }), 0, true);
            }   // End Catch            
            finally
            {
                objDb = null;
                objData = null;
            }   // End Finally
        }   // End UpdateSafeSearch
        #endregion

        #region Get Custom Category List
        /// <summary>
        /// FillCustomCategoryList function 
        /// This function polulate Custom Category List.
        /// </summary>
        /// <returns>value</returns>
        public DataTable FillCustomCategoryList(int intGroupSchID)
        {
            obviTor objData;
            DataTable objDatatable = new DataTable();

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                // insert params
                objData = new obviTor();

                // This procedure takes @GROUP_SCH_ID, while the other schedule-keyed calls send
                // @GROUP_SCHEDULER_ID.
                objData.InsertParam("@GROUP_SCH_ID", Convert.ToString(intGroupSchID));

                objDatatable = objDB.SearchStoredProcedureDataTable("CATEGORY_GET_CUSTOM_SCHID_BC", objData);
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch            
            finally
            {
                objDB = null;
                objData = null;
            }   // End Finally

            return objDatatable;
        } // End FillCustomCategoryList
        #endregion

        #region Custom Blocked CategoryList
        /// <summary>
        /// FillCustomBlockedCategoryList function 
        /// This function populate Category.
        /// </summary>
        /// <returns>value</returns>
        public DataTable FillCustomBlockedCategoryList(int intGroupSchedulerID)
        {
            obviTor objData;
            DataTable objDatatable = new DataTable();

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objData = new obviTor();
                objData.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSchedulerID));
                objDatatable = objDB.SearchStoredProcedureDataTable("CUSTOM_GET_CAT_BLOCKLIST_BC", objData);
            }   // End try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End finally
            return objDatatable;
        } // End FillCustomBlockedCategoryList
        #endregion

        #region Insert Custom Category
        /// <summary>
        /// InsertCustomCategory function 
        /// This function Insert Custom Category
        /// </summary>
        /// <returns>bool</returns>
        public bool InsertCustomCategory(int intGroupSchedulerID, int intCategoryID)
        {
            int intRowCount = 0;
            bool blnSuccess = false;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objData = new obviTor();
                objData.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSchedulerID));
                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryID));
                intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("CUSTOM_CAT_BLOCKEDLIST_PUT_BC", objData));
                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End If
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End finally
            return blnSuccess;
        } // End InsertCustomCategory
        #endregion

        #region Custom Blocked Category
        /// <summary>
        /// RemoveFromCustomBlockedCategory function 
        /// This function is used to remove the entries from the Custom Blocked Category List.
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks></remarks>
        public bool RemoveFromCustomBlockedCategory(int intGroupSchedulerID, int intCategoryID)
        {
            bool blnSuccess = false;
            int intRowCount;
            obviTor objData;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objData = new obviTor();
                objData.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSchedulerID));
                objData.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryID));
                intRowCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("CUSTOM_CAT_BLKLIST_REMOVE_BC", objData));
                if (intRowCount > 0)
                {
                    blnSuccess = true;
                }   // End If
            }   // End Try
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace}), 0, true);
            }   // End Catch
            finally
            {
                objDB = null;
                objData = null;
            }   // End finally

            return blnSuccess;
        } // End RemoveFromCustomBlockedCategory
        #endregion   
     
        #region Get Custom Category Type Names
        /// <summary>
        /// GetCustomCategoryTypeNames function 
        /// This function Get Custom Category Type Name.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetCustomCategoryTypeNames(string strCategoryIDs, string strCustomSCHID)
        {
            DataSet objDataset = null;
            obviTor objParam = null;

            try
            {
                objDataset = new DataSet();
                objDB = new EvnoLor.ExecuteQueries();
                objParam = new obviTor();
                objParam.InsertParam("@STRCATEGORY_IDS", strCategoryIDs);
                objParam.InsertParam("@GROUP_SCHEDULER_ID", strCustomSCHID);
                objDataset = objDB.SearchStoredProcedure("CUSTOM_CATEGORY_GET_NAMES_BC", objParam);
            }   // End try
            catch (Exception ex)
            {
                // The log line appends both arguments after the stack trace so that the failing
                // request can be identified.
                BCAddin.SendLogToConsole(string.Concat(new Object[]{System.Runtime.InteropServices.Marshal.GetHRForException(ex), ": ", ex.Message, Environment.NewLine, ex.StackTrace, ": ", strCategoryIDs.ToString(), ":", strCustomSCHID.ToString()}), 0, true);
            }   // End catch
            finally
            {
                objDB = null;
                objParam = null;
            }   // End finally
            return objDataset;
        } // End GetCustomCategoryTypeNames
        #endregion
    }
}
