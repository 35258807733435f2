/*
 * Gives the rest of the program the paths of its working files, all inside a Pocket-Survey folder
 * under the user's local application data. It also turns hex colour strings into brushes for the
 * window code and exposes three user settings as static properties. Each property setter writes
 * its setting and saves the settings store at once, so a change persists without any further save
 * call.
 */
using System;
using System.Windows.Media;

namespace PsCloud
{
    public static partial class HelperFunctions
    {

        public static string appPocketSurveyFolder()
        {
            string localAppFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            // Parts are joined with a literal backslash; the three file paths below add their own
            // file names to this folder.
            return localAppFolder + "\\Pocket-Survey";
        }

        public static string MessageFileTempSave()
        {
            return appPocketSurveyFolder() + "\\Message.Temp";
        }

        public static string LicenceFile()
        {
            return appPocketSurveyFolder() + "\\PstM.lic";
        }

        public static string ReceivedFileTempSave()
        {
            return appPocketSurveyFolder() + "\\Received.Zip";
        }
        
        public static SolidColorBrush hexBrush(string hex)
        {
            SolidColorBrush brush = new SolidColorBrush();
            // Expects a colour string such as "#FF888888" in #AARRGGBB form, where the first pair
            // is alpha; the converter's object result is cast to Color.
            brush.Color = (Color)System.Windows.Media.ColorConverter.ConvertFromString(hex);
            return brush;
        }

        /// <summary>
        /// Name of the survey chosen for sending; SurveyPath holds that survey's folder, and the
        /// main window sets the two together.
        /// </summary>
        public static string Database
        {
            get
            {
                return PsCloud.Properties.Settings.Default.Database;
            }
            set
            {
                PsCloud.Properties.Settings.Default.Database = value;
                PsCloud.Properties.Settings.Default.Save();
            }
        }

        public static string SurveyPath
        {
            get
            {
                return PsCloud.Properties.Settings.Default.SurveyLocation;
            }
            set
            {
                PsCloud.Properties.Settings.Default.SurveyLocation = value;
                PsCloud.Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Read at startup; when true the main window opens on its Receive tab.
        /// </summary>
        public static bool OpenOnReceiveTab
        {
            get
            {
                return PsCloud.Properties.Settings.Default.OpenOnReceiveTab;
            }
            set
            {
                PsCloud.Properties.Settings.Default.OpenOnReceiveTab = value;
                PsCloud.Properties.Settings.Default.Save();
            }
        }
    }

}
