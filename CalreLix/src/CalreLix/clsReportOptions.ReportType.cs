namespace CalreLix
{
    internal partial class clsReportOptions
    {
        /// <summary>
        /// The report types GenerateReport runs, numbered as Config.reportType (the index of the
        /// report list on the report options screen).
        /// </summary>
        public enum g_ReportType
        {
            SITES_VISITED = 2,
            DOMAINS_VISITED = 3,
            BROWSING_ACTIVITY_BY_SPECIFIC_URL = 4,
            TOP_N_DOMAINS_BY_HITS = 5,
            TOP_N_DOMAINS_BY_BROWSING_TIME = 6,
            DOMAIN_SUMMARY = 7,
            TOTAL_BROWSING_TIME = 8,
            URL_CATEGORY = 9,
            CATEGORY_SUMMARY = 10,
            KEYWORDSEARCHREPORT = 11,
            TOPNKEYWORDSHITS = 12,
            SOCIALNETWORKACTVITYREPORT = 13,
            EMPPRODUCTIVITYREPORT = 14,
            GRAPH_HOURLY_BROWSING = 15,
            GRAPH_BROWSING_ACTIVITY_BY_DAY = 16,
            GRAPH_TOP_10_COMPUTERS_BY_BROWSING_TIME = 17,
            GRAPH_TOP_10_USERS_BY_BROWSING_TIME = 18,
            GRAPH_TOP_10_DOMAINS_BY_HITS = 19,
            GRAPH_TOP_10_DOMAINS_BY_BROWSING_TIME = 20,
            BANDWIDTH_MONITORING = 22,
            BANDWIDTH_SUMMARY = 23,
            BANDWIDTH_TOTAL_SUMMARY = 24,
            APPLICATION_TRACKING_SUMMARY = 26,
            ACTIVITY_BY_SPECIFIC_APPLICATIONS = 27,
            TOP_N_APPLICATIONS_BY_ACTIVE_TIME = 28,
            GRAPH_APP_BY_HOUR = 29,
            SPECIFICCATEGORYREPORT = 30,
            TOP_N_DOMAINS_BY_BROWSING_TIME_GRAPH = 31,
            BROWSING_CATEGORY_SUMMARY = 32
        }
    }
}
