using System.Windows.Forms;

namespace ZentaNor
{
    /// <summary>
    /// A double-buffered grid, so the virtual-mode inventory redraws without flicker.
    /// </summary>
    public class DataGridViewObnelio : DataGridView
    {
        public DataGridViewObnelio()
        {
            DoubleBuffered = true;
        }
    }
}
