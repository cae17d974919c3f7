namespace BelreRix
{
    /// <summary>
    /// The key of a plug-in's chosen PCs/users tables: the object selected in the console and its
    /// type (0 domain/global, 1 PC or user, 2 group).
    /// </summary>
    public class puIDKey
    {
        public int ID;
        public int Type;

        public puIDKey(int intID, int intType)
        {
            ID = intID;
            Type = intType;
        }

        public override bool Equals(object obj)
        {
            puIDKey objKey = obj as puIDKey;
            return objKey != null && objKey.ID == ID && objKey.Type == Type;
        }

        public override int GetHashCode()
        {
            return ID * 31 + Type;
        }
    }
}
