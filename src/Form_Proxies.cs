/*
 * Edits the saved proxy list: add, change and remove entries, tick the ones in use, and save the
 * list. A proxy already in the list is refused, and closing with unsaved changes asks to save.
 */
using System;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public partial class Form_Proxies : Form
    {
        /// <summary>
        /// The form holds one McProxies list loaded from XML in the constructor, and every edit
        /// changes that list by index before FillList rebuilds all rows, so row i matches
        /// proxies[i]. The tick boxes write straight into the list. Nothing reaches the file except
        /// through SaveInXML, called by the Save button or by the prompt on closing.
        /// </summary>
        private McProxies proxies;

        public Form_Proxies()
        {
            InitializeComponent();
            proxies = new McProxies().RestoreFromXML();
            // The copy taken here is what CheckUpdates compares with on closing.
            proxies.SetTmp();
            FillList();
        }

        private void FillList()
        {
            listViewProxies.Items.Clear();
            foreach (McProxy proxy in proxies)
            {
                var item = new ListViewItem(new string[] { proxy.ip_address, proxy.port.ToString(), proxy.login, proxy.status });
                item.Checked = proxy.isChecked;
                listViewProxies.Items.Add(item);
            }
        }

        /// <summary>
        /// The port comes from the NumericUpDown with maximum 65535, so it lies in 0..65535. The IP
        /// is trimmed, but login and password are taken as typed.
        /// </summary>
        private McProxy ProxyFromFields(bool isChecked, string status)
        {
            return new McProxy(isChecked, textBoxIP.Text.Trim(), (int)numericUpDownPort.Value, textBoxLogin.Text, textBoxPassword.Text, status);
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A new proxy starts ticked and with an empty status.
            McProxy proxy = ProxyFromFields(true, string.Empty);
            if (proxies.CheckOnExist(proxy))
            {
                ErrorBox.ShowWarning("This proxy is already in the list.");
                return;
            }
            proxies.Add(proxy);
            FillList();
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            if (listViewProxies.SelectedIndices.Count == 0)
                return;
            int index = listViewProxies.SelectedIndices[0];
            // The entry keeps its tick and status, so only address, port and credentials are
            // replaced.
            McProxy proxy = ProxyFromFields(proxies[index].isChecked, proxies[index].status);
            if (proxies.CheckOnExist(proxy))
            {
                ErrorBox.ShowWarning("This proxy is already in the list.");
                return;
            }
            proxies[index] = proxy;
            FillList();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listViewProxies.SelectedIndices.Count == 0)
                return;
            // FillList must follow, because later rows move up one place and their indices must
            // still match the list.
            proxies.RemoveAt(listViewProxies.SelectedIndices[0]);
            FillList();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The comparison copy is refreshed only when the write succeeds, so a failed save
            // still counts as unsaved on closing.
            if (proxies.SaveInXML())
                proxies.SetTmp();
        }

        private void listViewProxies_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // The row index is used as the list index, which holds because FillList adds rows in
            // list order.
            proxies[e.Item.Index].isChecked = e.Item.Checked;
        }

        private void listViewProxies_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewProxies.SelectedIndices.Count == 0)
                return;
            McProxy proxy = proxies[listViewProxies.SelectedIndices[0]];
            textBoxIP.Text = proxy.ip_address;
            // Assigning a port outside the control's 0..65535 range would throw.
            numericUpDownPort.Value = proxy.port;
            textBoxLogin.Text = proxy.login;
            textBoxPassword.Text = proxy.passwd;
        }

        private void Form_Proxies_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (proxies.CheckUpdates())
            {
                // Answering No closes without saving, and the close is never cancelled here.
                if (MessageBox.Show("Do you want save changes?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    proxies.SaveInXML();
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
