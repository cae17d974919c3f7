/*
 * Builds the SQL filter text for application reports from a selection table of PCs, users and
 * groups, and fills a ListView when a tree node is selected. It also looks up computers, child
 * groups, licence counts and connection state through stored procedures. getPCUserCondition joins
 * the output of getConditionFromCollection (keys of type 1) and getConditionFromGroupCollection
 * (keys of type 0 and 2) with OR. Both turn COMPUTER_USER_ID lists into SQL through GetCondition.
 * Each query puts a new ExecuteQueries in objDB and several store their table in dt, so calls on
 * one instance share these fields. Config.g_ArrayList is cleared per group key and then used by
 * getPCUserIdForGroup to skip ids it has already returned.
 */
using System;

namespace PelmeRix
{
    public class clsPCUser_AP
    {
        private EvnoLor.ExecuteQueries objDb;
        /// <summary>
        /// Replaced by a new ExecuteQueries at the start of each query method and set to null in
        /// most finally blocks. It is not held between calls.
        /// </summary>
        private EvnoLor.ExecuteQueries objDB;
        /// <summary>
        /// Shared result table that getChildGroups, getPCUserId, getPCUserIdForGroup and the
        /// GetComputers methods write to. Each call assigns a new reference, so a table returned
        /// earlier is not swapped out by a later call.
        /// </summary>
        private System.Data.DataTable dt;
        /// <summary>
        /// Counter for ListView fills. OnSelectNode bumps it to start or cancel a fill, and a
        /// running fill stops once the value differs from the one it started with.
        /// </summary>
        private int intFillVersion;
        /// <summary>
        /// Maps a node's ImageIndex and mode to a type number: 3 or 4 give 3 in mode 0 and 4
        /// otherwise; 0 gives 0 in mode 0 and 5 otherwise; 1 gives 1. For example, ImageIndex 0
        /// with mode 1 returns 5.
        /// </summary>
        public int GetNodeType(System.Windows.Forms.TreeNode treNode, int intMode)
        {
            int functionReturnValue = 0;
            // A null node, or any other ImageIndex such as 2, returns 0, which matches the result
            // for ImageIndex 0 in mode 0.
            if (treNode != null)
            {
                if (treNode.ImageIndex == 3 || treNode.ImageIndex == 4)
                {
                    if (intMode == 0)
                    {
                        functionReturnValue = 3;
                    }
                    else
                    {
                        functionReturnValue = 4;
                    }
                }
                if (treNode.ImageIndex == 0)
                {
                    if (intMode == 0)
                    {
                        functionReturnValue = 0;
                    }
                    else
                    {
                        functionReturnValue = 5;
                    }
                }
                if (treNode.ImageIndex == 1)
                {
                    functionReturnValue = 1;
                }
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Refills lvwBR with the PCs or users under the selected node and returns false only when
        /// an exception was logged. Nothing is loaded while Config.g_blnLoad is set. When only
        /// Config.g_blnFill is set, the list is just cleared.
        /// </summary>
        public bool OnSelectNode(System.Windows.Forms.TreeNode nodTree, ref System.Windows.Forms.ListView lvwBR, int intMode)
        {
            System.Windows.Forms.ListViewItem item = null;
            // The local table shadows the dt field and starts out empty. A node whose ImageIndex
            // matches none of the branches therefore still reaches the block below and only clears
            // the list.
            System.Data.DataTable dt = new System.Data.DataTable();
            int intVersion = 0;
            string strValue = null;
            int intValue = 0;
            objDB = new EvnoLor.ExecuteQueries();
            try
            {
                if ((!Config.g_blnLoad && !Config.g_blnFill))
                {
                    // Image 3 or 4 is a single PC or user, looked up by the node's Tag as
                    // @OBJECT_ID.
                    if ((nodTree.ImageIndex == 3 | nodTree.ImageIndex == 4))
                    {
                        BelreRix.obviTor objDataTable = new BelreRix.obviTor();
                        objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(nodTree.Tag));
                        objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                        dt = objDB.SearchStoredProcedureDataTable("PCUSER_GET_ID_AP", objDataTable);
                    }
                    else if ((nodTree.ImageIndex == 0 | nodTree.ImageIndex == 1 | nodTree.ImageIndex == 2))
                    {
                        // An operator with a nonzero id and role 1 gets the operator-specific
                        // group procedure. Any other operator gets the plain group lookup.
                        if ((APAddin.intAPOperatorId != 0 & APAddin.intAPOperatorRole == 1))
                        {
                            BelreRix.obviTor objDataTable = new BelreRix.obviTor();
                            objDataTable.InsertParam("@GROUP_ID", Convert.ToString(nodTree.Tag));
                            objDataTable.InsertParam("@OPERATOR_ID", Convert.ToString(APAddin.intAPOperatorId));
                            objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                            dt = objDB.SearchStoredProcedureDataTable("PCUSER_GET_OPERATOR_GROUP_ID_AP", objDataTable);
                        }
                        else
                        {
                            BelreRix.obviTor objDataTable = new BelreRix.obviTor();
                            objDataTable.InsertParam("@GROUP_ID", Convert.ToString(nodTree.Tag));
                            objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                            dt = objDB.SearchStoredProcedureDataTable("PCUSER_GROUP_GET_ID_AP", objDataTable);
                        }
                    }
                    // Clearing the list, taking a new fill version and resetting the Config flags
                    // all happen before the rows are added.
                    if ((dt != null))
                    {
                        lvwBR.Items.Clear();
                        intVersion = ++intFillVersion;
                        Config.g_intLastNode = 0;
                        Config.g_blnLoad = false;
                        Config.g_blnFill = false;
                        for (int j = 0; j <= dt.Rows.Count - 1; j++)
                        {
                            intValue = Convert.ToInt32(dt.Rows[j]["PCUSER_ID"]);
                            strValue = Convert.ToString(dt.Rows[j]["PCUSER_NAME"]);
                            // Each row becomes an item showing PCUSER_NAME with image 3, and its
                            // PCUSER_ID is kept in Tag.
                            item = lvwBR.Items.Add(strValue, 3);
                            item.Tag = intValue;
                            // DoEvents lets the UI handle pending messages during a long fill.
                            // That can run OnSelectNode again, which bumps intFillVersion.
                            System.Windows.Forms.Application.DoEvents();
                            // A newer fill or a clear has started, so this loop stops and leaves
                            // the list to that call.
                            if (intVersion != intFillVersion)
                            {
                                break;
                            }
                        }
                        lvwBR.Update();
                    }
                }
                else if ((!Config.g_blnLoad))
                {
                    // Bumping the version also stops any fill loop still running inside DoEvents.
                    lvwBR.Items.Clear();
                    intFillVersion++;
                    Config.g_blnFill = false;
                }
            }
            catch (System.Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                // The exception is logged and swallowed, and only the return value tells the
                // caller that the fill failed.
                return false;
                
            }
            finally
            {
                  item = null;
            }
            return true;
        }
       
        /// <summary>
        /// Returns "" when neither part yields anything. Otherwise it returns one parenthesised
        /// condition, e.g. "((A) OR (B))" when the type-1 part is (A) and the group part is (B).
        /// </summary>
        public string getPCUserCondition(System.Collections.Hashtable htHashTable)
        {
            string strPCUserCondition = "";
            string strBrackets = "()";
            string strGrpCondition = "";
            try
            {
                //getting the condition of childrens
                strPCUserCondition = getConditionFromCollection(htHashTable);
               //getting the condition of Parents
                strGrpCondition = getConditionFromGroupCollection(htHashTable);
                // Both parts are non-empty: they are joined with OR, so a row matches if either
                // the PC/user part or the group part holds.
                if ((strPCUserCondition.Trim() != "" & strGrpCondition.Trim() != ""))
                {
                    strPCUserCondition = strPCUserCondition + " OR " + strGrpCondition;
                }
                else if ((strGrpCondition.Trim() != ""))
                {
                    strPCUserCondition = strGrpCondition;
                }
                //enclose the condition in Parenthisesss
                if ((strPCUserCondition.Trim() != ""))
                {
                    // Inserting at index 1 of "()" wraps the text in brackets. This same idiom is
                    // used throughout the class.
                    strPCUserCondition = strBrackets.Insert(1, strPCUserCondition);
                }
            }
            catch (System.Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            // On failure the error is logged and the text built up to that point is returned. That
            // text is "" if the first part failed, or the first part unbracketed if the group part
            // failed.
            return strPCUserCondition;
        }

        /// <summary>
        /// Writes root condition plus id list as SQL. strRootChilds must be a bracketed list such
        /// as "(5, 7)". Type 1 returns " AND (...)"; type 2 returns the whole condition in brackets
        /// with no AND. For example, type 2 with " GV.USER_ID IN " and "(3, 4)" gives "( GV.USER_ID
        /// IN (3, 4))".
        /// </summary>
        private string GetCondition(string strRootCondition, string strRootChilds, int intType)
        {
            string strCondition = "";
            string strBrackets = "()";
            string[] strvalue = null;
            int intCount = 0;
            string strCons = "";
            int i = 0;
            int j = 0;
            int intstart = 0;
            int intend = 1490;
            try
            {
                // Drops the outer brackets. Each value after splitting keeps its leading space,
                // which the later "," join restores.
                strRootChilds = strRootChilds.Substring(1, strRootChilds.Length - 2);
                strvalue = strRootChilds.Split(',');
                 // For type 1, a leading AND is removed because the result gets its own " AND ("
                 // prefix further down.
                 if ((intType == 1 && strRootCondition.Trim().ToString().StartsWith("AND")))
                {
                    // Cuts from index 4 of the untrimmed text to just before its last character. "
                    // AND GV.COMPUTER_USER_ID IN " becomes " GV.COMPUTER_USER_ID IN", and the
                    // trailing space is lost.
                    strRootCondition = strRootCondition.Substring(4, strRootCondition.Trim().Length - 3);
                }
                
                // Lists of more than 1490 values are written as several IN clauses joined with OR,
                // one per chunk, instead of a single IN list.
                if (strvalue.Length > 1490)
                {
                    // The loop runs intCount + 1 times. For 3000 values, intCount is 2, giving
                    // chunks 0–1490, 1491–2981 and 2982–2999.
                    intCount = strvalue.Length / 1490;
                    for (i = 0; i <= intCount; i++)
                    {
                        if (strvalue.Length >= intstart)
                        {
                            // The bounds are inclusive, so each full chunk holds 1491 values. The
                            // break ends the last, shorter chunk at the end of the array.
                            for (j = intstart; j <= intend; j++)
                            {
                                if (j > strvalue.Length - 1)
                                {
                                    break;
                                }
                                strCons = strCons + strvalue[j].ToString() + ",";
                            }
                            strCons = strCons.Substring(0, strCons.Length - 1);
                            strCons = strBrackets.Insert(1, strCons);
                            // The next chunk begins where j stopped, which is one past the last
                            // value written.
                            intstart = j;
                            intend = intstart + 1490;
                            // Every chunk adds root + "(values)" + "OR ". The final "OR " is
                            // removed below.
                            strCondition = strCondition + strRootCondition + strCons + "OR ";
                            strCons = "";
                        }
                    }
                    // Removes the trailing three characters "OR " left by the last chunk.
                    if (intType == 1)
                     {
                        strCondition= strCondition.Substring(0,strCondition.Length-3);
                     }
                    else if (intType==2)
                    {
                        // For type 2 the OR'ed chunks are also bracketed, so they stay one term
                        // when joined to other conditions.
                        strCondition =strBrackets.Insert(1,strCondition.Substring(0,strCondition.Length-3));
                    }

                }
                else
                {
                    // Short list: the root and the bracketed list are written as one clause. "
                    // GV.COMPUTER_USER_ID IN" with "5, 7" gives " GV.COMPUTER_USER_ID IN(5, 7)".
                    if (intType == 1)
                    {
                        strCondition = strRootCondition + strBrackets.Insert(1 ,strRootChilds);
                    }
                    else if (intType == 2)
                    {
                        strCondition = strBrackets.Insert(1,strRootCondition + strBrackets.Insert(1, strRootChilds));
                    }
                }
                // Type 1 ends up as " AND (" + clause + ")", e.g. " AND ( GV.COMPUTER_USER_ID
                // IN(5, 7))".
                if ((intType == 1))
                {
                    strCondition = " AND " + strBrackets.Insert(1, strCondition);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged and the partial strCondition is returned, which is usually ""
                // (for example when strRootChilds is shorter than two characters).
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                strvalue = null;
            }
            return strCondition;
        }
        /// <summary>
        /// Builds one bracketed condition per type-1 key, pairing the key's computer or user with
        /// the COMPUTER_USER_IDs found for each value in its collection, and joins them with OR.
        /// Every key in the table must be a puIDKey, or the cast in the loop throws.
        /// </summary>
        private string getConditionFromCollection(System.Collections.Hashtable htHashTable)
        {
            string strAPUserCondition = "";
            Microsoft.VisualBasic.Collection objCollection = null;
            System.Collections.Hashtable objHTCollection= null;
            string strPCUserId = "";
            string strPCUser = "";
            string strConditon = "";
            string strCompUserId = "";
            string strCond = "";
            string strBrackets = "()";
            int intUserId = 0;
            int intCompId = 0;
            int intDefId = 0;
            try
            {
                // In PC mode the key is a computer matched on GV.COMPUTER_ID and values are looked
                // up with mode 1. In user mode the key is a user matched on GV.USER_ID and the
                // mode is 0.
                if (Config.g_blnModePC)
                {
                    strConditon = " GV.COMPUTER_ID = ";
                    strCond = " AND GV.COMPUTER_USER_ID IN ";
                    objHTCollection = htHashTable;
                    intUserId = 0;
                    intCompId = 1;
                }
                else
                {
                    strConditon = " GV.USER_ID = ";
                    strCond = " AND GV.COMPUTER_USER_ID IN ";
                    objHTCollection = htHashTable;
                    intUserId = 1;
                    intCompId = 0;
                }
                // Keys of other types are skipped here and are handled by
                // getConditionFromGroupCollection.
                foreach (puIDKey objHTKey in objHTCollection.Keys)
                {
                    if ((System.Convert.ToInt32(objHTKey.Type) == 1))
                    {
                        intDefId = System.Convert.ToInt32(objHTKey.ID);
                        strPCUserId = getPCUserId(System.Convert.ToInt32(Convert.ToString(objHTKey.ID)), intDefId, System.Convert.ToInt32(intUserId));
                        objCollection = (Microsoft.VisualBasic.Collection)objHTCollection[objHTKey];
                        strPCUser = "";
                        // The Collection is 1-based, hence the loop from 1 to Count.
                        for (int intValue = 1; intValue <= objCollection.Count; intValue++)
                        {
                            if (string.IsNullOrEmpty(strPCUser.Trim()))
                            {
                                // The first lookup is taken even if it is empty. Later empty
                                // results are skipped, so no ", ," appears in the list.
                                strCompUserId = getPCUserId(System.Convert.ToInt32(objCollection[intValue].ToString()), intDefId, System.Convert.ToInt32(intCompId));
                                strPCUser = strCompUserId;
                            }
                            else
                            {
                                strCompUserId = getPCUserId(System.Convert.ToInt32(objCollection[intValue].ToString()), intDefId, System.Convert.ToInt32(intCompId));
                                if ((strCompUserId.Trim() != ""))
                                {
                                    strPCUser = strPCUser + ", " + strCompUserId;
                                }
                            }
                        }

                        // With no ids, "0" is used so that the IN list stays valid SQL.
                        if (string.IsNullOrEmpty(strPCUser.Trim()))
                        {
                            strPCUser = "0";
                        }
                        strPCUser = strBrackets.Insert(1, strPCUser);
                        if (string.IsNullOrEmpty(strAPUserCondition.Trim()))
                        {
                            // Gives e.g. "( GV.COMPUTER_ID = 12 AND ( GV.COMPUTER_USER_ID IN(5,
                            // 7)))" for key 12 with ids 5 and 7 in PC mode.
                            strAPUserCondition = strBrackets.Insert(1, strConditon + Convert.ToString(intDefId) + GetCondition(strCond, strPCUser, 1));
                        }
                        else
                        {
                            strAPUserCondition = strAPUserCondition + " OR " + strBrackets.Insert(1, strConditon + Convert.ToString(intDefId) + GetCondition(strCond, strPCUser, 1));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                // After logging, the exception is rethrown to getPCUserCondition, which logs it
                // again and returns "".
                throw ex;
             }
            finally
            {
                objCollection = null;
                objHTCollection = null;
            }
            return strAPUserCondition;
        }
        /// <summary>
        /// Builds the group part for keys of type 0 and 2 and joins the pieces with OR. Type 2
        /// matches a group's child groups and the collected COMPUTER_USER_IDs. Type 0 matches the
        /// collection values directly.
        /// </summary>
        private string getConditionFromGroupCollection(System.Collections.Hashtable htHashTable)
        {
            string strPCUserCondition = "";
            Microsoft.VisualBasic.Collection  objCollection = null;
            System.Collections.Hashtable objHTCollection= null;
            string strPCUserId = "";
            string strChildGrps = "";
            string strGroup = "";
            string strCond = "";
            string strBrackets = "()";
            string strConditionGet = "";
            string strParCond = "";
            string strPCUser = "";

            int intUserId = 0;
            int intCompId = 0;
            int intDefId = 0;
            try
            {
                // Both modes use the same child-group template, whose two "()" slots are filled
                // later. What differs is the column that type-0 values are compared with and the
                // user-id lookup mode.
                if (Config.g_blnModePC)
                {
                    strChildGrps = " GV.GROUP_ID IN " + strBrackets + " OR GV.PARENT_ID IN " + strBrackets;
                    strCond = " AND GV.COMPUTER_USER_ID IN ";
                    objHTCollection = htHashTable;
                    strPCUser = " GV.USER_ID IN ";
                    intUserId = 1;
                }
                else
                {
                    // Here strCond has no leading AND, but GetCondition prefixes " AND (" for type
                    // 1 anyway, so both modes produce the same shape.
                    strChildGrps = " GV.GROUP_ID IN " + strBrackets + " OR GV.PARENT_ID IN " + strBrackets;
                    strCond = " GV.COMPUTER_USER_ID IN ";
                    objHTCollection = htHashTable;
                    strPCUser = " GV.COMPUTER_ID IN ";
                    intUserId = 0;
                }
                // As in getConditionFromCollection, every key must be a puIDKey.
                foreach (puIDKey objHTKey in objHTCollection.Keys)
                {
                    if ((System.Convert.ToInt32(objHTKey.Type) == 0 | System.Convert.ToInt32(objHTKey.Type) == 2))
                    {
                        intDefId = System.Convert.ToInt32((objHTKey).ID);
                        // strParCond is reset to "" at the end of every key, so this block runs
                        // once for each key.
                        if (string.IsNullOrEmpty(strParCond.Trim()))
                        {
                            objCollection = (Microsoft.VisualBasic.Collection)objHTCollection[objHTKey];
                            // Clearing here limits the duplicate check in getPCUserIdForGroup to
                            // the ids of one key.
                            Config.g_ArrayList.Clear();
                            strParCond = "";
                            for (int intValue = 1; intValue <= objCollection.Count; intValue++)
                            {
                                if (string.IsNullOrEmpty(strParCond.Trim()))
                                {
                                    // strConditionGet collects the raw collection values, while
                                    // strParCond collects the COMPUTER_USER_IDs looked up for
                                    // them.
                                    strConditionGet = objCollection[intValue].ToString();
                                    strGroup = getPCUserIdForGroup(System.Convert.ToInt32(objCollection[intValue].ToString()), System.Convert.ToInt32(intDefId), System.Convert.ToInt32(intUserId));
                                    strParCond = strGroup;
                                }
                                else
                                {
                                    strGroup = getPCUserIdForGroup(System.Convert.ToInt32(objCollection[intValue].ToString()), System.Convert.ToInt32(intDefId), System.Convert.ToInt32(intUserId));
                                    if ((strGroup != ""))
                                    {
                                        strParCond = strParCond + ", " + strGroup;
                                    }
                                    if ((objCollection[intValue].ToString() != ""))
                                    {
                                        strConditionGet = strConditionGet + ", " + objCollection[intValue].ToString();
                                    }
                                }
                                // The UI stays responsive while one lookup per value runs.
                                System.Windows.Forms.Application.DoEvents();
                            }
                            // Empty lists become "(0)" so the IN clauses remain valid.
                            if (string.IsNullOrEmpty(strParCond.Trim()))
                            {
                                strParCond = "0";
                            }
                            if ((strConditionGet.Trim() == ""))
                            {
                                strConditionGet = "0";
                            }
                            strParCond = strBrackets.Insert(1, strParCond);
                            strConditionGet = strBrackets.Insert(1, strConditionGet);
                        }
                        // Type 2: match the child groups of this group as either GROUP_ID or
                        // PARENT_ID, together with the collected ids.
                        if ((System.Convert.ToInt32(objHTKey.Type) != 0))
                        {
                            // If there are no child groups, "0" is put into the template instead
                            // of an empty list.
                            string strChildIds = getChildGroups(Convert.ToString((intDefId)));
                            if (string.IsNullOrEmpty(strChildIds.Trim()))
                            {
                                strChildIds = "0";
                            }
                            // Replace fills both "()" slots. Children 8 and 9 give "( GV.GROUP_ID
                            // IN (8, 9) OR GV.PARENT_ID IN (8, 9))".
                            strGroup = strBrackets.Insert(1, strChildGrps.Replace(strBrackets, strBrackets.Insert(1, strChildIds)));
                            if (string.IsNullOrEmpty(strPCUserCondition.Trim()))
                            {
                                // The group test is in brackets, so the following " AND (...)"
                                // applies to the whole of it.
                                strPCUserCondition = strGroup + GetCondition(strCond, strParCond, 1);
                            }
                            else
                            {
                                strPCUserCondition = strPCUserCondition + " OR " + strGroup + GetCondition(strCond, strParCond, 1);
                            }
                        }
                        else
                        {
                            // Type 0: the raw values are compared with GV.USER_ID in PC mode or
                            // GV.COMPUTER_ID in user mode, e.g. "( GV.USER_ID IN (3, 4))".
                            strPCUserCondition = (string.IsNullOrEmpty(strPCUserCondition.Trim()) ? "" : strPCUserCondition + " OR ") + GetCondition(strPCUser, strConditionGet, 2);
                        }
                        // Clearing these makes the next key build its own lists.
                        strParCond = "";
                        strGroup = "";

                    }
                }
            }

            catch (System.Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
             }
            finally
            {
                 objCollection = null;
                objHTCollection = null;
            }
            return strPCUserCondition;
        }
    
    /// <summary>
    /// Returns the scalar from LICENSE_GET_PC_BR for the computer as an int.
    /// </summary>
    public int CheckBRLicence(int intComputerID)
    {
    int intOut = 0;
        BelreRix.obviTor objDataTable = null;
    try
    {
        objDB = new EvnoLor.ExecuteQueries();
        objDataTable = new BelreRix.obviTor();
        objDataTable.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
        // Only a FormatException is caught here and gives 0. Any other exception reaches the
        // caller after the finally block.
        intOut = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("LICENSE_GET_PC_BR", objDataTable));
    }
    catch (FormatException ex)
    {
        APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
    }
    finally
    {
        objDB = null;
        objDataTable = null;
    }
    return intOut;
    }

    /// <summary>
    /// Returns the child GROUP_IDs visible to the current AP operator, joined with ", ", or "" when
    /// there are none. Errors are logged and rethrown.
    /// </summary>
    public string getChildGroups(string strGroupID)
    {
        dt = new System.Data.DataTable();
          BelreRix.obviTor objDataTable = null;
        string strGrps = "";
        try
        {
            objDB = new EvnoLor.ExecuteQueries();
            objDataTable = new BelreRix.obviTor();
            objDataTable.InsertParam("@GROUP_ID", strGroupID);
            objDataTable.InsertParam("@OPERATOR_ID", APAddin.intAPOperatorId.ToString());
            objDataTable.InsertParam("@OPERATOR_ROLE", APAddin.intAPOperatorRole.ToString());

            dt = objDB.SearchStoredProcedureDataTable("GET_CHILDRENS", objDataTable);
            if (dt != null)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(strGrps.Trim()))
                    {
                        strGrps = Convert.ToString(dt.Rows[i]["GROUP_ID"]);
                    }
                    else
                    {
                        strGrps = strGrps + ", " + Convert.ToString(dt.Rows[i]["GROUP_ID"]);
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            throw ex;
        }
        finally
        {
            objDB = null;
            objDataTable = null;
        }
        return strGrps;
    }
    /// <summary>
    /// Returns the COMPUTER_USER_IDs for an object, joined with ", ". A failed query is logged and
    /// gives "" or the rows read so far.
    /// </summary>
    public string getPCUserId(int intObjectId, int intCompUserid, int intMode)
    {
        dt = new System.Data.DataTable();
        BelreRix.obviTor objDataTable = null;
        string strGrps = "";
        try
        {
            objDB = new EvnoLor.ExecuteQueries();
            objDataTable = new BelreRix.obviTor();
            objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
            objDataTable.InsertParam("@COMPUSERID", Convert.ToString(intCompUserid));
            objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
            dt = objDB.SearchStoredProcedureDataTable("PCUSER_GET_COMPUTERUSERID_BR", objDataTable);
            if (dt != null)
            {
                for (int i = 0; i <= dt.Rows.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(strGrps.Trim()))
                    {
                        strGrps = dt.Rows[i]["COMPUTER_USER_ID"].ToString();
                    }
                    else
                    {
                        strGrps = strGrps + ", " + dt.Rows[i]["COMPUTER_USER_ID"].ToString();
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }
        finally
        {
            objDB = null;
            objDataTable = null;
        }
        return strGrps;
    }
    /// <summary>
    /// Like getPCUserId, but it skips any id already in Config.g_ArrayList and records each new one
    /// there. It returns only ids not seen since the caller last cleared the list.
    /// </summary>
    public string getPCUserIdForGroup(int intObjectId, int intCompUserid, int intMode)
    {
    dt = new System.Data.DataTable();
    string strGrps = "";
        BelreRix.obviTor objDataTable = null;
    try
    {
        objDB = new EvnoLor.ExecuteQueries();
        objDataTable = new BelreRix.obviTor();
        objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
        objDataTable.InsertParam("@GROUPID", Convert.ToString(intCompUserid));
        objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
        dt = objDB.SearchStoredProcedureDataTable("PCUSER_GET_GROUP_COMPUSERID_BR", objDataTable);
        if (dt != null)
        {
            for (int i = 0; i <= dt.Rows.Count - 1; i++)
            {
                  if (string.IsNullOrEmpty(strGrps.Trim()))
                {
                    // The comparison uses the trimmed id, while the untrimmed value is appended.
                    // For example, after a call returned "5, 7", rows 7 and 9 give "9".
                    if ((!Config.g_ArrayList.Contains(dt.Rows[i]["COMPUTER_USER_ID"].ToString().Trim())))
                    {
                        Config.g_ArrayList.Add(dt.Rows[i]["COMPUTER_USER_ID"].ToString().Trim());
                        strGrps = dt.Rows[i]["COMPUTER_USER_ID"].ToString();
                    }
                }
                else
                {
                    if ((!Config.g_ArrayList.Contains(dt.Rows[i]["COMPUTER_USER_ID"].ToString().Trim())))
                    {
                        Config.g_ArrayList.Add(dt.Rows[i]["COMPUTER_USER_ID"].ToString().Trim());
                        strGrps = strGrps + ", " + dt.Rows[i]["COMPUTER_USER_ID"].ToString();
                    }
                }
            }
        }
    }
    catch (System.Exception ex)
    {
        APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
    }
    finally
    {
        objDB = null;
        objDataTable = null;
    }
    return strGrps;
    }
    /// <summary>
    /// Group type 0 uses the PC procedures and type 1 the user procedures. Any other type returns
    /// an empty new table.
    /// </summary>
    public System.Data.DataTable GetComputers(int intGroupID, int intGroupType)
    {
    dt = new System.Data.DataTable();
    BelreRix.obviTor objDataTable = null;
    try
    {
        if ((intGroupType == 0))
        {
            // Role 0 uses the plain procedure. Any other role passes the operator id and role to
            // the operator variant.
            if ((APAddin.intAPOperatorRole == 0))
            {
                objDB = new EvnoLor.ExecuteQueries();
                objDataTable = new BelreRix.obviTor();
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dt = objDB.SearchStoredProcedureDataTable("GET_COMPUTERS_PC", objDataTable);
            }
            else
            {
                objDB = new EvnoLor.ExecuteQueries();
                objDataTable = new BelreRix.obviTor();
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OPERATOR_ID", Convert.ToString(APAddin.intAPOperatorId));
                objDataTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(APAddin.intAPOperatorRole));
                dt = objDB.SearchStoredProcedureDataTable("GET_COMPUTERS_PC_OPERATOR", objDataTable);
            }
        }
        else if ((intGroupType == 1))
        {
            if ((APAddin.intAPOperatorRole == 0))
            {
                objDB = new EvnoLor.ExecuteQueries();
                objDataTable = new BelreRix.obviTor();
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dt = objDB.SearchStoredProcedureDataTable("GET_COMPUTERS_USER", objDataTable);
            }
            else
            {
                objDB = new EvnoLor.ExecuteQueries();
                objDataTable = new BelreRix.obviTor();
                objDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDataTable.InsertParam("@OPERATOR_ID", Convert.ToString(APAddin.intAPOperatorId));
                objDataTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(APAddin.intAPOperatorRole));
                dt = objDB.SearchStoredProcedureDataTable("GET_COMPUTERS_USER_OPERATOR", objDataTable);
            }
        }
    }
    catch (System.Exception ex)
    {
        APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
    }
    finally
    {
        objDB = null;
        objDataTable = null;
    }
    // On failure the error is logged and the table assigned at the start (or so far) is returned.
    return dt;

    }

    /// <summary>
    /// Passes both id strings to USER_GET_COMPUTERNAMES unchanged. Failures are logged and give an
    /// empty table.
    /// </summary>
    public System.Data.DataTable GetComputersofUser(string strGroupIDs, string strUserIDs)
    {
      dt = new System.Data.DataTable();
      BelreRix.obviTor objDataTable = null;
    try
    {
        objDB = new EvnoLor.ExecuteQueries();
        objDataTable = new BelreRix.obviTor();
        objDataTable.InsertParam("@GROUP_IDS", strGroupIDs);
        objDataTable.InsertParam("@USER_IDS", strUserIDs);
        dt = objDB.SearchStoredProcedureDataTable("USER_GET_COMPUTERNAMES", objDataTable);
    }
    catch (System.Exception ex)
    {
        APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
    }
    finally
    {
        objDB = null;
        objDataTable = null;

    }
    return dt;
    }

    /// <summary>
    /// Returns the USER_GET_COMPUTERNAME rows for one user, or an empty table after a logged
    /// failure.
    /// </summary>
    public System.Data.DataTable GetComputersofUserID(int intUserId)
    {
    dt = new System.Data.DataTable();
    BelreRix.obviTor objDataTable = null;
    try
    {
        objDB = new EvnoLor. ExecuteQueries();
        objDataTable = new BelreRix.obviTor();
        objDataTable.InsertParam("@USER_ID", Convert.ToString(intUserId));
        dt = objDB.SearchStoredProcedureDataTable("USER_GET_COMPUTERNAME", objDataTable);
    }
    catch (System.Exception ex)
    {
        APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
    }
    finally
    {
        objDB = null;
        objDataTable = null;
    }
    return dt;
    }

    /// <summary>
    /// Returns the COMPUTER_GET_CONNECTED scalar for the computer as an int, or 0 when any
    /// exception is logged.
    /// </summary>
    public int ComputerConnectedStatus(int intComputerID)
    {
    int intOut = 0;
         BelreRix.obviTor objDataTable = null;
    try
    {
        objDB = new EvnoLor.ExecuteQueries();
         objDataTable = new BelreRix.obviTor();
        objDataTable.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
        intOut = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("COMPUTER_GET_CONNECTED", objDataTable));
    }
    catch (System.Exception ex)
    {
      APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
    }
    finally
    {
        objDB = null;
        objDataTable = null;
    }
    return intOut;
    }

      }
}
