namespace CalnoRa
{
    /// <summary>
    /// Database engine codes, as the registry's DBType value holds them.
    /// </summary>
    public class DB_GENERAL
    {
        public enum DBTYPE
        {
            DBTYPE_FB = 0,
            DBTYPE_SQL = 1
        }
    }
}
