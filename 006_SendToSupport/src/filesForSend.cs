/*
 * Keeps name/value pairs in a list and looks up a value by exact name, returning the first match's
 * value or an empty string when none matches.
 */
using System.Collections.Generic;

namespace SendToSupport
{
    public class historyItem
    {
        public string name;
        public string item;
        public historyItem(string Name, string Item)
        {
            item = Item;
            name = Name;
        }
    }

    public class historys
    {
        public List<historyItem> lines = new List<historyItem>();
        public string getItemFromName(string name)
        {
            foreach (historyItem item in lines)
            {
                // String == is ordinal and case-sensitive, and the early return means a later item
                // with the same name is never reached.
                if (item.name == name)
                    return item.item;
            }
            return "";
        }
    }
}
