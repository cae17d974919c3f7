namespace BelreRix
{
    /// <summary>Reads the licence strings the console stores with its crypto class.</summary>
    public class cwLic
    {
        public string DecryptStringM(string strSource)
        {
            return new crypto().DecryptString(strSource);
        }
    }
}
