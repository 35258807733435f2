using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PsCloud
{
    /// <summary>
    /// Interaction logic for SelectSurvey.xaml
    /// </summary>
    public partial class SelectSurvey : Window
    {
        /// <summary>
        /// The chosen survey's name; null when the window closes without a choice.
        /// </summary>
        public string selectedSurvey = null;
        /// <summary>
        /// The chosen survey's folder.
        /// </summary>
        public string selectedLocation = null;

        /// <summary>
        /// One item per survey, showing its name; each item carries its survey in Tag so a
        /// double-click can return that survey.
        /// </summary>
        public SelectSurvey(List<SurveyLocation> surveys)
        {
            InitializeComponent();
            foreach (SurveyLocation s in surveys)
            {
                ListBoxItem item = new ListBoxItem();
                item.Content = s.surveyName;
                item.Tag = s;
                SurveysList.Items.Add(item);
            }
        }

        private void SurveysList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ListBoxItem item = SurveysList.SelectedItem as ListBoxItem;
            if (item != null)
            {
                SurveyLocation s = (SurveyLocation)item.Tag;
                selectedSurvey = s.surveyName;
                selectedLocation = s.location;
                Close();
            }
        }
    }
}
