/*
 * When the application exits, debug files are removed through FileUtils.CleanDebugFiles before the
 * base exit handling runs.
 */
using System.Windows;

namespace PsCloud
{
    public partial class App : Application
    {
        protected override void OnExit(ExitEventArgs e)
        {
            CleanDebugFiles();
            base.OnExit(e);
        }

        private void CleanDebugFiles()
        {
            FileUtils.CleanDebugFiles();
        }
    }

}
