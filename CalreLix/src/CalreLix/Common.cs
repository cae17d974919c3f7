namespace CalreLix
{
    /// <summary>
    /// States and owners the report screens share.
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// Which kind of report the options screen has selected: 2 to 5 are the application
        /// reports that clsCustomTime and clsProfile treat apart.
        /// </summary>
        public enum ReportStatus
        {
            NO_REPORT_SELECTED = 0,
            APP_BETWEEN_DATE = 2
        }

        /// <summary>
        /// Who opened the PC/User window, and the role of the console's user.
        /// </summary>
        public enum Owner
        {
            OWNER_IS_ADDIN = 1,
            OWNER_IS_OPERATOR = 2
        }
    }

    /// <summary>
    /// Operator roles as the console stores them: 0 is the administrator.
    /// </summary>
    internal enum BROPERATORROLE
    {
        CWI_BR_ADMIN = 0
    }

    /// <summary>
    /// The console's group types: 0 the PC (browsing) groups.
    /// </summary>
    internal enum CONSOLEGROUPTYPE
    {
        BROWSING_GROUP = 0
    }

    /// <summary>
    /// The built-in PC group.
    /// </summary>
    internal enum BADMINGROUPTYPE
    {
        EVERYONE = 1
    }

    /// <summary>
    /// The built-in user group.
    /// </summary>
    internal enum SGROUPTYPE
    {
        EXCLUDE_DEFAULT_GROUP_TYPE = 2
    }

    /// <summary>
    /// The settings COPY_SET_SETTING_BR copies: 2 is the tracking schedule.
    /// </summary>
    internal enum enumSettings
    {
        TRACK_SCHEDULE = 2
    }

    internal enum ENUMPROGRESSBARSTEPS
    {
        STEP_0 = 0,
        STEP_1 = 1
    }
}
