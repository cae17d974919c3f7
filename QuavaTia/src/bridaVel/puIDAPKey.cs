namespace QuavaTia.bridaVel
{
	/// <summary>
	/// A computer or user chosen for an AccessPatrol report: its ID and whether it is a group (1)
	/// or not.
	/// </summary>
	public class puIDAPKey
	{
		public object ID;
		public object Type;

		public puIDAPKey(object objID, object objType)
		{
			ID = objID;
			Type = objType;
		}
	}
}
