namespace CWHelperService
{
    /// <summary>
    /// Values the service hands to cwProcess: the level of a report (createReport) and the
    /// server status actions of registryValue.
    /// </summary>
    class cwEnum
    {
        public enum logSource
        {
            INF = 0,
            WAR = 1,
            ERR = 2
        }

        public enum regValue
        {
            READ_SERVERSTATUS = 1,
            WRITE_SERVERSTATUS = 2
        }
    }
}
