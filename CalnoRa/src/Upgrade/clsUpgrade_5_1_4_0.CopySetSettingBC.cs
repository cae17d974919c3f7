namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// Copying a group's browser control settings, as the 4.4.0.0 step left it.
        /// </summary>
        public string ALTER_PROCEDURE_COPY_SET_SETTING_BC()
        {
            return new CalnoRa.clsUpgrade_4_4_0_0().COPY_SET_SETTING_BC();
        }
    }
}
