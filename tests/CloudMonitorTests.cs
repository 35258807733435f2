/*
 * Tests drive the monitor's main form and its Consult and Win32 helpers against a folder of window
 * files. Each test gets a fresh temporary folder, named through USER32_WINDOWS, and a two-command
 * file beside the test binaries; Dispose removes both. A file named after a window class, holding
 * a handle, makes that tool look open. Messages sent to a handle are read back from
 * "<handle>.messages" in that folder. Modal boxes raised during a call are closed by a timer, and
 * their captions are collected.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CloudMonitor;
using Win32Application;
using Xunit;

namespace FrontEnd.Tests
{
    /// <summary>
    /// The desktop tools' windows are files for the user32 stand-in, in the folder named by
    /// USER32_WINDOWS.
    /// </summary>
    public class CloudMonitorTests : IDisposable
    {
        readonly TestFolder windows = new TestFolder();
        /// <summary>
        /// The monitor reads exactly this path, so the missing-file test can match it in the error
        /// text.
        /// </summary>
        readonly string commandFile = AppDomain.CurrentDomain.BaseDirectory + "PSCloudMonitor Command.TXT";

        public CloudMonitorTests()
        {
            Environment.SetEnvironmentVariable("USER32_WINDOWS", windows.Path);
            // The second command is what the first test expects from term("open"); the first gives
            // the quoted, plain and trailing arguments checked in the term test.
            File.WriteAllText(commandFile, "upload(\"a b\",plain,2)\nopen(\"x y\")\n");
        }

        /// <summary>
        /// Runs the action, closing each message box it opens, and gives the boxes' captions.
        /// </summary>
        static string closingMessageBoxes(Action action)
        {
            string texts = "";
            using (Timer timer = new Timer())
            {
                // A WinForms timer ticks only while this thread pumps messages, which a modal
                // box's own loop does during action(), so each open box is seen within about 300
                // ms.
                timer.Interval = 300;
                timer.Tick += delegate
                {
                    // The forms are copied with ToList because Close changes
                    // Application.OpenForms, and changing it while enumerating it would throw.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        texts += f.Text + "\n";
                        f.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        static string start()
        {
            using (mainform form = new mainform())
            {
                string boxes = closingMessageBoxes(form.Show);
                // The first control's text comes first, then each collected caption on its own
                // line, so StartsWith checks the form and Contains checks the boxes.
                return form.Controls[0].Text + boxes;
            }
        }

        [Fact]
        public void Start_reads_the_commands_and_names_the_running_tool()
        {
            windows.File("PSdesignerClass", "4242");
            string feedback = start();
            Assert.StartsWith("PS Designer found", feedback);
            // With only the designer's window file present, the data manager must not be reported.
            Assert.DoesNotContain("PS Data Manager", feedback);
            Assert.Equal(new string[] { "x y" }, Consult.term("open"));
        }

        [Fact]
        public void Start_reports_a_missing_command_file()
        {
            File.Delete(commandFile);
            windows.File("PSreporterClass", "77");
            string feedback = start();
            Assert.Contains("File read error (" + commandFile + ")", feedback);
            Assert.Contains("FileNotFoundException", feedback);
            // The read failure shows up both in the control text, with path and exception name,
            // and as a box captioned "Consult Error".
            Assert.Contains("Consult Error\n", feedback);
            Assert.Contains("PS Data Manager found", feedback);
        }

        [Fact]
        public void term_gives_quoted_and_plain_arguments_and_an_empty_one_for_an_unknown_name()
        {
            // The appended line has no parentheses; Init must still succeed.
            File.AppendAllText(commandFile, "\nnote\n");
            Assert.True(Consult.Init());
            // The closing ')' stays on the last unquoted argument, giving "2)".
            Assert.Equal(new string[] { "a b", "plain", "2)" }, Consult.term("upload"));
            Assert.Equal(new string[] { "" }, Consult.term("unknown"));
        }

        [Fact]
        public void informCaller_posts_to_PS_Designer_before_PS_Data_Manager()
        {
            using (new mainform())
            {
                windows.File("PSreporterClass", "77");
                Assert.True(Win32.informCaller(Const.wm_cloudsent));
                // Each post is recorded as a SetForegroundWindow line, then the message number:
                // 1288 for wm_cloudsent here and 1287 for wm_cloudreceived below.
                Assert.Equal("SetForegroundWindow 77\n1288\n", File.ReadAllText(Path.Combine(windows.Path, "77.messages")));

                windows.File("PSdesignerClass", "4242");
                Assert.True(Win32.informCaller(Const.wm_cloudreceived));
                // Both window files exist at this point, and the designer's handle gets the
                // message, so it is preferred.
                Assert.Equal("SetForegroundWindow 4242\n1287\n", File.ReadAllText(Path.Combine(windows.Path, "4242.messages")));

                File.Delete(Path.Combine(windows.Path, "PSreporterClass"));
                File.Delete(Path.Combine(windows.Path, "PSdesignerClass"));
                bool informed = true;
                // With no tool window left, an INFORMATION box opens and the call gives false.
                Assert.Equal("INFORMATION\n", closingMessageBoxes(() => informed = Win32.informCaller(Const.wm_cloudupdated)));
                Assert.False(informed);
            }
        }

        [Fact]
        public void hideWindow_and_showWindow_send_their_show_commands()
        {
            Assert.True(Win32.hideWindow(new IntPtr(77)));
            Assert.True(Win32.showWindow(new IntPtr(77)));
            // The Win32 show commands 0 (hide) and 1 (show normal) are recorded in call order.
            Assert.Equal("ShowWindow 0\nShowWindow 1\n", File.ReadAllText(Path.Combine(windows.Path, "77.messages")));
        }

        public void Dispose()
        {
            // File.Delete does not throw when a test has already removed the file.
            File.Delete(commandFile);
            windows.Dispose();
        }
    }
}
