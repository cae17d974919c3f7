namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
    }
}
