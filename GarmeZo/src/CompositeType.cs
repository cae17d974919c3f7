/*
 * Serializable data contract with a flag that defaults to true and a text value that defaults to
 * "Hello ", both exposed as data members.
 */
using System.Runtime.Serialization;

namespace GarmeZo
{
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
