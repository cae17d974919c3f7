namespace QuavaTia.galteRen
{
	/// <summary>
	/// The "omit computers/users without data" option of the productivity reports.
	/// </summary>
	public enum OmitNoURLData
	{
		uncheckOmitNoURLData = 0,
		checkOmitNoURLData = 1
	}

	/// <summary>
	/// Sort columns of the productivity report by computer.
	/// </summary>
	public enum netVisitSort
	{
		checkAcTime = 0,
		checkProductivity = 1,
		checkCompAlias = 2,
		checkUserName = 3,
		checkGroupName = 4
	}

	/// <summary>
	/// Sort columns of the productivity report by user.
	/// </summary>
	public enum empGroupSort
	{
		checkAcTime = 0,
		checkProductivity = 1,
		checkUserName = 2,
		checkGroupName = 3
	}

	/// <summary>
	/// The grades of a domain (CUSTOMGRADE): 4, 5 and 6 as the grade form stores them, 1 to 3 for
	/// a whole category graded at once.
	/// </summary>
	public enum urlCategory
	{
		completeProd = 1,
		completeNeut = 2,
		completeNonProd = 3,
		productive = 4,
		neutral = 5,
		nonProductive = 6
	}

	/// <summary>
	/// A computer or user chosen for a report: its ID and whether it is a group (1) or not.
	/// </summary>
	public class puIDKey
	{
		public object ID;
		public object Type;

		public puIDKey(object objID, object objType)
		{
			ID = objID;
			Type = objType;
		}
	}
}
