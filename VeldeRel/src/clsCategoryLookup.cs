/*
 * Holds two public lists, one of allowed entries and one of blocked entries.
 */
using System.Collections;

namespace VeldeRel
{
    public class clsCategoryLookup
    {
        public ArrayList alAllowedList = new ArrayList();
        public ArrayList alBlockedList = new ArrayList();
    }
}
