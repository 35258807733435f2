using System;
using System.Windows.Forms;
using Win32Application;

namespace CloudMonitor
{
    /// <summary>
    /// The main window: a feedback box that the command file reader and the tool finder write to.
    /// </summary>
    public class mainform : Form
    {
        public static mainform thisInst = null;
        private TextBox feedback = new TextBox();

        public mainform()
        {
            thisInst = this;
            Text = "PS Cloud Monitor";
            feedback.Multiline = true;
            feedback.ReadOnly = true;
            feedback.ScrollBars = ScrollBars.Vertical;
            feedback.Dock = DockStyle.Fill;
            Controls.Add(feedback);
            Load += new EventHandler(mainform_Load);
        }

        private void mainform_Load(object sender, EventArgs e)
        {
            Consult.Init();
            Win32.findCaller();
        }

        public void appendfeedback(string text)
        {
            feedback.AppendText(text + Environment.NewLine);
        }
    }
}
