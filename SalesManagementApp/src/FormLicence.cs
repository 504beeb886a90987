using System;
using System.IO;
using System.Windows.Forms;

namespace SalesManagement.App
{
    public partial class FormLicence : Form
    {
        /// <summary>
        /// The app key that a licence key is checked with.
        /// </summary>
        public string Key { get; set; } = "";

        public FormLicence()
        {
            InitializeComponent();
        }

        private void FormLicence_Load(object sender, EventArgs e)
        {
            this.textBoxRequestCode.Text = CommonApp.RequestCode;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string licenceKey = this.textBoxLicenceKey.Text.Trim();
            // Only a key issued for this machine is saved.
            if (!CommonApp.IsValidKey(Key, licenceKey))
            {
                MessageBox.Show("The licence key is not valid.", "Software Licence", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                File.WriteAllText(CommonApp.LicenceFilePath, licenceKey);
                MessageBox.Show("Licence key saved.", "Software Licence", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
