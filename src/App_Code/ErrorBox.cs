/*
 * Shows modal message boxes that differ only in caption and icon; each has a single OK button and
 * returns nothing, and each call blocks the calling thread until the user closes the box.
 */
using System.Windows.Forms;

namespace ZentaNor.App_Code
{
    static class ErrorBox
    {
        public static void ShowException(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInformation(string message)
        {
            MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowQuestion(string message)
        {
            MessageBox.Show(message, "Question", MessageBoxButtons.OK, MessageBoxIcon.Question);
        }

        public static void ShowWarning(string message)
        {
            MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
