using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace SalesManagement.App
{
    public partial class FormCustomer : Form
    {
        public FormCustomer()
        {
            InitializeComponent();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // CustomerDC checks the required name and reports it in its own message.
                CustomerDC customerRepo = new CustomerDC(ConfigurationManager.AppSettings["DatabaseString"]);
                customerRepo.Add(new CustomerBC
                {
                    CustomerName = this.textBoxCustomerName.Text,
                    Address1 = this.textBoxAddress1.Text,
                    Address2 = this.textBoxAddress2.Text,
                    Address3 = this.textBoxAddress3.Text,
                    Address4 = this.textBoxAddress4.Text,
                    PostCode = this.textBoxPostCode.Text,
                    Tel = this.textBoxTel.Text,
                    Email = this.textBoxEmail.Text,
                    Website = this.textBoxWebsite.Text,
                    CreatedBy = Environment.UserName
                });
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
