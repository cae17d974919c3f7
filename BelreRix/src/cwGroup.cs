using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace BelreRix
{
    /// <summary>
    /// The computer and user trees of the console and what they show, read from and written to
    /// the database through the procedures the upgrade creates (GROUP_GET_ROOT,
    /// GROUP_GET_COMPUTERDETAILS, GROUP_PUT_NEW, GROUP_SET_NAME, COMPUTER_GET_ONLY, USER_GET_ONLY,
    /// COMPUTER_SET, COMPUTER_REMOVE, ...). Group type 0 is the computer tree, 1 the user tree.
    /// Nodes and rows carry the id in Tag and Name; images: 0 the root, 1 a group, 3 online and 4
    /// offline computer or user.
    /// </summary>
    public class cwGroup
    {
        private const int IMG_ROOT = 0;
        private const int IMG_GROUP = 1;
        private const int IMG_ONLINE = 3;
        private const int IMG_OFFLINE = 4;

        #region database
        private static DataTable Select(string strSql, params object[] values)
        {
            DataTable dt = new DataTable();
            using (FbConnection con = new FbConnection(EvnoLor.setConnection.connectionString))
            using (FbCommand cmd = new FbCommand(strSql, con))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                con.Open();
                using (FbDataAdapter da = new FbDataAdapter(cmd))
                {
                    da.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>The output row of a procedure that returns one (EXECUTE PROCEDURE).</summary>
        private static DataTable ExecuteProcedure(string strProcedure, params object[] values)
        {
            string[] arrParams = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                arrParams[i] = "@p" + i;
            }
            return Select("EXECUTE PROCEDURE " + strProcedure + "(" + string.Join(", ", arrParams) + ")", values);
        }

        private static int Execute(string strSql, params object[] values)
        {
            using (FbConnection con = new FbConnection(EvnoLor.setConnection.connectionString))
            using (FbCommand cmd = new FbCommand(strSql, con))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static void LogError(Exception ex)
        {
            clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
        }
        #endregion

        #region trees
        public void getTreeDetails(ref TreeView trePC, bool blnSort, int intGroupType, int intSolution)
        {
            FillTree(trePC, blnSort, 0);
        }

        public void getTreeDetailsUser(ref TreeView treUser, bool blnSort, int intGroupType, int intSolution)
        {
            FillTree(treUser, blnSort, 1);
        }

        private void FillTree(TreeView tree, bool blnSort, int intGroupType)
        {
            try
            {
                tree.BeginUpdate();
                tree.Nodes.Clear();
                DataTable dtRoot = ExecuteProcedure("GROUP_GET_ROOT", intGroupType);
                if (dtRoot.Rows.Count > 0 && dtRoot.Rows[0]["GROUP_ID"] != DBNull.Value)
                {
                    TreeNode root = NewNode(dtRoot.Rows[0]["GROUP_ID"].ToString(), dtRoot.Rows[0]["GROUP_NAME"].ToString(), IMG_ROOT);
                    tree.Nodes.Add(root);
                    AddChildren(root, intGroupType, blnSort);
                    root.Expand();
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                tree.EndUpdate();
            }
        }

        private void AddChildren(TreeNode parent, int intGroupType, bool blnSort)
        {
            string strOrder = blnSort ? " ORDER BY 2" : "";
            foreach (DataRow row in Select("SELECT ID, NAME FROM GROUP_GET_COMPUTERDETAILS(@p0, @p1)" + strOrder, intGroupType, Convert.ToInt32(parent.Tag)).Rows)
            {
                TreeNode node = NewNode(row["ID"].ToString(), row["NAME"].ToString(), IMG_GROUP);
                parent.Nodes.Add(node);
                AddChildren(node, intGroupType, blnSort);
            }
            foreach (DataRow row in Members(parent.Tag.ToString(), intGroupType).Rows)
            {
                parent.Nodes.Add(NewNode(row["ID"].ToString(), row["NAME"].ToString(), Convert.ToString(row["STATUS"]) == "1" ? IMG_ONLINE : IMG_OFFLINE));
            }
        }

        /// <summary>The computers (type 0) or users (type 1) directly in a group: ID, NAME, STATUS.</summary>
        private static DataTable Members(string strGroupID, int intGroupType)
        {
            if (intGroupType == 0)
            {
                return Select("SELECT ID, NAME, STATUS FROM COMPUTER_GET_DETAILS_MOVE(@p0)", Convert.ToInt32(strGroupID));
            }
            return Select("SELECT USER_ID AS ID, USER_NAME AS NAME, CASE WHEN LOGIN_COUNT >= 1 THEN 1 ELSE 0 END AS STATUS FROM USER_TABLE WHERE GROUP_ID = @p0 ORDER BY USER_NAME", Convert.ToInt32(strGroupID));
        }

        private static TreeNode NewNode(string strID, string strName, int intImage)
        {
            TreeNode node = new TreeNode(strName, intImage, intImage);
            node.Tag = strID;
            node.Name = strID;
            return node;
        }

        /// <summary>Where a moved node goes among its new siblings: after the last group.</summary>
        public int getFirstSystemIndex(TreeNode nodTarget)
        {
            int intIndex = 0;
            foreach (TreeNode node in nodTarget.Nodes)
            {
                if (node.ImageIndex == IMG_ONLINE || node.ImageIndex == IMG_OFFLINE)
                {
                    break;
                }
                intIndex++;
            }
            return intIndex;
        }

        /// <summary>
        /// Adds a group under the node (GROUP_PUT_NEW names it "New Group n"), puts it in the tree
        /// and opens its name for editing.
        /// </summary>
        public void insertNewGroup(TreeNode parent, bool blnSort, int intGroupType)
        {
            try
            {
                DataTable dt = ExecuteProcedure("GROUP_PUT_NEW", intGroupType, Convert.ToInt32(parent.Tag));
                if (dt.Rows.Count > 0 && dt.Rows[0]["GROUP_ID"] != DBNull.Value)
                {
                    TreeNode node = NewNode(dt.Rows[0]["GROUP_ID"].ToString(), dt.Rows[0]["GROUP_NAME"].ToString(), IMG_GROUP);
                    parent.Nodes.Insert(getFirstSystemIndex(parent), node);
                    parent.Expand();
                    if (node.TreeView != null)
                    {
                        node.TreeView.SelectedNode = node;
                        node.BeginEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }
        #endregion

        #region lists
        /// <summary>Fills the list with the groups and members of a group.</summary>
        public void FillList(ListView lvw, string strGroupID, int intGroupType)
        {
            try
            {
                lvw.BeginUpdate();
                lvw.Items.Clear();
                foreach (DataRow row in Select("SELECT ID, NAME FROM GROUP_GET_COMPUTERDETAILS(@p0, @p1)", intGroupType, Convert.ToInt32(strGroupID)).Rows)
                {
                    ListViewItem itm = lvw.Items.Add(row["ID"].ToString(), row["NAME"].ToString(), IMG_GROUP);
                    itm.Tag = row["ID"].ToString();
                }
                foreach (DataRow row in Members(strGroupID, intGroupType).Rows)
                {
                    AddMemberRow(lvw, row["ID"].ToString(), intGroupType);
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                lvw.EndUpdate();
            }
        }

        /// <summary>Fills the list with the one computer or user selected in the tree.</summary>
        public void FillList(ListView lvw, string strGroupID, string strObjectID, int intGroupType)
        {
            try
            {
                lvw.BeginUpdate();
                lvw.Items.Clear();
                AddMemberRow(lvw, strObjectID, intGroupType);
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
            finally
            {
                lvw.EndUpdate();
            }
        }

        private void AddMemberRow(ListView lvw, string strObjectID, int intGroupType)
        {
            if (intGroupType == 0)
            {
                foreach (DataRow row in GetOneSystem(strObjectID).Rows)
                {
                    string strName = row["ALIAS"] != DBNull.Value && row["ALIAS"].ToString() != "" ? row["ALIAS"].ToString() : row["COMPUTER_NAME"].ToString();
                    ListViewItem itm = lvw.Items.Add(strObjectID, strName, Convert.ToString(row["CONNECTION_STATUS"]) == "1" ? IMG_ONLINE : IMG_OFFLINE);
                    itm.Tag = strObjectID;
                    itm.SubItems.Add(row["CLIENT_VERSION"].ToString());
                    itm.SubItems.Add(row["IP_ADDRESS"].ToString());
                    itm.SubItems.Add(row["CONNECTIONSTATUS"].ToString());
                }
            }
            else
            {
                foreach (DataRow row in GetOneUser(strObjectID, -1).Rows)
                {
                    ListViewItem itm = lvw.Items.Add(strObjectID, row["USER_NAME"].ToString(), Convert.ToInt32(row["LOGIN_COUNT"]) >= 1 ? IMG_ONLINE : IMG_OFFLINE);
                    itm.Tag = strObjectID;
                    itm.SubItems.Add(row["COMPUTER_NAMES"].ToString());
                    itm.SubItems.Add(row["LOGIN_DESCRIPTION"].ToString());
                }
            }
        }

        public DataTable GetOneSystem(string strComputerID)
        {
            try
            {
                return Select("SELECT * FROM COMPUTER_GET_ONLY(@p0)", Convert.ToInt32(strComputerID));
            }
            catch (Exception ex)
            {
                LogError(ex);
                return null;
            }
        }

        public DataTable GetOneUser(string strUserID, int intSolution)
        {
            try
            {
                return Select("SELECT * FROM USER_GET_ONLY(@p0, @p1)", Convert.ToInt32(strUserID), intSolution);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return null;
            }
        }

        public int GetChildItemCount(string strGroupID, int intGroupType)
        {
            try
            {
                return Members(strGroupID, intGroupType).Rows.Count;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return 0;
            }
        }

        public string GetComputerName(string strComputerID)
        {
            try
            {
                DataTable dt = ExecuteProcedure("COMPUTER_GET_NAME", Convert.ToInt32(strComputerID));
                return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
            }
            catch (Exception ex)
            {
                LogError(ex);
                return "";
            }
        }

        public DataTable getAllComputersIDs()
        {
            try
            {
                return Select("SELECT COMPUTER_ID FROM COMPUTER_TABLE ORDER BY COMPUTER_ID");
            }
            catch (Exception ex)
            {
                LogError(ex);
                return null;
            }
        }

        public int getComputerCount()
        {
            try
            {
                return Convert.ToInt32(Select("SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE").Rows[0][0]);
            }
            catch (Exception ex)
            {
                LogError(ex);
                return 0;
            }
        }
        #endregion

        #region rename, delete, move
        /// <summary>A name must hold 1 to 50 characters.</summary>
        public bool checkLabelLength(string strLabel)
        {
            return strLabel.Length > 0 && strLabel.Length <= 50;
        }

        /// <summary>False when another group of the tree has the name (GROUP_SET_NAME gives -1).</summary>
        public bool editGroupName(string strName, string strGroupID, int intGroupType)
        {
            try
            {
                DataTable dt = ExecuteProcedure("GROUP_SET_NAME", Convert.ToInt32(strGroupID), strName, intGroupType);
                return dt.Rows.Count == 0 || Convert.ToInt32(dt.Rows[0][0]) != -1;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>A computer is renamed by its alias.</summary>
        public bool editSystemName(string strName, string strComputerID)
        {
            try
            {
                DataTable dt = ExecuteProcedure("COMPUTER_SET", Convert.ToInt32(strComputerID), strName);
                return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) == 1;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes an empty group; a group that still holds groups, computers or users stays.
        /// </summary>
        public bool deleteGroup(string strGroupID, string strName, int intGroupType)
        {
            try
            {
                int intID = Convert.ToInt32(strGroupID);
                if (Select("SELECT GROUP_ID FROM GROUP_TABLE WHERE PARENT_ID = @p0", intID).Rows.Count > 0 || GetChildItemCount(strGroupID, intGroupType) > 0)
                {
                    MessageBox.Show("The group '" + strName + "' is not empty. Move or delete its members first.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                return Execute("DELETE FROM GROUP_TABLE WHERE GROUP_ID = @p0 AND GROUP_TYPE = @p1 AND PARENT_ID IS NOT NULL", intID, intGroupType) > 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>COMPUTER_REMOVE deletes a computer that is not connected (RET_VAL 1).</summary>
        public bool deleteSystem(string strComputerID)
        {
            try
            {
                DataTable dt = ExecuteProcedure("COMPUTER_REMOVE", Convert.ToInt32(strComputerID));
                return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) == 1;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>Deletes a user who is not logged on.</summary>
        public bool deleteUser(string strUserID)
        {
            try
            {
                return Execute("DELETE FROM USER_TABLE WHERE USER_ID = @p0 AND (LOGIN_COUNT IS NULL OR LOGIN_COUNT < 1)", Convert.ToInt32(strUserID)) > 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }

        /// <summary>Moves a group (blnGroup) or a computer or user into the target group.</summary>
        public bool DragNode(string strMoveID, string strTargetID, bool blnGroup, int intGroupType)
        {
            try
            {
                if (blnGroup)
                {
                    return Execute("UPDATE GROUP_TABLE SET PARENT_ID = @p0 WHERE GROUP_ID = @p1", Convert.ToInt32(strTargetID), Convert.ToInt32(strMoveID)) > 0;
                }
                if (intGroupType == 0)
                {
                    return Execute("UPDATE COMPUTER_TABLE SET GROUP_ID = @p0 WHERE COMPUTER_ID = @p1", Convert.ToInt32(strTargetID), Convert.ToInt32(strMoveID)) > 0;
                }
                return Execute("UPDATE USER_TABLE SET GROUP_ID = @p0 WHERE USER_ID = @p1", Convert.ToInt32(strTargetID), Convert.ToInt32(strMoveID)) > 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return false;
            }
        }
        #endregion

        #region module state of a computer
        /// <summary>The status text of a computer's row for a module (1 BrowseControl).</summary>
        public string GetPCStatus(int intComputerID, int intSolution)
        {
            DataTable dt = GetOneSystem(intComputerID.ToString());
            return dt != null && dt.Rows.Count > 0 ? dt.Rows[0]["CONNECTIONSTATUS"].ToString() : "";
        }

        /// <summary>The device-block text kept for a computer in DEVICE_BLOCK_TABLE.</summary>
        public string GetDeviceBlockMessage(int intComputerID, int intSolution)
        {
            try
            {
                DataTable dt = Select("SELECT MESSAGE FROM DEVICE_BLOCK_TABLE WHERE COMPUTER_ID = @p0", intComputerID);
                return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "None";
            }
            catch (Exception ex)
            {
                LogError(ex);
                return "None";
            }
        }

        public void UpdateDeviceBlockMessage(int intComputerID, int intSolution, string strMessage)
        {
            try
            {
                if (Execute("UPDATE DEVICE_BLOCK_TABLE SET MESSAGE = @p0 WHERE COMPUTER_ID = @p1", strMessage, intComputerID) == 0)
                {
                    Execute("INSERT INTO DEVICE_BLOCK_TABLE (COMPUTER_ID, MESSAGE) VALUES (@p0, @p1)", intComputerID, strMessage);
                }
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        /// <summary>The INC_AP feature flag of a computer (COMPUTER_FEATURES_GET_INC_AP).</summary>
        public int GetINCAP(string strComputerID)
        {
            try
            {
                DataTable dt = Select("SELECT * FROM COMPUTER_FEATURES_GET_INC_AP(@p0)", Convert.ToInt32(strComputerID));
                return dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value ? Convert.ToInt32(dt.Rows[0][0]) : 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return 0;
            }
        }

        /// <summary>
        /// A status message carries its time in UTC after the last "|"; it is shown in local time.
        /// </summary>
        public string CastTimeToLocal(string strMsg)
        {
            int intPos = strMsg.LastIndexOf('|');
            DateTime dt;
            if (intPos >= 0 && DateTime.TryParse(strMsg.Substring(intPos + 1), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal, out dt))
            {
                return strMsg.Substring(0, intPos) + " " + dt.ToLocalTime().ToString();
            }
            return strMsg;
        }

        /// <summary>
        /// The BrowseControl schedule type in force for a group (row 0), computer (1) or user (2):
        /// 1 internet on/off, 2 the timer, 3 or 4 the scheduler; 0 none.
        /// </summary>
        public int getSchedule(int intObjectID, int intRow, int intGroupID)
        {
            return Convert.ToInt32(Setting("SELECT ACTIVE_SCH FROM INTERNET_GET_SCH_BC(@p0, @p1, @p2)", intObjectID, intRow, intGroupID));
        }

        public int getInternetStatus(int intObjectID, int intRow, int intGroupID)
        {
            return Convert.ToInt32(Setting("SELECT ACTIVE_SCH_TYPE FROM INTERNET_GET_SCH_BC(@p0, @p1, @p2)", intObjectID, intRow, intGroupID));
        }

        public int getQuotaStatus(int intObjectID, int intRow, int intGroupID)
        {
            return Convert.ToInt32(Setting("SELECT QUOTA_ON FROM QUOTA_GET_ENABLE_BC(@p0, @p1, @p2)", intObjectID, intRow, intGroupID));
        }

        public int getComputerLock(int intComputerID, int intRow)
        {
            return Convert.ToInt32(Setting("SELECT ENABLE_LOCK FROM POWER_GET_LOCK(@p0, @p1)", intComputerID, intRow));
        }

        /// <summary>
        /// The first value a BrowseControl or PowerManager procedure gives for a group (row 0), a
        /// computer (1) or a user (2); 0 when it gives none.
        /// </summary>
        private static object Setting(string strSql, params object[] values)
        {
            try
            {
                DataTable dt = Select(strSql, values);
                return dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value ? dt.Rows[0][0] : 0;
            }
            catch (Exception ex)
            {
                LogError(ex);
                return 0;
            }
        }
        #endregion
    }
}
