namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Statements of the 4.4.3.0 step: the group's computer information (altered again by the
    /// 5.1.4.0 step) and adding an operator, as the 4.3.3.0 step left it.
    /// </summary>
    public class clsUpgrade_4_4_3_0
    {
        public string GROUP_GET_COMPUTERINFO()
        {
            return new clsUpgrade_5_1_4_0().ALTER_PROCEDURE_GROUP_GET_COMPUTERINFO().Replace("ALTER PROCEDURE GROUP_GET_COMPUTERINFO", "CREATE OR ALTER PROCEDURE GROUP_GET_COMPUTERINFO");
        }

        public string OPERATOR_PUT()
        {
            return new CalnoRa.clsUpgrade_4_3_3_0().OPERATOR_PUT();
        }
    }
}
