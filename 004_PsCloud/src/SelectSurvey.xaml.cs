using System.Collections.Generic;
using System.Windows;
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

        public SelectSurvey(List<SurveyLocation> surveys)
        {
            InitializeComponent();
            SurveysList.ItemsSource = surveys;
        }

        private void SurveysList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SurveyLocation s = SurveysList.SelectedItem as SurveyLocation;
            if (s != null)
            {
                selectedSurvey = s.surveyName;
                Close();
            }
        }
    }
}
