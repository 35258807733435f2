/*
 * Modal picker for the send recipient: each user becomes a panel of company, name and machine
 * name, tagged with that user. A mouse-up in the list records the tagged user and closes the
 * window. Closing without a pick leaves selectedUser null, which the caller treats as cancelled.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace PsCloud
{
    /// <summary>
    /// Interaction logic for SelectUser.xaml
    /// </summary>
    public partial class SelectUser : Window
    {
        /// <summary>
        /// Read by the caller after ShowDialog returns; null when the window was closed without a
        /// pick.
        /// </summary>
        public user selectedUser = null;
        public SelectUser(List<user> users)
        {
            InitializeComponent();

            // Panels follow the order of the list passed in; the Tag is what UsersPanel_MouseUp
            // reads back.
            foreach (user u in users)
            {
                StackPanel entry = addButton(u.company, u.name, u.machineName);
                entry.Tag = u;
                UsersPanel.Children.Add(entry);
            }
        }

        /// <summary>
        /// Same layout as the main window's three-line panel: 18-point heading, two 14-point lines
        /// and a grey separator.
        /// </summary>
        public StackPanel addButton(string title, string text, string text2)
        {
            StackPanel stackPanel = new StackPanel();
            stackPanel.Orientation = System.Windows.Controls.Orientation.Vertical;

            addHeadingText(stackPanel, title);
            addText(stackPanel, text);
            addText(stackPanel, text2);

            Separator s = new Separator();
            s.Background = HelperFunctions.hexBrush("#FF888888");
            stackPanel.Children.Add(s);

            return stackPanel;
        }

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


        private void UsersPanel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Takes the user from the Tag of the event source and closes, which returns control to
            // the caller's ShowDialog.
            selectedUser = (user)(((StackPanel)e.Source).Tag);
            Close();
        }
    }
}
