using System;
using SendToSupport;

namespace SendToSupportExample
{
    /// <summary>
    /// Usage: SendToSupportExample.exe name=item [name=item ...] name
    /// Fills a history list from the pairs and prints the item of the last name given.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            historys h = new historys();
            for (int i = 0; i < args.Length - 1; i++)
            {
                string[] pair = args[i].Split(new char[] { '=' }, 2);
                h.lines.Add(new historyItem(pair[0], pair.Length > 1 ? pair[1] : ""));
            }
            Console.WriteLine(h.getItemFromName(args.Length > 0 ? args[args.Length - 1] : ""));
        }
    }
}
