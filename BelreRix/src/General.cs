using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace BelreRix
{
    /// <summary>
    /// Helpers the console's forms share: version comparison, the operating system's registry
    /// view, the asset list and closing the database connections.
    /// </summary>
    public class General
    {
        /// <summary>
        /// Compares the first intParts parts of two dotted versions: positive when strVersion is
        /// the newer, negative when strToVersion is, 0 when they agree. Missing parts count as 0.
        /// </summary>
        public static int CompareVersions(string strVersion, string strToVersion, int intParts)
        {
            string[] arrFirst = (strVersion ?? "").Split('.');
            string[] arrSecond = (strToVersion ?? "").Split('.');
            for (int i = 0; i < intParts; i++)
            {
                int intFirst = 0, intSecond = 0;
                if (i < arrFirst.Length) int.TryParse(arrFirst[i], out intFirst);
                if (i < arrSecond.Length) int.TryParse(arrSecond[i], out intSecond);
                if (intFirst != intSecond)
                {
                    return intFirst > intSecond ? 1 : -1;
                }
            }
            return 0;
        }

        /// <summary>The same test the shared library makes, so every part reads one registry view.</summary>
        public static bool Is64Bit()
        {
            return EvnoLor.ExecuteQueries.Is64Bit();
        }

        /// <summary>Closes the pooled database connections when the console ends.</summary>
        public static void closeDB()
        {
            FbConnection.ClearAllPools();
        }

        /// <summary>
        /// The asset list: group, computer, IP and MAC address, client version, user, last
        /// connected and last disconnected, ordered by group and computer.
        /// </summary>
        public static DataTable computerLists()
        {
            DataTable dt = new DataTable();
            using (FbConnection con = new FbConnection(EvnoLor.setConnection.connectionString))
            using (FbDataAdapter da = new FbDataAdapter(
                "SELECT G.GROUP_NAME, C.COMPUTER_NAME, C.IP_ADDRESS, C.MAC_ADDRESS, C.CLIENT_VERSION, U.USER_NAME, C.LAST_CONNECTED, C.LAST_DISCONNECTED " +
                "FROM COMPUTER_TABLE C JOIN GROUP_TABLE G ON G.GROUP_ID = C.GROUP_ID " +
                "LEFT JOIN COMPUTER_USER_TABLE CU ON CU.COMPUTER_ID = C.COMPUTER_ID LEFT JOIN USER_TABLE U ON U.USER_ID = CU.USER_ID " +
                "ORDER BY G.GROUP_NAME, C.COMPUTER_NAME", con))
            {
                da.Fill(dt);
            }
            return dt;
        }
    }
}
