/*
 * Shows a message in a window with the given title; the OK button only closes it, so nothing is
 * handed back to the caller.
 */
using System.Windows;

namespace PsCloud
{
    /// <summary>
    /// Interaction logic for WindowMessage.xaml
    /// </summary>
    public partial class WindowMessage : Window
    {
        public WindowMessage(string title, string message)
        {
            InitializeComponent();
            Title = title;
            textMessage.Text = message;
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
