/*
 * Reads a command file from the application's base directory into an in-memory list of named
 * entries, then answers lookups by name. Init loads the file once, parsing each line into a name
 * and an argument array, and term searches that list for a name. Init must run before term, since
 * term only sees entries that Init has already added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CloudMonitor
{
    static class Consult
    {
        struct termstruct
        {
            public string name;
            public string[] parms;
        }

        static public string startupPath = "";

        /// <summary>
        /// Holds every parsed line in file order, duplicates included. Nothing here clears the
        /// list, so each further call to Init appends the file again.
        /// </summary>
        static List<termstruct> termlist = new List<termstruct>();

        public static bool Init()
        {
            startupPath = AppDomain.CurrentDomain.BaseDirectory;

            string rline;
            string filePath = startupPath + "PSCloudMonitor Command.TXT";

            try
            {
                using (StreamReader srLookup = new StreamReader(filePath))
                {
                    while ((rline = srLookup.ReadLine()) != null)
                    {
                        // Lines read before an exception stay in the list even when Init returns
                        // false.
                        termlist.Add(parseLine(rline));
                    }
                    srLookup.Close();
                }
            }
            catch (IOException x)
            {
                mainform.thisInst.appendfeedback("File read error (" + filePath + ")");
                mainform.thisInst.appendfeedback(x.GetType().Name);
                // A missing file raises FileNotFoundException, which is an IOException and so ends
                // up here.
                MessageBox.Show(x.Message + '\n' + x.InnerException + '\n', "Consult Error");
                return false;
            }
            catch (ArgumentNullException x)
            {
                mainform.thisInst.appendfeedback("Error (" + filePath + ")");
                mainform.thisInst.appendfeedback(x.GetType().Name);
                return false;
            }
            return true;
        }

        static private termstruct parseLine(string line)
        {
            termstruct pline = new termstruct();
            string[] s;
            // Splits only at the first '(' so later parentheses stay in the arguments. A line
            // without '(', such as a blank one, is a name with a single empty argument.
            s = line.Split(new char[] { '(' }, 2);
            pline.name = s[0];
            string str = s.Length > 1 ? s[1] : "";
            // Commas split the arguments with no trimming. For example, the line `t(30,"abc")`
            // becomes name "t" with arguments "30" and `"abc")`.
            s = str.Split(new char[] {','});
            pline.parms = s;
            for (int i = s.Length-1; i >= 0 ; i--)
            {
                // A quoted argument keeps only the text between its first two quotes, so `"abc")`
                // becomes "abc". pline.parms is the same array, so the edit shows up there.
                if (s[i].StartsWith("\""))
                {
                    string[] q = s[i].Split(new char[] {'"'});
                    s[i] = q[1];
                }
            }
            return pline;
        }

        static public string[] term(string name)
        {
            foreach (termstruct t in termlist)
            {
                // This is an exact, case-sensitive match, and the first matching line wins.
                if (t.name.Equals(name))
                    return t.parms; 
            }
            // An unknown name gives a one-element array holding "", so callers can read index 0
            // without a null check.
            return new string[] { "" };
        }
    }
}
