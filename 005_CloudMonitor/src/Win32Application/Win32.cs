/*
 * Wraps native user32 and kernel32 calls so the program can find a caller window by its window
 * class, bring it forward and post it a message, and also show or hide a window. informCaller
 * always runs findCaller first, which refreshes the two cached handles before one of them is
 * picked.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace Win32Application
{
    public class Win32
    {
        [DllImport("User32.dll")]
        public static extern Int32 FindWindow(String lpClassName, String lpWindowName);

        [DllImport("User32.dll")]
        public static extern Int32 SetForegroundWindow(int hWnd);

        [DllImport("user32.dll")]
        public static extern int PostMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// These are handles from FindWindow, stored as int. A value of 0 means the window class
        /// was not found.
        /// </summary>
        static private int hDM = 0;
        static private int hSM = 0;

        // notify the calling program that information concerning its carried out task is ready

        public static bool informCaller(int msg)
        {
            findCaller();
            int hWnd;
            // hSM wins over hDM when both are nonzero. findCaller's result is ignored here, so
            // only the refreshed handles decide the outcome.
            if (hSM != 0)
                hWnd = hSM;
            else if (hDM != 0)
                hWnd = hDM;
            else
                return false;
            SetForegroundWindow(hWnd);
            Thread.Sleep(500);
            // PostMessage queues the message without waiting for it. wParam and lParam are zero,
            // so the message id alone carries the information, and true is returned whatever
            // PostMessage reports.
            PostMessage(new IntPtr(hWnd), msg, IntPtr.Zero, IntPtr.Zero);
            return true;
        }
        public static bool hideWindow(IntPtr handle)
        {
            // ShowWindow returns whether the window was visible before the call, not whether the
            // call succeeded.
            return ShowWindow(handle, Const.sw_hide);
        }

        public static bool showWindow(IntPtr handle)
        {
            return ShowWindow(handle, Const.sw_show);
        }

        static public bool findCaller()
        {
            hDM = FindWindow("PSreporterClass", null);
            hSM = FindWindow("PSdesignerClass", null);
            // Equal handles can only mean both are 0, which is the case where neither window was
            // found.
            if (hDM == hSM)
            {
                MessageBox.Show("Please Start either PS Data Manager or PS Designer", "INFORMATION");
                return false;
            }
            else
            {
                if (hDM != 0)
                    CloudMonitor.mainform.thisInst.appendfeedback("PS Data Manager found\r\n");
                if (hSM != 0)
                    CloudMonitor.mainform.thisInst.appendfeedback("PS Designer found\r\n");
                return true;
            }
        }
    }
}
