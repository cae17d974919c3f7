/*
 * Pairs an integer value with display text, and ToString returns only that text.
 */
namespace VeldeRel
{

    public class ComboItem
    {

        public int Value;
        public string strItem;

        public ComboItem(int Tag, string Item)
        {
            Value = Tag;
            strItem = Item;
        }

        public override string ToString()
        {
            return strItem;
        }
    }
}
