/*
 * Checks whether a set of Windows credentials can write to a folder by logging on as that account,
 * impersonating it on the current thread, and creating then deleting a test file there.
 * cwImpersonate does the logon and impersonation in its constructor and exposes the resulting
 * context. clsImpersonate runs the file test and undoes the impersonation in a finally block. The
 * constructor logs its errors rather than throwing them, so the two classes signal failure to each
 * other only through a null context.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;
using EvnoLor;

namespace CalreLix
{
    public class cwImpersonate
    {
        /// <summary>
        /// Stays null when duplication or impersonation fails; whoever holds it must call Undo to
        /// end the impersonation.
        /// </summary>
        public WindowsImpersonationContext iContext;

        [DllImport( "advapi32.dll", EntryPoint = "LogonUser", SetLastError = true )]
        private static extern bool LogonUser( string principal, string authority, string password, int logonType, int logonProvider, out IntPtr token );

        [DllImport( "kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true )]
        private static extern bool CloseHandle( IntPtr handle );

        [DllImport( "advapi32.dll", CharSet = CharSet.Auto, SetLastError = true )]
        private static extern int DuplicateToken( IntPtr hToken, int impersonationLevel, ref IntPtr hNewToken );

        [DllImport( "advapi32.dll", CharSet = CharSet.Auto, SetLastError = true )]
        private static extern bool RevertToSelf();

        public cwImpersonate( string domain, string username, string password )
        {
            // This runs before the try block, so a failing RevertToSelf throws out of the
            // constructor instead of being logged. The user name is passed first, and cwGetLogon
            // forwards its first argument to LogonUser as the principal.
            IntPtr logonToken = cwGetLogon( username, domain, password );
            IntPtr impersonatedToken = IntPtr.Zero;

            try
            {
                const int SecurityImpersonation = 2;
                // DuplicateToken reports failure as zero.
                if( DuplicateToken( logonToken, SecurityImpersonation, ref impersonatedToken ) == 0 )
                    throw new InvalidOperationException( "Exception 2" );

                WindowsIdentity id = new WindowsIdentity( impersonatedToken );
                iContext = id.Impersonate();
                if( iContext == null )
                    throw new InvalidOperationException( "Exception 3" );

            }
            catch( Exception ex )
            {
                // Errors are logged, not rethrown, which leaves iContext null.
                BRAddin.SendLogToConsole( ( Marshal.GetHRForException( ex ) + ": " + ex.Message + Environment.NewLine + ex.StackTrace ), 0, true );
            }
            finally
            {
                // Free the tokens.
                if( logonToken != IntPtr.Zero )
                    CloseHandle( logonToken );
                if( impersonatedToken != IntPtr.Zero )
                    CloseHandle( impersonatedToken );
            }
        }
        private static IntPtr cwGetLogon( string domain, string username, string password )
        {
            // Drops any impersonation already on the thread so the logon runs under the process's
            // own identity.
            if( !RevertToSelf() )
                throw new InvalidOperationException( "Exception in Logon" );
            IntPtr logonToken;
            LogonUser( domain, username, password, 9,0,out logonToken );
            return logonToken;
        }
    }

    public class clsImpersonate
    {
        public bool LogonuserImpersonate(string domain_name, string username, string password, string save_path)
        {
            bool return_result = false;
            cwImpersonate obj_cwImpersonate = new cwImpersonate(domain_name, username, password);

            // A null context means logon or impersonation failed and was already logged.
            if (obj_cwImpersonate.iContext == null)
                return return_result;
           
            try
            {
                // Both file operations run as the impersonated account. If either throws, the
                // message is skipped and the exception propagates after the finally block undoes
                // impersonation.
                System.IO.File.Create(save_path + "\\dorvavikCWStestfile.txt").Close();
                System.Threading.Thread.Sleep(500);
                System.IO.File.Delete(save_path + "\\dorvavikCWStestfile.txt");
                System.Threading.Thread.Sleep(500);

                MessageBox.Show("Test connection succeeded.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return_result = true;
            }
            finally
            {
                if (obj_cwImpersonate.iContext != null)
                {
                    obj_cwImpersonate.iContext.Undo();
                    obj_cwImpersonate.iContext = null;
                }
            }

            if (obj_cwImpersonate != null)
                obj_cwImpersonate = null;


            return return_result;
        }

    }
}
