using System;
using System.Windows.Forms;

namespace ZentaNor
{
    /// <summary>
    /// Asks for the Windows (PC) password that the rescheduled task runs under, then lets Program
    /// reschedule; Program shows this form again when that fails.
    /// </summary>
    public partial class Form_RescheduleAskPassword : Form
    {
        public Form_RescheduleAskPassword()
        {
            InitializeComponent();
            loginBox.Text = Environment.UserName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Program.PCPassword = passBox.Text;
            Hide();
            Program.CreateReschedule();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
