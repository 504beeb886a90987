using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace SalesManagement.App
{
    public partial class FormProduct : Form
    {
        List<ProductCategoryBC> _categories = new List<ProductCategoryBC>();

        public FormProduct()
        {
            InitializeComponent();
        }

        private void FormProduct_Load(object sender, EventArgs e)
        {
            try
            {
                // The category is picked from the list or typed as a new name.
                _categories = new ProductCategoryDC(ConfigurationManager.AppSettings["DatabaseString"]).GetAll("");
                comboBoxCategory.DataSource = _categories;
                comboBoxCategory.DisplayMember = "ProductCategoryName";
                comboBoxCategory.ValueMember = "ProductCategoryId";
                comboBoxCategory.SelectedIndex = -1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (!decimal.TryParse(this.textBoxUnitRetailPrice.Text, out decimal unitRetailPrice))
            {
                MessageBox.Show("Unit retail price must be a number.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxUnitRetailPrice.Select();
                return;
            }
            if (!decimal.TryParse(this.textBoxVatPercentage.Text, out decimal vatPercentage))
            {
                MessageBox.Show("VAT % must be a number.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.textBoxVatPercentage.Select();
                return;
            }

            try
            {
                string connectionString = ConfigurationManager.AppSettings["DatabaseString"];
                string categoryName = this.comboBoxCategory.Text.Trim();
                // A name that matches no category is added as a new one.
                var category = _categories.FirstOrDefault(c => string.Equals(c.ProductCategoryName, categoryName, StringComparison.OrdinalIgnoreCase));
                int productCategoryId = category != null
                    ? category.ProductCategoryId
                    : new ProductCategoryDC(connectionString).Add(new ProductCategoryBC { ProductCategoryName = categoryName, CreatedBy = Environment.UserName });

                new ProductDC(connectionString).Add(new ProductBC
                {
                    ProductCategoryId = productCategoryId,
                    ProductName = this.textBoxProductName.Text,
                    UnitRetailPrice = unitRetailPrice,
                    VatPercentage = vatPercentage,
                    VatInclusive = this.checkBoxVatInclusive.Checked ? 1 : 0,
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
