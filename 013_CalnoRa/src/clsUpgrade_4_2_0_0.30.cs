namespace CalnoRa
{
    public class clsUpgrade_4_2_0_0
    {
    }
}
