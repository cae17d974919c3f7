using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EvnoLor;

namespace VeldeRel
{
    /// <summary>
    /// Helpers the plug-in's screens share: the database clock, the console's culture, the help
    /// popup and the dialogs one screen opens from another.
    /// </summary>
    public class func
    {
        /// <summary>
        /// The database server's time from GET_NOW, so schedules are read against the server
        /// clock. If the query fails, the local clock.
        /// </summary>
        public static DateTime getCurDate()
        {
            DateTime dum;
            ExecuteQueries objQuery = null;
            obviTor objCwData = null;
            try
            {
                objQuery = new ExecuteQueries();
                objCwData = new obviTor();
                dum = Convert.ToDateTime(objQuery.ExecuteStoredProcedureScalar("GET_NOW", objCwData));
            }
            catch
            {
                dum = DateTime.Now;
            }
            finally
            {
                objQuery = null;
                objCwData = null;
            }
            return dum;
        }

        /// <summary>
        /// Puts the console's culture (Config.g_cLOCALCULTURE, from LocalCultureInfo) on the
        /// current thread and takes its short time pattern for the time pickers.
        /// </summary>
        public static void getCultureInfo()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                Config.dtFLocal = Config.g_cLOCALCULTURE.DateTimeFormat;
                Config.dtFUS = Config.g_cENGLISHCULTURE.DateTimeFormat;

                Config.g_strCustomHourFormat = Config.dtFLocal.ShortTimePattern;
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Shows the help popup at the given point; frmHelp picks its tips by the owner's name.
        /// </summary>
        public static void showHelp(int intX, int intY, Form frmParent)
        {
            try
            {
                Config.g_frmHelpform = new frmHelp();
                Config.g_frmHelpform.StartPosition = FormStartPosition.Manual;
                Config.g_frmHelpform.Location = new System.Drawing.Point(intX, intY - 100);
                Config.g_frmHelpform.Owner = frmParent;
                Config.g_frmHelpform.ShowDialog();
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                Config.g_frmHelpform = null;
            }
        }

        /// <summary>
        /// True when the list holds more rows than its client area shows.
        /// </summary>
        public static bool IsVerticalScrollBarVisible(ListView lvw)
        {
            if (lvw.Items.Count == 0)
                return false;
            return lvw.Items[0].Bounds.Top < 0 || lvw.Items[lvw.Items.Count - 1].Bounds.Bottom > lvw.ClientSize.Height;
        }

        /// <summary>
        /// Opens the URL filter for a group, or for a schedule's custom allowed (blnBlocked false)
        /// or blocked list. blnApply is set when the list was changed, so the caller's Apply
        /// comes on.
        /// </summary>
        public static void showURLfilter(string strGroupId, string strGroupName, bool blnCustom, int intCustomSCHid, ref bool blnApply, bool blnBlocked)
        {
            try
            {
                Config.g_frmURLFilter = new frmURLfilter();
                Config.g_frmURLFilter.m_intURLGroup = Convert.ToInt32(strGroupId);
                Config.g_frmURLFilter.txtGroupName.Text = strGroupName;
                Config.g_frmURLFilter.blnCustom = blnCustom;
                Config.g_frmURLFilter.m_intCustomSCHid = intCustomSCHid;
                Config.g_frmURLFilter.blnBlocked = blnBlocked;
                Config.g_frmURLFilter.g_FillCategory();
                Config.g_frmURLFilter.Owner = null;
                Config.g_frmURLFilter.ShowDialog();
                if (Config.g_frmURLFilter.blnChange)
                    blnApply = true;
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                Config.g_frmURLFilter = null;
            }
        }

        /// <summary>
        /// Opens the category filter for a group or for a schedule's custom blocked categories;
        /// blnApply is set when the categories were changed.
        /// </summary>
        public static void showCategoryFilter(string strGroupId, string strGroupName, bool blnCustom, int intCustomSCHid, ref bool blnApply, bool blnBlocked)
        {
            try
            {
                Config.g_frmCategoryFilter = new frmCategoryFilter();
                Config.g_frmCategoryFilter.m_intCatGroup = Convert.ToInt32(strGroupId);
                Config.g_frmCategoryFilter.blnCustom = blnCustom;
                Config.g_frmCategoryFilter.m_intCustomSCHid = intCustomSCHid;
                Config.g_frmCategoryFilter.blnBlocked = blnBlocked;
                Config.g_frmCategoryFilter.Owner = null;
                Config.g_frmCategoryFilter.ShowDialog();
                if (Config.g_frmCategoryFilter.blnChange)
                    blnApply = true;
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                Config.g_frmCategoryFilter = null;
            }
        }

        /// <summary>
        /// Opens Copy Group Settings with the given group as the source.
        /// </summary>
        public static void showCopy(int intSourceGroup)
        {
            try
            {
                Config.g_frmC = new frmCopy();
                Config.g_frmC.m_intSourceGroup = intSourceGroup;
                Config.g_frmC.ShowDialog();
            }
            catch (Exception excep)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
            finally
            {
                Config.g_frmC = null;
            }
        }
    }
}
