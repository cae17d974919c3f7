/*
 * Holds process-wide mutable settings; until assigned, they read as zero and null.
 */
namespace EvnoLor
{
    public static class gwConfig
    {
        public static int g_chkdbFBorSQL;
        public static string g_sqlConnectionString;
    }
}
