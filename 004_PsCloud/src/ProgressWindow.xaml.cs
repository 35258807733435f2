using System;
using System.Windows;

namespace PsCloud
{
    /// <summary>
    /// Interaction logic for ProgressWindow.xaml
    /// </summary>
    public partial class ProgressWindow : Window
    {
        public ProgressWindow(string title, string message)
        {
            InitializeComponent();
            Title = title;
            textMessage.Text = message;
        }

        /// <summary>
        /// May be called from a worker thread; the text is set on the window's own thread.
        /// </summary>
        public void UpdateProgress(string progress)
        {
            Dispatcher.Invoke(new Action(delegate { textProgress.Text = progress; }));
        }
    }
}
