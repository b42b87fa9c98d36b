/*
 * Edits the posting options: the type and category of the ads (lists served by the DMS), the
 * interval between posts in minutes and the posting flags, and saves them.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZentaNor.App_Code;

namespace ZentaNor
{
    public partial class Form_PostingOptions : Form
    {
        private PostingOptions postingOptions = new PostingOptions();
        private PostingTypes postingTypes = new PostingTypes();
        private PostingCategories postingCategories = new PostingCategories();

        public Form_PostingOptions()
        {
            InitializeComponent();
            // The saved options are restored before any control is set, because every control is
            // filled from them. Setting numericUpDownInterval.Value throws
            // ArgumentOutOfRangeException when the restored interval lies outside the control's
            // Minimum..Maximum range.
            postingOptions.InitFromRestore();
            numericUpDownInterval.Value = postingOptions.interval;
            checkBoxEditTemplate.Checked = postingOptions.editTemplate;
            checkBoxEmailReply.Checked = postingOptions.emailReply;
            checkBoxUploadImage.Checked = postingOptions.uploadImage;
            checkBoxShowMap.Checked = postingOptions.showMap;
        }

        /// <summary>
        /// The DMS answers the JSON of a list by its name; null when it can't be had.
        /// </summary>
        private static string GetListJson(string name)
        {
            PostingProfile profile = Program.MainForm.formAuthorization.mcProfile;
            // With no profile from the authorization form, no request is sent and both lists stay
            // empty.
            if (profile == null)
                return null;
            return new HttpProtocol().GetRequest(DomainPostingInfo.DmsUrl(name, profile));
        }

        private void Form_PostingOptions_Load(object sender, EventArgs e)
        {
            string typesJson = null, categoriesJson = null;
            // Both requests run one after the other on a pool thread, so the form opens without
            // waiting. The continuation is scheduled on the UI context captured here in Load, so
            // it may touch the controls. The two captured locals carry the answers from one task
            // to the other.
            Task.Factory.StartNew(() =>
            {
                typesJson = GetListJson("posttypes");
                categoriesJson = GetListJson("postcategories");
            }).ContinueWith(t =>
            {
                // If the form was closed before the answers arrived, its controls are disposed and
                // using them would throw ObjectDisposedException, so the continuation stops here.
                if (IsDisposed)
                    return;
                // A parse failure is only logged. The combo boxes are still filled with whatever
                // the collections hold, possibly nothing.
                try
                {
                    if (typesJson != null)
                        postingTypes.LoadTypesFromJson(typesJson);
                    if (categoriesJson != null)
                        postingCategories.LoadCategoriesFromJson(categoriesJson);
                }
                catch (Exception ex)
                {
                    LogController.AddError(ex);
                }
                comboBoxType.Items.AddRange(postingTypes.allPostingTypes.ToArray());
                // Selecting by the saved key shows the current option.
                comboBoxType.SelectedItem = postingTypes.allPostingTypes.GetItemByKey(postingOptions.type);
                comboBoxCategory.Items.AddRange(postingCategories.allPostingCategories.ToArray());
                comboBoxCategory.SelectedItem = postingCategories.allPostingCategories.GetItemByKey(postingOptions.category);
                // Only the type list is checked, so a failed category list alone shows no message.
                if (comboBoxType.Items.Count == 0)
                    labelStatus.Text = "The types and categories could not be loaded from the DMS.";
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// A type or category left unchosen (e.g. the lists could not be loaded) keeps its saved
        /// value.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The "as" cast yields null both when nothing is selected and when the item is of
            // another type.
            var type = comboBoxType.SelectedItem as KeyValueCollectionItem;
            if (type != null)
                postingOptions.type = type.key;
            var category = comboBoxCategory.SelectedItem as KeyValueCollectionItem;
            if (category != null)
            {
                // A category keeps both its key and its display text, while a type keeps only its
                // key.
                postingOptions.category = category.key;
                postingOptions.categoryName = category.value;
            }
            // The cast drops any fraction, for example 2.7 becomes 2.
            postingOptions.interval = (int)numericUpDownInterval.Value;
            postingOptions.editTemplate = checkBoxEditTemplate.Checked;
            postingOptions.emailReply = checkBoxEmailReply.Checked;
            postingOptions.uploadImage = checkBoxUploadImage.Checked;
            postingOptions.showMap = checkBoxShowMap.Checked;
            // When Save returns false, the form stays open with the edits, so the user can try
            // again.
            if (postingOptions.Save())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving. A modal form closed this way returns DialogResult.Cancel.
            Close();
        }
    }
}
