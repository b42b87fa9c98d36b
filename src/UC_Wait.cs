using System.Windows.Forms;

namespace ZentaNor
{
    /// <summary>
    /// A "please wait" panel that covers its parent while a long job runs.
    /// </summary>
    public partial class UC_Wait : UserControl
    {
        public UC_Wait()
        {
            InitializeComponent();
        }
    }
}
