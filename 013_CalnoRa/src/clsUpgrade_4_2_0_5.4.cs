using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
	public class clsUpgrade_4_2_0_5
	{
		public clsUpgrade_4_2_0_5() {}
	}
}
