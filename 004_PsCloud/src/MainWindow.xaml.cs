/*
 * Runs the main window: it shows the machine's name, id, contact details and licence, keeps a list
 * of known survey folders, lists files waiting to be received and sends the current survey's files
 * to a chosen user. Network work (fetching users, listing files, receiving, sending) runs on
 * BackgroundWorkers while a modal ProgressWindow waits. Each DoWork leaves its result in a field,
 * and the matching RunWorkerCompleted handler closes the progress window and acts on that field.
 * The surveyLocations list maps survey names to folders; it is stored in settings as JSON and used
 * when receiving and sending. Each operation sets the fields its worker reads before starting it,
 * and because the progress dialogs block, operations run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Management;
using System.Windows.Threading;



namespace PsCloud
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Known survey folders keyed by surveyName: SurveyLocationsUpdate replaces the folder of
        /// an existing name and appends new names, and SurveyLocationsSave writes the whole list to
        /// settings.
        /// </summary>
        List<SurveyLocation> surveyLocations = new List<SurveyLocation>();
        /// <summary>
        /// Shared by every operation: each assigns a fresh window here before starting its worker,
        /// the completed handler closes whatever window the field then holds, and the receive
        /// worker is also handed it to report progress.
        /// </summary>
        public static ProgressWindow progressWindow = null;

        /// <summary>
        /// Recipient for sends; set from the SelectUser dialog, or rebuilt from saved settings when
        /// the Send tab is selected.
        /// </summary>
        user selectedUser = null;
        /// <summary>
        /// Users fetched for the organisation. Null means not fetched yet, or the last fetch gave
        /// null, so the next Send To click fetches again; once filled, the same list is reused for
        /// the window's lifetime.
        /// </summary>
        List<user> getUsersToSendToList_listOfUsers = null;
        
        public MainWindow()
        {
            InitializeComponent();


            text_machine_name.Text = System.Environment.MachineName;

            FilesToSendChoice.Visibility = System.Windows.Visibility.Hidden;

            text_name.Text = PsCloud.Properties.Settings.Default.Name;
            text_email.Text = PsCloud.Properties.Settings.Default.Email;
            text_phone.Text = PsCloud.Properties.Settings.Default.Phone;
            // Send_Contact shows the saved name, email and phone on three lines.
            Send_Contact.Text = PsCloud.Properties.Settings.Default.Name + Environment.NewLine + PsCloud.Properties.Settings.Default.Email + Environment.NewLine + PsCloud.Properties.Settings.Default.Phone;

            text_machine_id.Text = UserInformation.MachineId;

            // Fills the licence fields, including the organisation that later user fetches, file
            // listings and receives pass to the aws calls.
            LoadLicense();
            // Every machine stores its public key, so others can send to it encrypted. A failure
            // here stays silent; ticking Encrypt tries again.
            RSA.GenKeys();

            Licence.Visibility = System.Windows.Visibility.Hidden;


            // The survey shown comes straight from settings, not from the locations list.
            SurveyToSend.Text = HelperFunctions.Database;
            // Loading merges the current survey name and folder into the list, each entry becomes
            // a display panel, and the merged list is saved back, so the current survey is stored
            // even on a first run.
            SurveyLocationsLoad();
            foreach (SurveyLocation s in surveyLocations)
            {
               SurveyList.Children.Add(addButton( s.surveyName, s.location));
            }
            SurveyLocationsSave();

            if (HelperFunctions.OpenOnReceiveTab)
            {
                Receive.IsSelected = true;
            }
        }

        /// <summary>
        /// Reads the licence through HelperFunctions.LoadLicense and copies its organisation,
        /// person, expiry date and machine into the Licence tab's text blocks.
        /// </summary>
        public void LoadLicense()
        {
            HelperFunctions.LoadLicense();
            Lic_Organisation.Text = HelperFunctions.Lic_Organisation;
            Lic_Person.Text = HelperFunctions.Lic_Person;
            Lic_ExpiryDate.Text = HelperFunctions.Lic_ExpiryDate;
            Lic_Machine.Text = HelperFunctions.Lic_Machine;

       }


        /// <summary>
        /// An empty setting keeps the existing empty list. The current survey is merged in before
        /// sorting by surveyName with the culture-sensitive string CompareTo. If a comparison
        /// throws, as it does when a surveyName is null, the exception is swallowed and the list
        /// may be left unsorted.
        /// </summary>
        private void SurveyLocationsLoad()
        {
            string savedLocations = PsCloud.Properties.Settings.Default.SurveyLocations;
            if (savedLocations != "")
            {
                surveyLocations = JsonHelper.JsonDeserialize<List<SurveyLocation>>(savedLocations);
            }
            SurveyLocationsUpdate(HelperFunctions.SurveyPath, HelperFunctions.Database);
            try
            {
                surveyLocations.Sort(delegate(SurveyLocation p1, SurveyLocation p2)
                {
                    return p1.surveyName.CompareTo(p2.surveyName);
                });
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Matches on exact, case-sensitive surveyName and stops at the first match, replacing its
        /// folder in place; with no match a new entry is appended. E.g. with ("A", C:\x) stored,
        /// Update(C:\y, "A") changes that entry to C:\y, while Update(C:\y, "B") adds a second
        /// entry. The argument order is path first, then name, as in the SurveyLocation
        /// constructor. Nothing is persisted here; callers follow up with SurveyLocationsSave.
        /// </summary>
        private void SurveyLocationsUpdate(string path, string surveyName)
        {
            bool found = false;
            foreach (SurveyLocation s in surveyLocations)
            {
                if (s.surveyName == surveyName)
                {
                    found = true;
                    s.location = path;
                    break;
                }
            }
            if (!found)
            {
                surveyLocations.Add(new SurveyLocation(path, surveyName));
            }
        }

        /// <summary>
        /// Overwrites the SurveyLocations setting with the whole list as JSON and saves at once;
        /// SurveyLocationsLoad reads the same string back.
        /// </summary>
        private void SurveyLocationsSave()
        {
            string savedLocations = JsonHelper.JsonSerializer<List<SurveyLocation>>(surveyLocations);
            PsCloud.Properties.Settings.Default.SurveyLocations = savedLocations;
            PsCloud.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Returns a vertical panel of an 18-point heading, one 14-point coloured text line and a
        /// grey separator below them; no click handling is attached. Used at startup for each known
        /// survey.
        /// </summary>
        public StackPanel addButton(string title, string text)
        {
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;

            addHeadingText(stackPanel,title);
            addText(stackPanel,text);

            Separator s = new Separator();
            s.Background = HelperFunctions.hexBrush("#FF888888");
            stackPanel.Children.Add(s);

            return stackPanel;
        }

        /// <summary>
        /// Here the separator goes above the heading, and only when asked; the receive list passes
        /// false for its first heading so the list does not open with a line.
        /// </summary>
        public StackPanel addHeading(string title, bool addSeperator)
        {
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;

            if (addSeperator)
            {
                Separator s = new Separator();
                s.Background = HelperFunctions.hexBrush("#FF888888");
                stackPanel.Children.Add(s);
            }

            addHeadingText(stackPanel, title);

            


            return stackPanel;
        }


        /// <summary>
        /// Puts one coloured text line in its own panel; the receive list uses it for sender rows.
        /// </summary>
        public StackPanel addText(string text)
        {
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = Orientation.Vertical;
            addText(stackPanel, text);

            return stackPanel;
          
        }

        /// <summary>
        /// Same layout as the two-argument overload, with a second text line under the first.
        /// </summary>
        public StackPanel addButton(string title, string text, string text2)
        {
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;

            addHeadingText(stackPanel,title);
            addText(stackPanel,text);
            addText(stackPanel, text2);

            Separator s = new Separator();
            s.Background = HelperFunctions.hexBrush("#FF888888");
            stackPanel.Children.Add(s);

            return stackPanel;
        }

        /// <summary>
        /// The box starts unticked and carries the file's Key_Name_Info in Tag, which the receive
        /// code reads back to know which file a ticked box stands for. The label is a wrapping text
        /// block, so a long message wraps instead of widening the list.
        /// </summary>
        public CheckBox addCheckbox(Key_Name_Info name, string text)
        {
            CheckBox c = new CheckBox();
            c.IsChecked = false;
            c.Tag = name;
            c.Margin = new Thickness(10, 2, 2, 0);
            c.Foreground = Brushes.White;
            c.Background = Brushes.Gray;

            
            TextBlock t = new TextBlock();
            t.Text = text;
            t.TextWrapping = TextWrapping.WrapWithOverflow;
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            t.FontSize = 14;
            t.Foreground = HelperFunctions.hexBrush("#FF6E9CBA");
            
            c.Content = t;

            return c;
        }

        /// <summary>
        /// Heading text: 18 point, top margin 2, default colour.
        /// </summary>
        public void addHeadingText(StackPanel panel, string title)
        {
            TextBlock t = new TextBlock();
            t.Text = title;
            t.TextWrapping = TextWrapping.WrapWithOverflow;
            t.Margin = new Thickness(10, 2, 2, 0);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            t.FontSize = 18;
            panel.Children.Add(t);
        }

      

        /// <summary>
        /// Body text: 14 point, bottom margin 2, in the same colour as the checkbox labels.
        /// </summary>
        public void addText(StackPanel panel, string text)
        {
            TextBlock t = new TextBlock();
            t.Text = text;
            t.TextWrapping = TextWrapping.WrapWithOverflow;
            t.Margin = new Thickness(10, 0, 2, 2);
            t.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            t.FontSize = 14;
            t.Foreground = HelperFunctions.hexBrush("#FF6E9CBA");
            panel.Children.Add(t);
        }





        /// <summary>
        /// The SelectSurvey dialog is modal and lists the known locations. A null selectedSurvey,
        /// as after cancelling, leaves the current survey untouched; otherwise name and folder go
        /// through the settings-backed properties and persist at once. The locations list itself is
        /// not changed here.
        /// </summary>
        private void SurveyToSend_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectSurvey s = new SelectSurvey(surveyLocations);
            s.Owner = this;
            s.ShowDialog();
            if (s.selectedSurvey != null)
            {
                HelperFunctions.Database = s.selectedSurvey;
                HelperFunctions.SurveyPath = s.selectedLocation;
                SurveyToSend.Text = HelperFunctions.Database;
            }

        }


        /// <summary>
        /// The info to send a user (USER/Phone) has either been clicked on or needs fetching
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SendTo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only a fetch that returns a list ends the network calls; later clicks open the
            // picker directly. The worker is started before ShowDialog because ShowDialog blocks
            // until the completed handler closes the progress window, and the picker then opens
            // from that handler.
            if (getUsersToSendToList_listOfUsers == null)
            {
                System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(getUsersToSendToList_DoWork);
                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(getUsersToSendToList_RunWorkerCompleted);
                progressWindow = new ProgressWindow("Send", "Getting list of users");
                
                backgroundWorker.RunWorkerAsync();
                progressWindow.ShowDialog();
            }
            else
            {
                selectUser();
            }
        }


        /// <summary>
        /// get list of users from Amazon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void getUsersToSendToList_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs off the UI thread and hands its result back only through the shared field. If
            // the call throws, the field is never assigned and stays null, so the completed
            // handler shows the error message.
            getUsersToSendToList_listOfUsers = aws.getContactInformation(HelperFunctions.Lic_Organisation);
        }








        /// <summary>
        /// Closing the progress window ends the ShowDialog in SendTo_MouseDown. A null list shows a
        /// non-modal error naming the licence organisation that was used; otherwise the user picker
        /// opens.
        /// </summary>
        private void getUsersToSendToList_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressWindow.Close();
            if (getUsersToSendToList_listOfUsers == null)
            {
                WindowMessage wm = new WindowMessage("Send To Error", "We were unable to get a list of users to send to." + Environment.NewLine + Environment.NewLine + "Your PS licence is currently:\"" + HelperFunctions.Lic_Organisation + "\" Please check this is correct and contact support if wrong." + Environment.NewLine + Environment.NewLine + "If the above is correct please try again later");
                wm.Show();
            }
            else
            {
                selectUser();
            }
        }

        /// <summary>
        /// Cancelling the picker leaves its selectedUser null and changes nothing. A chosen user is
        /// copied field by field into settings, so the Send tab can rebuild the recipient in a
        /// later session, and is then shown in the summary.
        /// </summary>
        private void selectUser()
        {
            SelectUser s = new SelectUser(getUsersToSendToList_listOfUsers);
            s.Owner = this;
            s.ShowDialog();
            if (s.selectedUser != null)
            {
                selectedUser = s.selectedUser;
                PsCloud.Properties.Settings.Default.SelectedUser_Name = selectedUser.name;
                PsCloud.Properties.Settings.Default.SelectedUser_Email = selectedUser.email;
                PsCloud.Properties.Settings.Default.SelectedUser_Company = selectedUser.company;
                PsCloud.Properties.Settings.Default.SelectedUser_MachineId = selectedUser.machineid;
                PsCloud.Properties.Settings.Default.SelectedUser_MachineName = selectedUser.machineName;
                PsCloud.Properties.Settings.Default.Save();
                updateSelectedUserInformation();
            }
        }

        /// <summary>
        /// Shows company, name and machine name on three lines; needs selectedUser set.
        /// </summary>
        private void updateSelectedUserInformation()
        {
            SendToSummary.Text = selectedUser.company + Environment.NewLine + selectedUser.name + Environment.NewLine + selectedUser.machineName;
        }

        /// <summary>
        /// Asks whether a licence object for this machine id exists in the licence bucket using the
        /// STARTS_WITH mode, then downloads the key made of the machine id plus ".lic" into the
        /// local licence file and reloads it. When none is found, or anything throws, the method
        /// ends with no message.
        /// </summary>
        private void DownloadLicence_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (aws.awsFileExists(Const.licencebucket, UserInformation.MachineId, aws.STARTS_WITH))
                {
                    aws.saveS3Object(HelperFunctions.LicenceFile(), Const.licencebucket, UserInformation.MachineId + ".lic");
                    HelperFunctions.LoadLicense();
                    WindowMessage wm = new WindowMessage("Licence Download", "Licence Downloaded");
                    wm.ShowDialog();
                }
                else
                {
                    
                }
            }
            catch (Exception)
            {
                
            }
        }

        private void RequestLicence_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }



        /// <summary>
        /// getText returns the previous value when the dialog is cancelled, so cancelling saves the
        /// same value again.
        /// </summary>
        private void EnterName_MouseDown(object sender, MouseButtonEventArgs e)
        {
            text_name.Text = getText("Enter Name",text_name.Text);
            PsCloud.Properties.Settings.Default.Name = text_name.Text;
            PsCloud.Properties.Settings.Default.Save();
        }

        private void EnterEmail_MouseDown(object sender, MouseButtonEventArgs e)
        {
            text_email.Text = getText("Enter Email", text_email.Text);
            PsCloud.Properties.Settings.Default.Email = text_email.Text;
            PsCloud.Properties.Settings.Default.Save();
        }

        private void EnterPhone_MouseDown(object sender, MouseButtonEventArgs e)
        {
            text_phone.Text = getText("Enter Phone", text_phone.Text);
            PsCloud.Properties.Settings.Default.Phone = text_phone.Text;
            PsCloud.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Window1 hands back its text through the static Window1.result; it is taken only when
        /// DialogResult is true, otherwise the value passed in is returned unchanged.
        /// </summary>
        private string getText(string name, string value)
        {
            Window1 w = new Window1(name, value);
            w.Owner = this;
            w.ShowDialog();
            if (w.DialogResult.Value)
                return Window1.result;
            else
                return value;
        }



        private void Window_Loaded(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// Selecting Receive fetches the file list only while the cached list is empty; the Refresh
        /// button forces a new fetch. Selecting Send rebuilds selectedUser from settings whenever a
        /// machine id was saved, replacing any recipient object picked in this session with a copy
        /// of the same values.
        /// </summary>
        private void MyTab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Receive.IsSelected)
            {
                populate_list_to_receive();
            }
            else if (Send.IsSelected)
            {
                if (PsCloud.Properties.Settings.Default.SelectedUser_MachineId != null && PsCloud.Properties.Settings.Default.SelectedUser_MachineId != "")
                {
                    selectedUser = new user();
                selectedUser.company = PsCloud.Properties.Settings.Default.SelectedUser_Company;
                selectedUser.email = PsCloud.Properties.Settings.Default.SelectedUser_Email;
                selectedUser.machineid = PsCloud.Properties.Settings.Default.SelectedUser_MachineId;
                selectedUser.machineName = PsCloud.Properties.Settings.Default.SelectedUser_MachineName;
                selectedUser.name = PsCloud.Properties.Settings.Default.SelectedUser_Name;
                updateSelectedUserInformation();
                }
            }
        }




        /// <summary>
        /// Cached receive list; empty means the next view fetches. The worker fills it off the UI
        /// thread, and the completed handler reads it afterwards on the UI thread.
        /// </summary>
        List<Key_Name_Info> filesToReceive = new List<Key_Name_Info>();
        private void button_refresh_list_Click(object sender, RoutedEventArgs e)
        {
            // An empty list makes populate_list_to_receive fetch again; the panel is rebuilt when
            // that fetch completes.
            filesToReceive = new List<Key_Name_Info>();
            populate_list_to_receive();
        }








        private void populate_list_to_receive()
        {
            // A non-empty cache leaves the panel as it is. A fetch that finds no files leaves the
            // cache empty, so each visit to the Receive tab fetches again.
            if (filesToReceive.Count == 0)
            {
                System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(listReceiveFiles_DoWork);
                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(listReceiveFiles_RunWorkerCompleted);
                progressWindow = new ProgressWindow("Receive", "Getting list of files");
                backgroundWorker.RunWorkerAsync();
                progressWindow.ShowDialog();
            }
          }



        /// <summary>
        /// Lists the organisation's objects and turns each into a Key_Name_Info, keeping only
        /// entries for which isFile() is true. A null response leaves the list empty.
        /// </summary>
        private void listReceiveFiles_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            Amazon.S3.Model.ListObjectsResponse l = aws.awsListFilesToReceive(HelperFunctions.Lic_Organisation);
            if (l == null)
                return;
            else
                foreach (Amazon.S3.Model.S3Object r in l.S3Objects)
                {
                   string bucketName = null;
                    

                    string k = "";
                    // Keys starting with "Data/data" lose their first 10 characters, the prefix
                    // plus the character after it ("Data/data/x" gives "x"), and belong to the
                    // company's data bucket. Other keys keep what follows "Data/Desktop/" (13
                    // characters), or become "" when that marker is missing, and belong to the
                    // live bucket.
                    if (r.Key.StartsWith("Data/data"))
                    {
                        k = r.Key.Substring(10);
                        bucketName = aws.companyDataInBucket(HelperFunctions.Lic_Organisation);
                    }
                    else
                    {
                        int indexOfData = r.Key.IndexOf("Data/Desktop/");
                        if (indexOfData >= 0)
                            k = r.Key.Substring(indexOfData + 13);
                        bucketName = Const.livebucket;
                    }

                    Key_Name_Info K = new Key_Name_Info(k);

                    if (K.isFile())
                    {
                        // The message is read from the shared temp file, deleted first so that an
                        // entry whose message is not fetched shows none, not the previous one's.
                        // If it cannot be fetched or read, the exception is swallowed and the
                        // entry is still listed.
                        try
                        {
                            string saveMessageFileTo = HelperFunctions.MessageFileTempSave();
                            if (System.IO.File.Exists(saveMessageFileTo))
                                System.IO.File.Delete(saveMessageFileTo);
                            string saveMessageFileTo_key = K.messageFileName();
                            // Only entries from the company data bucket have their message
                            // downloaded; for live-bucket entries the read below finds no file.
                            if (!bucketName.Equals(Const.livebucket))
                            {
                                aws.saveS3Object(saveMessageFileTo, bucketName, saveMessageFileTo_key);
                            }
                            K.message = System.IO.File.ReadAllText(saveMessageFileTo).Trim();
                        }
                        catch (Exception)
                        {

                        }
                        

                        // The object's LastModified is kept as display text and becomes the first
                        // line of the checkbox label.
                        K.lastModified = r.LastModified.ToString();
                        filesToReceive.Add(K);

                    }

                }
        }

        /// <summary>
        /// Rebuilds the panel from scratch, grouping in list order: a heading whenever database()
        /// differs from the previous entry and a sender line whenever from() differs, with the
        /// sender reset at each heading. E.g. entries (A from p), (A from p), (B from p) give
        /// heading A, sender p, two checkboxes, then a separator, heading B, sender p and one
        /// checkbox. Entries for one database that are not adjacent get a second heading.
        /// </summary>
        private void listReceiveFiles_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressWindow.Close();
            ReceiveList.Children.Clear();

            string currentDatabase = "";
            string currentSender = "";
            // False only for the first heading, so no separator is drawn above it.
            bool firstheader = false;
            foreach (Key_Name_Info s in filesToReceive)
            {
                if (currentDatabase != s.database())
                {
                    
                    ReceiveList.Children.Add(addHeading(s.database(), firstheader));
                    currentDatabase = s.database();
                    firstheader = true;
                    currentSender = "";
                }
                if (currentSender != s.from())
                {

                    ReceiveList.Children.Add(addText(s.from()));
                    currentSender = s.from();

                }
                CheckBox c = null;

                // The label is the date, with the message on a second line when it is not empty.
                if (s.message != "")
                {
                    c = addCheckbox(s, s.lastModified + Environment.NewLine + s.message);
                }
                else
                {
                    c = addCheckbox(s, s.lastModified);
                }

                c.Tag = s;
                ReceiveList.Children.Add(c);
            }
        }




        /// <summary>
        /// Survey name and folder for the receive in progress; set by receive_file_clicked and read
        /// by the worker.
        /// </summary>
        SurveyLocation FolderLocationForCurrentSurveyToReceive = null;
     
        /// <summary>
        /// Downloads the selected file for the survey into its folder, using the temp zip path and
        /// passing the progress window for updates. The result replaces
        /// showDownloadcompleteMessage, which the completed handler reads to choose its message.
        /// </summary>
        private void receiveWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            showDownloadcompleteMessage =  aws.receiveFileFromUser(FolderLocationForCurrentSurveyToReceive.location, HelperFunctions.ReceivedFileTempSave(), HelperFunctions.Lic_Organisation, keyForCurrentSurveyToReceive.get_key(), keyForCurrentSurveyToReceive.from(), FolderLocationForCurrentSurveyToReceive.surveyName, progressWindow);
        }

        /// <summary>
        /// Runs after each file. The file's checkbox is removed from its panel whether or not the
        /// receive succeeded, then a modal success or failure message is shown; the next file
        /// starts only after it is dismissed.
        /// </summary>
        private void receiveWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            WindowMessage wm = null;

            progressWindow.Close();
            ((StackPanel)(checkboxForCurrentSurveyToReceive.Parent)).Children.Remove(checkboxForCurrentSurveyToReceive);
            if (showDownloadcompleteMessage)
                wm = new WindowMessage("Files received", "The selected files have been received. Remember to click merge in PS Data Manager to merge any downloaded data back in to the database");
            else
                wm = new WindowMessage("Files NOT received", "One or more of the selected files were not received. Click the 'Refresh' button to see any remaining files");
            wm.ShowDialog();
        }


        /// <summary>
        /// Receives every ticked box one at a time: receive_file_clicked returns only after its
        /// modal progress window has been closed. Nothing happens when no box is ticked.
        /// </summary>
        private void button_receive_Click(object sender, RoutedEventArgs e)
        {
            // Ticked boxes are gathered first because the completed handler removes each received
            // checkbox from ReceiveList.Children, which would break a loop over that collection.
            // Only elements whose runtime type name ends in "CheckBox" are considered, so headings
            // and sender panels are skipped.
            List<CheckBox> checkedCheckBoxs = new List<CheckBox>();
            foreach (UIElement u in ReceiveList.Children)
            {
                string s = u.GetType().ToString();
                if (s.EndsWith("CheckBox") && ((CheckBox)u).IsChecked.Value)
                {
                    checkedCheckBoxs.Add((CheckBox)u);
                }
            }
            for (int n = 0; n < checkedCheckBoxs.Count; n++)
            {
                // The flag is set true only for the last box, but the worker overwrites it with
                // its own result before the completed handler reads it.
                if (n == checkedCheckBoxs.Count - 1)
                {
                    showDownloadcompleteMessage = true;
                }
                else
                {
                    showDownloadcompleteMessage = false;

                }
                receive_file_clicked(checkedCheckBoxs[n]);
            }
            
        }

        /// <summary>
        /// State of the single receive in progress, shared by receive_file_clicked, its worker and
        /// its completed handler; this works only because receives run one after another.
        /// </summary>
        Key_Name_Info keyForCurrentSurveyToReceive = null;
        CheckBox checkboxForCurrentSurveyToReceive = null;
        bool showDownloadcompleteMessage = false;
        /// <summary>
        /// Starts one receive for the checkbox's file. A stored survey counts as known only when
        /// its name equals the key's database() and its location plus ".Q" exists as a file; e.g.
        /// location C:\S\Survey1 is checked as C:\S\Survey1.Q. A folder picked below is used
        /// without that check, so if that file is absent the same prompt returns on the next
        /// receive.
        /// </summary>
        private void receive_file_clicked(CheckBox sender)
        {
            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(receiveWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(receiveWorker_RunWorkerCompleted);

            keyForCurrentSurveyToReceive = (Key_Name_Info)sender.Tag;

            checkboxForCurrentSurveyToReceive = sender;

            WindowMessage wm = null;

            bool knowSurvey = false;

            FolderLocationForCurrentSurveyToReceive = null;
            foreach (SurveyLocation s in surveyLocations)
            {
                if (!System.IO.File.Exists(s.location + ".Q"))
                    continue;
                if (s.surveyName == keyForCurrentSurveyToReceive.database())
                {
                    knowSurvey = true;
                    FolderLocationForCurrentSurveyToReceive = s;
                    break;
                }
            }
            // An unknown survey prompts for a folder, which replaces the folder stored under that
            // name (or is appended) and is saved. If the dialog is cancelled, nothing is received
            // and the checkbox stays.
            if (!knowSurvey)
            {
                wm = new WindowMessage("Survey Location", "We do not know the location of the survey \"" + keyForCurrentSurveyToReceive.database() + "\" Please select the location on the following form");
                wm.ShowDialog();
                System.Windows.Forms.FolderBrowserDialog FBD = new System.Windows.Forms.FolderBrowserDialog();
                System.Windows.Forms.DialogResult result = FBD.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    FolderLocationForCurrentSurveyToReceive = new SurveyLocation(FBD.SelectedPath, keyForCurrentSurveyToReceive.database());
                    SurveyLocationsUpdate(FBD.SelectedPath, keyForCurrentSurveyToReceive.database());
                    SurveyLocationsSave(); 
                    
                    knowSurvey = true;
                }
            }

            // The worker starts before the modal progress window, which stays up until the
            // completed handler closes it.
            if (knowSurvey)
            {
                progressWindow = new ProgressWindow("Receive", "Downloading data for \n" + keyForCurrentSurveyToReceive.database() + "\n" + keyForCurrentSurveyToReceive.from());
                backgroundWorker.RunWorkerAsync();
                progressWindow.ShowDialog();
            }
        }

        
        /// <summary>
        /// Send options copied from the controls on the UI thread by button1_Click, because the
        /// worker cannot read WPF controls itself.
        /// </summary>
        bool includeDataInSend = false;
        bool includeQfileInSend = false;
        bool includeLookupsInSend = false;
        string sendFilesLocation = "";
        string sendFilesMessage = "";
        bool encrypt = false;
        /// <summary>
        /// Needs at least one of data, Q file or lookups ticked. Every stored location whose name
        /// equals the current survey starts its own send, one at a time; if none matches, nothing
        /// is sent and no message appears.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            includeDataInSend = checkboxSendData.IsChecked.Value;
            includeQfileInSend = checkboxSendQFile.IsChecked.Value;
            includeLookupsInSend = checkboxSendLookups.IsChecked.Value;

            if (includeDataInSend || includeQfileInSend || includeLookupsInSend)
            {
                progressWindow = new ProgressWindow("Sending", "Preparing to send files to user");

                foreach (SurveyLocation s in surveyLocations)
                {
                    // Runs for every location, matching or not, on a window that has not been
                    // shown yet.
                    progressWindow.UpdateProgress("Sending '" + s.surveyName +"' files to user");
                    if (s.surveyName == HelperFunctions.Database)
                    {
                        sendFilesLocation = s.location;
                        // Sending the Q file needs Survey.CONFIG in the survey folder; without it
                        // the user is warned and this location is skipped.
                        if (includeQfileInSend && !System.IO.File.Exists(sendFilesLocation + "\\Survey.CONFIG"))
                        {
                            WindowMessage wm = new WindowMessage("Missing Design Files", "Please open PS Survey Manager and save the current survey, to create extra files required for PS Mobile");
                            wm.ShowDialog();
                        }
                        else
                        {
                            System.ComponentModel.BackgroundWorker backgroundWorker = new System.ComponentModel.BackgroundWorker();
                            backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(sendFiles_DoWork);
                            backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(sendFiles_RunWorkerCompleted);
                            // The message and encryption choice are read here, on the UI thread,
                            // for the worker.
                            sendFilesMessage = SendMessageText.Text;
                            encrypt = checkboxEncrypt.IsChecked.Value;
                            backgroundWorker.RunWorkerAsync();
                            progressWindow.ShowDialog();
                            // The completed handler closed that window, and a closed window
                            // cannot be shown again, so the next location gets a new one.
                            progressWindow = new ProgressWindow("Sending", "Preparing to send files to user");
                        }
                    }
                }
                // The last progress window made was never shown. It is only closed here.
                progressWindow.Close();
            }
            else
            {
                WindowMessage wm = new WindowMessage("Nothing to send", "Please select at least one of the send options above");
                wm.ShowDialog();
            }
        }

        /// <summary>
        /// Result of the last send, written by the worker. If the worker throws, the previous value
        /// remains, which is why the completed handler also checks e.Error.
        /// </summary>
        bool sendFilesOK = false;
        /// <summary>
        /// Sends the current survey's files from sendFilesLocation to selectedUser with the options
        /// captured by button1_Click.
        /// </summary>
        private void sendFiles_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
           sendFilesOK = aws.sendFileToUser(selectedUser, HelperFunctions.Database, sendFilesLocation, sendFilesMessage,
               includeDataInSend, includeLookupsInSend, includeQfileInSend, encrypt);
        }

        /// <summary>
        /// After a successful send that included data, every file in DATA\OUT is deleted. After a
        /// failure, or an error thrown in the worker, they are left in place.
        /// </summary>
        private void sendFiles_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            progressWindow.Close();
            if (e.Error != null || !sendFilesOK)
            {
                WindowMessage wm = new WindowMessage("File send failure", "Files have been retained on the desktop");
                wm.ShowDialog();
            }
            else
            {
                if (includeDataInSend)
                {
                    // Only the files directly inside DATA\OUT are deleted; subfolders are left.
                    // This runs only when data was part of the send.
                    foreach (string f in System.IO.Directory.GetFiles(sendFilesLocation + "\\DATA\\OUT"))
                    {
                        System.IO.File.Delete(f);
                    }
                }
                WindowMessage wm = new WindowMessage("Files sent", "Files have been sent to the selected user");
                wm.ShowDialog();
            }
        }

        /// <summary>
        /// Shows a notice only; nothing is received.
        /// </summary>
        private void button_auto_receive_Click(object sender, RoutedEventArgs e)
        {
            WindowMessage wm = new WindowMessage("Auto Receive", "Coming Soon");
            wm.ShowDialog();
        }

        /// <summary>
        /// Tries key generation again; on failure the box is unticked, which raises Unchecked,
        /// whose handler does nothing.
        /// </summary>
        private void checkboxEncrypt_Checked(object sender, RoutedEventArgs e)
        {
            //check for keys - create if not
            if (RSA.GenKeys())
            {
 
            }
            else
            {
                WindowMessage wm = new WindowMessage("Encryption", "Cannot enable at the present time, please try again later");
                wm.ShowDialog();
                checkboxEncrypt.IsChecked = false;
            }
            
        }

        private void checkboxEncrypt_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void checkboxSendData_Checked(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Lookups start ticked as soon as the checkbox is initialised, before the window appears.
        /// </summary>
        private void checkboxSendLookups_Initialized(object sender, EventArgs e)
        {
            checkboxSendLookups.IsChecked = true;
        }

        private void checkboxSendQFile_Checked(object sender, RoutedEventArgs e)
        {

        }
    }


}
