/*
 * Gives the partial class a public constructor that takes no arguments and sets nothing.
 */
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
	public partial class clsUpgrade_4_2_0_5
	{
		public clsUpgrade_4_2_0_5() {}
	}
}
