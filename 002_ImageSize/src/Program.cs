/*
 * Collects the height and width of every .jpg in two folders as img("name","height","width").
 * facts, first folder first, and writes them as one string to Photos.Data in an output folder.
 */
using System;
using System.IO;
using System.Drawing;

namespace ImageSize
{
    class Program
    {
        static void Main(string[] args)
        {
            string w_path = Directory.GetCurrentDirectory();
            string n_path = Directory.GetCurrentDirectory();
            string o_path = Directory.GetCurrentDirectory();

            // With any argument count other than three, all three paths stay the current
            // directory.
            if (args.Length == 3)
            {
                w_path = args[0];
                n_path = args[1];
                o_path = args[2];
            }

            var w_Files = Directory.EnumerateFiles(w_path, "*.jpg");
            var n_Files = Directory.EnumerateFiles(n_path, "*.jpg");

            string output = "";

            foreach (string f_name in w_Files)
            {
                using (Image img = Image.FromFile(f_name))
                {
                    // Height comes before width, and names are lowercased.
                    output += " img(\"" + Path.GetFileName(f_name).ToLower() + "\",\"" + img.Height + "\",\"" + img.Width + "\").";
                }
            }

            foreach (string f_name in n_Files)
            {
                using (Image img = Image.FromFile(f_name))
                {
                    output += " img(\"" + Path.GetFileName(f_name).ToLower() + "\",\"" + img.Height + "\",\"" + img.Width + "\").";
                }
            }

            // Replaces any existing Photos.Data in the output folder.
            File.WriteAllText(o_path + "\\Photos.Data", output);
        }
    }
}
