/*
 * Holds error text shared across the program in static fields. Callers clear it with reset, fill
 * in caption and messages, then call show to display the major and minor messages and wdir, with
 * the caption as the title.
 */
namespace PS_WebFileTransfer
{
    using System.Windows.Forms;

    static class errHandler
    {
        public static string caption;
        public static string majormsg;
        public static string minormsg;
        public static string wdir;
        public static bool reset()
        {
            wdir = "";
            minormsg = "";
            majormsg = "";
            caption = "";
            return true;
        }
        public static bool show()
        {
            MessageBox.Show(majormsg + "\n\n" + minormsg + "\n\n" + wdir, caption);
            return true;
        }
    }
}
