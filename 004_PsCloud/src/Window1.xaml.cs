using System.Windows;

namespace PsCloud
{
    /// <summary>
    /// Interaction logic for Window1.xaml: one text entry.
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// The text entered, once OK is clicked.
        /// </summary>
        public static string result = "";

        public Window1(string name, string value)
        {
            InitializeComponent();
            Title = name;
            textName.Text = name;
            textValue.Text = value;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            result = textValue.Text;
            DialogResult = true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
