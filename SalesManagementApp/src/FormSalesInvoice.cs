/*
 * Runs one sales invoice screen: header fields, a grid of category, product, price and quantity
 * lines with derived VAT and totals, and toolbar actions for save, delete, lock, print, PDF and
 * email. The load handler fills the company, customer and category lists, attaches the grid's
 * change handlers, and, when SalesInvoiceHeaderId is above zero, loads the stored header and its
 * lines. Grid edits reach gridCalculations through CellValueChanged and CellLeave, and each call
 * ends in calculateTotals, which rebuilds the three total boxes from the grid. Saving writes the
 * header, then deletes and re-adds every detail line. The button states set by
 * disableControlsAfterSave, disableControlsAfterLock and enableControls also decide which function
 * keys work.
 */
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using SalesManagement.Util;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace SalesManagement.App
{
    public partial class FormSalesInvoice : Form
    {
        /// <summary>
        /// Handed to FormLicence when the licence prompt is accepted, and used as the key for
        /// KeyGenerator.DecryptString when the stored SMTP password is read for email, so both
        /// paths depend on this one value.
        /// </summary>
        internal const string AppKey = "YOUR_APP_KEY";
        /// <summary>
        /// Header data class shared by load, save, delete and email. It is built as the form is
        /// constructed, from the DatabaseString app setting.
        /// </summary>
        SalesInvoiceHeaderDC repo = new SalesInvoiceHeaderDC(ConfigurationManager.AppSettings["DatabaseString"]);
        /// <summary>
        /// Full customer list kept apart from the combo. The filter in comboBoxCustomer_TextChanged
        /// always narrows from this list, so typing never loses entries. Each binding gets a copy,
        /// so the combo never holds this list itself.
        /// </summary>
        List<CustomerItem> _allCustomers = new List<CustomerItem>();
        /// <summary>
        /// Zero means a new invoice. Any value above zero at load opens that invoice for edit. Save
        /// sets it to the inserted id, so the later print, PDF, lock, delete and email actions act
        /// on the saved record.
        /// </summary>
        public int SalesInvoiceHeaderId { get; set; }

        public FormSalesInvoice()
        {
            InitializeComponent();
            // Form-level key events arrive before the focused control sees them, which
            // FormSalesInvoice_KeyDown needs for F2 to F8 and Esc.
            this.KeyPreview = true; // Allow form-level key handling
        }

        private void FormSalesInvoice_Load(object sender, EventArgs e)
        {
            try
            {
                // DataGridView settings
                dataGridView1.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
                // The grid starts editable. disableControlsAfterSave and disableControlsAfterLock
                // set it read-only again.
                dataGridView1.ReadOnly = false;
                dataGridView1.AllowUserToDeleteRows = true;

                // Populate Company combo
                CompanyDC companyRepo = new CompanyDC(ConfigurationManager.AppSettings["DatabaseString"]);
                // GetAll is called with an empty string, and only the id and name are kept for
                // binding.
                var companies = companyRepo.GetAll("").Select(c => new { c.CompanyId, c.CompanyName }).ToList();
                // The blank entry with id 0 is added only when there is a choice. With one company
                // the list holds just that company, so it is preselected and passes the save
                // check. With three companies the list has four entries, and the blank first one
                // makes the user choose. The anonymous types match because the names, types and
                // order of their properties are the same.
                if (companies.Count > 1) companies.Insert(0, new { CompanyId = 0, CompanyName = "" });
                comboBoxCompany.DataSource = companies;
                comboBoxCompany.DisplayMember = "CompanyName";
                comboBoxCompany.ValueMember = "CompanyId";

                // Populate Customer combo
                populateCustomerCombo();

                // Populate Category column in DataGridView
                populateCategoryColumn();

                // Attached before any stored lines are added, so filling those lines below also
                // runs these handlers.
                dataGridView1.CurrentCellDirtyStateChanged += DataGridView1_CurrentCellDirtyStateChanged;
                dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
                dataGridView1.EditingControlShowing += DataGridView1_EditingControlShowing;
                dataGridView1.CellFormatting += DataGridView1_CellFormatting;

                if (this.SalesInvoiceHeaderId > 0) // edit
                {
                    // The customer cannot change on an existing invoice.
                    // comboBoxCustomer_TextChanged also tests Enabled before it drops the list
                    // down.
                    comboBoxCustomer.Enabled = false;

                    //fetch data for existing invoice
                    var invoiceHeader = repo.GetById(this.SalesInvoiceHeaderId);

                    // When no record matches the id, every action button that needs a saved
                    // invoice stays off.
                    if (invoiceHeader != null)
                    {
                        //lock or not
                        if (invoiceHeader.Locked == "Y")
                        {
                            disableControlsAfterLock();
                        }
                        else
                        {
                            enableControls();
                        }

                        //textboxes
                        this.textBoxInvoiceNo.Text = invoiceHeader.InvoiceNo.ToString();
                        this.textBoxInvoiceRef.Text = invoiceHeader.InvoiceRef;
                        //combo boxes
                        this.comboBoxCompany.SelectedValue = invoiceHeader.CompanyId;
                        this.comboBoxCustomer.SelectedValue = invoiceHeader.CustomerId;
                        this.textBoxAddressLine1.Text = invoiceHeader.CustomerAddress1;
                        this.textBoxAddressLine2.Text = invoiceHeader.CustomerAddress2;
                        this.textBoxAddressLine3.Text = invoiceHeader.CustomerAddress3;
                        this.textBoxAddressLine4.Text = invoiceHeader.CustomerAddress4;
                        this.textBoxPostCode.Text = invoiceHeader.CustomerPostCode;

                        // Save writes this value with Date.ToString(), and Convert.ToDateTime
                        // reads it back under the current culture, so both sides rely on the same
                        // culture settings.
                        this.dateTimePickerInvoiceDate.Value = Convert.ToDateTime(invoiceHeader.InvoiceDate);

                        // A null sub-amount shows as 0.00. All three totals are replaced again by
                        // calculateTotals once the lines are loaded.
                        this.textBoxSubTotal.Text = invoiceHeader.InvoiceSubAmount.GetValueOrDefault().ToString("F2");
                        this.textBoxVatTotal.Text = invoiceHeader.VatAmount.ToString("F2");
                        this.textBoxInvoiceTotal.Text = invoiceHeader.InvoiceAmount.ToString("F2");
                        this.textBoxCustomerRef.Text = invoiceHeader.CustomerRef;
                        this.textBoxNote.Text = invoiceHeader.Note;

                        // Load invoice details
                        SalesInvoiceDetailDC detailRepo = new SalesInvoiceDetailDC(ConfigurationManager.AppSettings["DatabaseString"]);
                        var details = detailRepo.GetAllForHeader(this.SalesInvoiceHeaderId);
                        foreach (var item in details)
                        {
                            // Setting the cells of this row raises the CellValueChanged handler.
                            // That handler can fill in the price, set the quantity to 1 and
                            // recompute from the current product record. The stored quantity and
                            // price are written after those calls, and the stored VAT and line
                            // total are written last, so the saved figures are what remain in the
                            // row.
                            int rowIndex = dataGridView1.Rows.Add();
                            DataGridViewRow row = dataGridView1.Rows[rowIndex];

                            // Set Category combo
                            row.Cells["ComboCategory"].Value = item.ProductCategoryId;

                            // Set Product combo (products for selected category)
                            var products = new ProductDC(ConfigurationManager.AppSettings["DatabaseString"])
                                .GetAllByProductCategoryId(item.ProductCategoryId)
                                .Select(p => new { p.ProductId, p.ProductName })
                                .ToList();

                            var comboProductCell = row.Cells["ComboProduct"] as DataGridViewComboBoxCell;
                            if (comboProductCell != null)
                            {
                                // ValueMember is set before Value, so the stored product id
                                // matches an item in the list.
                                comboProductCell.DataSource = products;
                                comboProductCell.DisplayMember = "ProductName";
                                comboProductCell.ValueMember = "ProductId";
                                comboProductCell.Value = item.ProductId;
                            }

                            // Set other cell values
                            row.Cells["TextBoxQty"].Value = item.Qty;
                            row.Cells["TextBoxUnitPrice"].Value = item.RetailUnitPrice.ToString("F2");
                            row.Cells["TextBoxVatLineTotal"].Value = item.VatAmountLineTotal.ToString("F2");
                            row.Cells["TextboxTotalAmount"].Value = item.RetailPriceLineTotal.ToString("F2");
                        }
                        // Recomputes the header totals from the stored line figures, replacing the
                        // header values shown above.
                        calculateTotals();
                    }
                    else
                    {
                        this.toolStripButtonPrint.Enabled = false;
                        this.toolStripButtonEmail.Enabled = false;
                        this.toolStripButtonDelete.Enabled = false;
                        this.toolStripButtonLock.Enabled = false;
                        this.toolStripButtonPdf.Enabled = false;
                    }
                }
                else
                {
                    // A new invoice puts focus on the company combo only when it offers a choice,
                    // which needs at least two companies plus the blank entry. Otherwise focus
                    // goes to the customer combo.
                    if (comboBoxCompany.Items.Count > 1)
                        comboBoxCompany.Select();
                    else
                        comboBoxCustomer.Select();
                }
            }
            catch (Exception ex)
            {
                // Any load failure is reported, and the form stays open with whatever was filled
                // before the failure.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A combo cell's pick is committed at once, so CellValueChanged fills the product list
            // or the price without waiting for the cell to be left. Text cells commit on leaving.
            if (dataGridView1.IsCurrentCellDirty && dataGridView1.CurrentCell is DataGridViewComboBoxCell)
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The grid reuses its editing control across cells. Removing the handler before adding it
        /// keeps exactly one subscription, so repeated edits do not run
        /// ComboCell_SelectionChangeCommitted several times for one pick.
        /// </summary>
        private void DataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is ComboBox combo)
            {
                combo.SelectionChangeCommitted -= ComboCell_SelectionChangeCommitted;
                combo.SelectionChangeCommitted += ComboCell_SelectionChangeCommitted;
            }
        }

        /// <summary>
        /// Mono's grid combo neither marks the cell dirty on a pick nor stores the picked item's
        /// value (it stores its text), so the edit is ended here and the picked value written.
        /// </summary>
        private void ComboCell_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The picked value and the cell position are read before EndEdit, while the editing
            // control still holds them.
            object value = ((ComboBox)sender).SelectedValue;
            int rowIndex = dataGridView1.CurrentCell.RowIndex;
            int columnIndex = dataGridView1.CurrentCell.ColumnIndex;
            // The change handler is detached while EndEdit stores the item's text, because its int
            // casts would fail on text. It is attached again before the id is written, so that
            // assignment runs the normal category or product handling.
            dataGridView1.CellValueChanged -= DataGridView1_CellValueChanged;
            dataGridView1.EndEdit();
            dataGridView1.CellValueChanged += DataGridView1_CellValueChanged;
            dataGridView1.Rows[rowIndex].Cells[columnIndex].Value = value;
        }

        /// <summary>
        /// Mono shows a combo cell's value, the id, instead of the name of its item, so the name
        /// is looked up in the cell's list here.
        /// </summary>
        private void DataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header rows, empty values, non-combo cells and cells with no list pass through
            // unformatted.
            if (e.RowIndex < 0 || e.Value == null || !(dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewComboBoxCell cell) || !(cell.DataSource is System.Collections.IEnumerable items))
                return;

            foreach (var item in items)
            {
                // The item's ValueMember property is read by reflection and compared with Equals,
                // so two boxed ints with the same number match. When no item matches, the raw
                // value is shown.
                if (Equals(item.GetType().GetProperty(cell.ValueMember)?.GetValue(item), e.Value))
                {
                    e.Value = item.GetType().GetProperty(cell.DisplayMember)?.GetValue(item);
                    e.FormattingApplied = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends each committed cell change to its column's handling. A category pick reloads the
        /// product list, a product pick sets the price and quantity, and a price or quantity change
        /// recomputes the line. Rows with no product skip the price and quantity handling.
        /// </summary>
        private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            int selectedProductId = 0;
            var column = dataGridView1.Columns[e.ColumnIndex];
            if (column.Name == "ComboCategory")
            {
                var categoryCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (categoryCell != null && categoryCell.Value != null)
                {
                    // The cast needs the cell to hold an int. ComboCell_SelectionChangeCommitted
                    // and the load code both write ids, not text.
                    int selectedCategoryId = (int)categoryCell.Value;
                    var products = new ProductDC(ConfigurationManager.AppSettings["DatabaseString"]).GetAllByProductCategoryId(selectedCategoryId)
                        .Select(p => new { p.ProductId, p.ProductName }).ToList();
                    var comboProductCell = dataGridView1.Rows[e.RowIndex].Cells["ComboProduct"] as DataGridViewComboBoxCell;
                    if (comboProductCell != null)
                    {
                        comboProductCell.DataSource = products;
                        comboProductCell.DisplayMember = "ProductName";
                        comboProductCell.ValueMember = "ProductId";
                        // Clearing the product raises this handler again for the product column,
                        // where the null value is skipped.
                        comboProductCell.Value = null;
                        comboProductCell.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;

                        // Select the product if it is the only one
                        if (products != null && products.Count == 1)
                        {
                            comboProductCell.Value = products[0].ProductId;
                        }
                    }
                }
            }
            else if (column.Name == "ComboProduct")
            {
                var productIdCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewComboBoxCell;
                if (productIdCell != null && productIdCell.Value != null)
                {
                    selectedProductId = (int)productIdCell.Value;
                    var product = new ProductDC(ConfigurationManager.AppSettings["DatabaseString"]).GetById(selectedProductId);
                    if (product != null)
                    {
                        // Both assignments raise this handler again. Setting the price first, on a
                        // new row with an empty quantity, computes a line of 0 because
                        // Convert.ToDecimal turns null into 0. Setting the quantity recomputes
                        // with 1, and the explicit call below gives the final figures.
                        dataGridView1.Rows[e.RowIndex].Cells["TextBoxUnitPrice"].Value = product.UnitRetailPrice;
                        dataGridView1.Rows[e.RowIndex].Cells["TextBoxQty"].Value = 1;
                        gridCalculations(e.RowIndex, selectedProductId);
                    }
                }
            }
            else if (column.Name == "TextBoxUnitPrice")
            {
                var productIdCell = dataGridView1.Rows[e.RowIndex].Cells["ComboProduct"] as DataGridViewComboBoxCell;
                if (productIdCell != null && productIdCell.Value != null)
                {
                    selectedProductId = (int)productIdCell.Value;
                    gridCalculations(e.RowIndex, selectedProductId);
                }
            }
            else if (column.Name == "TextBoxQty")
            {
                var productIdCell = dataGridView1.Rows[e.RowIndex].Cells["ComboProduct"] as DataGridViewComboBoxCell;
                if (productIdCell != null && productIdCell.Value != null)
                {
                    selectedProductId = (int)productIdCell.Value;
                    gridCalculations(e.RowIndex, selectedProductId);
                }
            }
        }

        /// <summary>
        /// Reads the quantity and price from the row, gets the VAT rate and the inclusive flag from
        /// the product record, writes the line's VAT and total, then refreshes the header totals.
        /// An empty cell counts as 0. Text that is not a number ends in the catch and is shown as
        /// an error.
        /// </summary>
        private void gridCalculations(int rowIndex, int selectedProductId)
        {
            try
            {
                var product = new ProductDC(ConfigurationManager.AppSettings["DatabaseString"]).GetById(selectedProductId);
                decimal qty = Convert.ToDecimal(dataGridView1.Rows[rowIndex].Cells["TextBoxQty"].Value);
                decimal unitPrice = Convert.ToDecimal(dataGridView1.Rows[rowIndex].Cells["TextBoxUnitPrice"].Value);

                // For example, if CalculateVAT returns 4.00 for a quantity of 2 at 10.00, an
                // exclusive product's total is 2 × 10.00 + 4.00 = 24.00. For an inclusive product
                // the total is 20.00, with the VAT counted inside it.
                decimal vatAmount = Common.CalculateVAT(qty, unitPrice, product.VatPercentage, product.VatInclusive == 1);
                decimal total = 0;
                // The VAT and the total are stored as decimals here, while the load code stores F2
                // strings. calculateTotals converts both forms.
                dataGridView1.Rows[rowIndex].Cells["TextBoxVatLineTotal"].Value = vatAmount;

                if (product.VatInclusive == 1)
                {
                    total = Convert.ToDecimal(dataGridView1.Rows[rowIndex].Cells["TextBoxQty"].Value) * Convert.ToDecimal(dataGridView1.Rows[rowIndex].Cells["TextBoxUnitPrice"].Value);
                }
                else
                {
                    total = Convert.ToDecimal(dataGridView1.Rows[rowIndex].Cells["TextBoxQty"].Value) * Convert.ToDecimal(dataGridView1.Rows[rowIndex].Cells["TextBoxUnitPrice"].Value) + vatAmount;
                }
                dataGridView1.Rows[rowIndex].Cells["TextboxTotalAmount"].Value = total;

                calculateTotals();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sums the line totals and the line VAT over every row except the empty new row, skipping
        /// null cells. The subtotal is then derived as total minus VAT, which works whether a line
        /// is VAT-inclusive or not. For example, lines of 24.00 (VAT 4.00) and 12.00 (VAT 2.00)
        /// give a total of 36.00, VAT of 6.00 and a subtotal of 30.00.
        /// </summary>
        private void calculateTotals()
        {
            decimal subTotalAmount = 0;
            decimal vatAmount = 0;
            decimal totalAmount = 0;

            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (!row.IsNewRow)
                {
                    // Check if TextboxTotalAmount is not null
                    if (row.Cells["TextboxTotalAmount"].Value != null)
                    {
                        totalAmount += Convert.ToDecimal(row.Cells["TextboxTotalAmount"].Value);
                    }

                    // Check if TextBoxVatLineTotal is not null
                    if (row.Cells["TextBoxVatLineTotal"].Value != null)
                    {
                        vatAmount += Convert.ToDecimal(row.Cells["TextBoxVatLineTotal"].Value);
                    }
                }
            }
            subTotalAmount = totalAmount - vatAmount;
            textBoxSubTotal.Text = subTotalAmount.ToString("F2");
            textBoxVatTotal.Text = vatAmount.ToString("F2");
            textBoxInvoiceTotal.Text = totalAmount.ToString("F2");
        }

        /// <summary>
        /// A second route to recomputing the line when the user leaves a price or quantity cell.
        /// The product must hold an int id, so rows with no product, or with a value of another
        /// type, are skipped rather than cast.
        /// </summary>
        private void dataGridView1_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            var column = dataGridView1.Columns[e.ColumnIndex];
            if (column.Name == "TextBoxUnitPrice")
            {
                var cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewTextBoxCell;
                if (cell != null && cell.Value != null && dataGridView1.Rows[e.RowIndex].Cells["ComboProduct"].Value is int selectedProductId)
                {
                    gridCalculations(e.RowIndex, selectedProductId);
                }
            }
            else if (column.Name == "TextBoxQty")
            {
                var cell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewTextBoxCell;
                if (cell != null && cell.Value != null && dataGridView1.Rows[e.RowIndex].Cells["ComboProduct"].Value is int selectedProductId)
                {
                    gridCalculations(e.RowIndex, selectedProductId);
                }
            }
        }

        /// <summary>
        /// Deleting lines changes the sums, so the header totals are rebuilt from the rows that are
        /// left.
        /// </summary>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            calculateTotals();
        }

        private void comboBoxCustomer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A real customer id loads that customer's address. Id 0, the blank entry, and no
            // value at all clear the address. Typing a filter sets SelectedIndex to -1, which
            // lands here with no value, so the address stays blank until a customer is picked.
            if (comboBoxCustomer.SelectedValue is int selValue && selValue != 0)
            {
                try
                {
                    var customer = new CustomerDC(ConfigurationManager.AppSettings["DatabaseString"]).GetById(selValue);
                    if (customer != null)
                    {
                        this.textBoxAddressLine1.Text = customer.Address1;
                        this.textBoxAddressLine2.Text = customer.Address2;
                        this.textBoxAddressLine3.Text = customer.Address3;
                        this.textBoxAddressLine4.Text = customer.Address4;
                        this.textBoxPostCode.Text = customer.PostCode;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                this.textBoxAddressLine1.Text = "";
                this.textBoxAddressLine2.Text = "";
                this.textBoxAddressLine3.Text = "";
                this.textBoxAddressLine4.Text = "";
                this.textBoxPostCode.Text = "";
            }
        }

        /// <summary>
        /// Checks the licence, validates the inputs, then either updates the existing header or
        /// inserts a new one with the next number. It then writes every product line and switches
        /// the form to its saved state. Any failure along the way is shown in a message box.
        /// </summary>
        private void toolStripButtonSaveInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                // The check comes before the new or edit split, so it also blocks edits. Without a
                // licence, a store holding 2 invoices blocks saving, while a store holding 1
                // allows it. Once blocked, Save stays disabled for the rest of this form's life.
                if (!CommonApp.CheckLicence() && repo.TotalInvoices() >= 2)
                {
                    var dr = MessageBox.Show("Your SMS software needs licence key to add more invoices. Do you want to request licence key from vendor?", "Software Licence", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        FormLicence licence = new FormLicence
                        {
                            Key = AppKey
                        };
                        licence.ShowDialog();
                    }
                    this.toolStripButtonSaveInvoice.Enabled = false;
                    return;
                }
                int invoiceNo = 0;

                // Validate combo selections
                if (comboBoxCompany.SelectedValue == null || (int)comboBoxCompany.SelectedValue == 0)
                {
                    MessageBox.Show("Please select a company.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    comboBoxCompany.Select();
                    return;
                }

                // The same rule as the company check: a customer with a non-zero id is required.
                if (comboBoxCustomer.SelectedValue == null || (int)comboBoxCustomer.SelectedValue == 0)
                {
                    MessageBox.Show("Please select a customer.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    comboBoxCustomer.Select();
                    return;
                }

                // The count includes the empty new row, so 1 means no lines have been entered.
                // Rows with no product pass this check but are skipped when the details are
                // written.
                if (dataGridView1.Rows.Count <= 1)
                {
                    MessageBox.Show("Please add at least one invoice line item.", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Select();
                    return;
                }

                // The totals are parsed back from the F2 text boxes, and blank text counts as 0.
                // Locked is always written as N. The invoice number and ref are replaced below for
                // a new invoice.
                var header = new SalesInvoiceHeaderBC
                {
                    InvoiceNo = Convert.ToInt32(this.textBoxInvoiceNo.Text),
                    InvoiceRef = this.textBoxInvoiceRef.Text,
                    CompanyId = (int)this.comboBoxCompany.SelectedValue,
                    CustomerId = (int)this.comboBoxCustomer.SelectedValue,
                    CustomerName = this.comboBoxCustomer.Text,
                    CustomerAddress1 = this.textBoxAddressLine1.Text,
                    CustomerAddress2 = this.textBoxAddressLine2.Text,
                    CustomerAddress3 = this.textBoxAddressLine3.Text,
                    CustomerAddress4 = this.textBoxAddressLine4.Text,
                    CustomerPostCode = this.textBoxPostCode.Text,
                    InvoiceDate = this.dateTimePickerInvoiceDate.Value.Date.ToString(),
                    InvoiceSubAmount = string.IsNullOrWhiteSpace(this.textBoxSubTotal.Text) ? 0m : Convert.ToDecimal(this.textBoxSubTotal.Text),
                    VatAmount = string.IsNullOrWhiteSpace(this.textBoxVatTotal.Text) ? 0m : Convert.ToDecimal(this.textBoxVatTotal.Text),
                    InvoiceAmount = string.IsNullOrWhiteSpace(this.textBoxInvoiceTotal.Text) ? 0m : Convert.ToDecimal(this.textBoxInvoiceTotal.Text),
                    CreatedBy = Environment.UserName,
                    Locked = "N",
                    CustomerRef = this.textBoxCustomerRef.Text,
                    Note = this.textBoxNote.Text
                };
                // Insert or update the sales invoice header
                if (this.SalesInvoiceHeaderId > 0)
                {
                    // An edit keeps the number already shown.
                    invoiceNo = Convert.ToInt32(this.textBoxInvoiceNo.Text); // Edit existing invoice
                    header.SalesInvoiceHeaderId = this.SalesInvoiceHeaderId;
                    // Update overwrites every column, so the stored creation stamp is passed back.
                    var storedHeader = repo.GetById(this.SalesInvoiceHeaderId);
                    header.CreatedOn = storedHeader.CreatedOn;
                    header.CreatedBy = storedHeader.CreatedBy;
                    repo.Update(header);

                    // delete N invoice details, to be re-inserted later
                    SalesInvoiceDetailDC detailcrud = new SalesInvoiceDetailDC(ConfigurationManager.AppSettings["DatabaseString"]);
                    // Every stored line is removed and the grid is written out again below, so
                    // lines deleted in the grid do not survive the save.
                    detailcrud.DeleteByHeaderId(SalesInvoiceHeaderId);
                }
                else
                {
                    //Get Latest Invoice No
                    invoiceNo = repo.LatestInvoiceNo();

                    CompanyBC company = new CompanyDC(ConfigurationManager.AppSettings["DatabaseString"]).GetById((int)this.comboBoxCompany.SelectedValue);
                    if (company != null)
                    {
                        if (company.SalesInvoiceNo > invoiceNo)
                            invoiceNo = company.SalesInvoiceNo;
                    }
                    invoiceNo = invoiceNo + 1;


                    header.InvoiceNo = invoiceNo;
                    // A blank ref takes the invoice number, so invoice 101 saved with no ref gets
                    // the ref 101.
                    if (this.textBoxInvoiceRef.Text == "")
                    {
                        header.InvoiceRef = invoiceNo.ToString();
                    }
                    else
                    {
                        header.InvoiceRef = this.textBoxInvoiceRef.Text;
                    }

                    // The new id returned here links the detail lines below and is the id the
                    // later toolbar actions use.
                    var insertedHeaderId = repo.Add(header);

                    this.textBoxInvoiceNo.Text = invoiceNo.ToString();
                    this.textBoxInvoiceRef.Text = header.InvoiceRef;
                    SalesInvoiceHeaderId = insertedHeaderId;
                }

                // Insert invoice details
                SalesInvoiceDetailDC detailcrud2 = new SalesInvoiceDetailDC(ConfigurationManager.AppSettings["DatabaseString"]);
                // Each line's product and category names are read from their records, not from the
                // grid text. VatUnitPrice is computed for a quantity of 1. The line totals are
                // taken as shown in the grid, and null cells are stored as 0.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (!row.IsNewRow && row.Cells["ComboProduct"].Value != null)
                    {
                        var product = new ProductDC(ConfigurationManager.AppSettings["DatabaseString"]).GetById((int)row.Cells["ComboProduct"].Value);
                        var category = new ProductCategoryDC(ConfigurationManager.AppSettings["DatabaseString"]).GetById(product.ProductCategoryId);
                        var detail = new SalesInvoiceDetailBC
                        {
                            SalesInvoiceHeaderId = SalesInvoiceHeaderId,
                            ProductCategoryId = category.ProductCategoryId,
                            ProductCategoryName = category.ProductCategoryName,
                            ProductId = (int)row.Cells["ComboProduct"].Value,
                            ProductName = product.ProductName,
                            Qty = row.Cells["TextBoxQty"].Value == null ? 0m : Convert.ToDecimal(row.Cells["TextBoxQty"].Value),
                            RetailUnitPrice = row.Cells["TextBoxUnitPrice"].Value == null ? 0m : Convert.ToDecimal(row.Cells["TextBoxUnitPrice"].Value),
                            VatPercentage = product.VatPercentage,
                            VatInclusive = product.VatInclusive,
                            VatUnitPrice = Common.CalculateVAT(1, row.Cells["TextBoxUnitPrice"].Value == null ? 0m : Convert.ToDecimal(row.Cells["TextBoxUnitPrice"].Value), product.VatPercentage, product.VatInclusive == 1),
                            RetailPriceLineTotal = row.Cells["TextboxTotalAmount"].Value == null ? 0m : Convert.ToDecimal(row.Cells["TextboxTotalAmount"].Value),
                            VatAmountLineTotal = row.Cells["TextBoxVatLineTotal"].Value == null ? 0m : Convert.ToDecimal(row.Cells["TextBoxVatLineTotal"].Value),
                            CreatedBy = Environment.UserName
                        };
                        detailcrud2.Add(detail);
                    }
                }
                MessageBox.Show($"Invoice #{invoiceNo} created successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Locks editing and turns on delete, lock, print, PDF and email for the saved
                // invoice.
                disableControlsAfterSave();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripButtonExit_Click(object sender, EventArgs e)
        {
            // Answering No leaves the form open.
            var result = MessageBox.Show("Do you want to close the form?", "Close Form", MessageBoxButtons.YesNo);
            if (result == DialogResult.No)
                return;
            this.Close();
        }
        /// <summary>
        /// Each shortcut acts only while its toolbar button is enabled, so a key cannot run an
        /// action whose button is greyed out. The keys are all different, so only one branch can
        /// match.
        /// </summary>
        private void FormSalesInvoice_KeyDown(object sender, KeyEventArgs e)
        {
            // F2 for Save
            if (e.KeyCode == Keys.F2 && toolStripButtonSaveInvoice.Enabled)
            {
                toolStripButtonSaveInvoice_Click(sender, e);
                return;
            }
            // F3 for Delete
            if (e.KeyCode == Keys.F3 && toolStripButtonDelete.Enabled)
            {
                toolStripButtonDelete_Click(sender, e);
                return;
            }
            // F5 for Print
            if (e.KeyCode == Keys.F5 && toolStripButtonPrint.Enabled)
            {
                toolStripButtonPrint_Click(sender, e);
                return;
            }
            // F6 for Pdf
            if (e.KeyCode == Keys.F6 && toolStripButtonPdf.Enabled)
            {
                toolStripButtonPdf_Click(sender, e);
                return;
            }
            // F7 for Lock
            if (e.KeyCode == Keys.F7 && toolStripButtonLock.Enabled)
            {
                toolStripButtonLock_Click(sender, e);
                return;
            }
            // F8 for Email
            if (e.KeyCode == Keys.F8 && toolStripButtonEmail.Enabled)
            {
                toolStripButtonEmail_Click(sender, e);
                return;
            }
            // Esc for Exit
            if (e.KeyCode == Keys.Escape && toolStripButtonExit.Enabled)
            {
                toolStripButtonExit_Click(sender, e);
                return;
            }
        }

        /// <summary>
        /// Asks for confirmation, removes the invoice and closes the form. With no saved id it only
        /// reports an error.
        /// </summary>
        private void toolStripButtonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SalesInvoiceHeaderId > 0)
                {
                    if (MessageBox.Show("Are you sure to delete this invoice?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SalesInvoiceDetailDC detailRepo = new SalesInvoiceDetailDC(ConfigurationManager.AppSettings["DatabaseString"]);

                        // The lines go first, so no detail rows are left pointing at a removed
                        // header id.
                        detailRepo.DeleteByHeaderId(this.SalesInvoiceHeaderId);
                        repo.Delete(this.SalesInvoiceHeaderId);

                        MessageBox.Show($"Invoice #{this.textBoxInvoiceNo.Text} deleted successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                    }
                }
                else
                {
                    MessageBox.Show("No invoice selected to delete.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void disableControlsAfterSave()
        {
            // Disabling the group box disables every header field inside it at once.
            this.groupBox1.Enabled = false;
            this.dataGridView1.ReadOnly = true;
            this.toolStripButtonSaveInvoice.Enabled = false;
            this.toolStripButtonDelete.Enabled = true;
            this.toolStripButtonLock.Enabled = true;
            this.toolStripButtonPrint.Enabled = true;
            this.toolStripButtonPdf.Enabled = true;
            this.toolStripButtonEmail.Enabled = true;
        }

        /// <summary>
        /// Like the saved state, except that delete and lock are also off, leaving print, PDF and
        /// email.
        /// </summary>
        private void disableControlsAfterLock()
        {
            this.groupBox1.Enabled = false;
            this.dataGridView1.ReadOnly = true;
            this.toolStripButtonSaveInvoice.Enabled = false;
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonLock.Enabled = false;
            this.toolStripButtonPrint.Enabled = true;
            this.toolStripButtonPdf.Enabled = true;
            this.toolStripButtonEmail.Enabled = true;
        }

        /// <summary>
        /// Leaves the Save button and the edit fields as they are, and turns on every action that
        /// needs a saved invoice.
        /// </summary>
        private void enableControls()
        {
            this.toolStripButtonDelete.Enabled = true;
            this.toolStripButtonLock.Enabled = true;
            this.toolStripButtonPrint.Enabled = true;
            this.toolStripButtonPdf.Enabled = true;
            this.toolStripButtonEmail.Enabled = true;
        }

        private void toolStripButtonPrint_Click(object sender, EventArgs e)
        {
            // The viewer opens modeless, so this form stays usable while it is shown.
            var frmReport = new FormReportViewer();
            frmReport.ReportName = "Sales Invoice";
            frmReport.InvoiceID = this.SalesInvoiceHeaderId;
            frmReport.Show();
        }

        private void toolStripButtonPdf_Click(object sender, EventArgs e)
        {
            // The same viewer as print, with ExportReport set to Y and the ref passed.
            var frmReport = new FormReportViewer();
            frmReport.ReportName = "Sales Invoice";
            frmReport.ExportReport = "Y";
            frmReport.InvoiceID = this.SalesInvoiceHeaderId;
            frmReport.InvoiceRef = this.textBoxInvoiceRef.Text;
            frmReport.Show();
        }

        private void toolStripButtonLock_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a saved invoice can be locked.
                if (this.SalesInvoiceHeaderId > 0)
                {
                    if (MessageBox.Show("Are you sure to lock this invoice?", "Confirm Lock", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SalesInvoiceHeaderDC headerRepo = new SalesInvoiceHeaderDC(ConfigurationManager.AppSettings["DatabaseString"]);
                        // Only the lock flag, the id and the modifying user are filled in.
                        // LockInvoice receives nothing else from the form.
                        SalesInvoiceHeaderBC lockInvoice = new SalesInvoiceHeaderBC();
                        lockInvoice.Locked = "Y";
                        lockInvoice.SalesInvoiceHeaderId = this.SalesInvoiceHeaderId;
                        lockInvoice.ModifiedBy = Environment.UserName;
                        headerRepo.LockInvoice(lockInvoice);

                        // The form is set to read-only before it closes.
                        disableControlsAfterLock();
                        MessageBox.Show($"Invoice #{this.textBoxInvoiceNo.Text} locked successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        this.Close();
                    }
                }
                else
                {
                    MessageBox.Show("No invoice selected to lock.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAddProduct_Click(object sender, EventArgs e)
        {
            //open new form for adding product
            var frm = new FormProduct();
            // The product form is modal, so the category list is refreshed only after it closes.
            // Product lists are fetched again whenever a row's category changes.
            frm.ShowDialog();

            //refresh category column, as the new product may have added a category
            populateCategoryColumn();
        }

        private void populateCategoryColumn()
        {
            try
            {
                ProductCategoryDC categoryRepo = new ProductCategoryDC(ConfigurationManager.AppSettings["DatabaseString"]);
                var categories = categoryRepo.GetAll("").Select(c => new { c.ProductCategoryId, c.ProductCategoryName }).ToList();
                // Unlike the company and customer lists, categories always get a blank entry with
                // id 0, even when there is only one category.
                categories.Insert(0, new { ProductCategoryId = 0, ProductCategoryName = "" });

                var comboCategoryColumn = dataGridView1.Columns["ComboCategory"] as DataGridViewComboBoxColumn;
                if (comboCategoryColumn != null)
                {
                    comboCategoryColumn.DataSource = categories;
                    comboCategoryColumn.DisplayMember = "ProductCategoryName";
                    comboCategoryColumn.ValueMember = "ProductCategoryId";
                    comboCategoryColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                }

                // Mono hands the column's list only to rows added after it is set, so the rows
                // already in the grid, the empty new row among them, get it here.
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    if (row.Cells["ComboCategory"] is DataGridViewComboBoxCell categoryCell)
                    {
                        categoryCell.DataSource = categories;
                        categoryCell.DisplayMember = "ProductCategoryName";
                        categoryCell.ValueMember = "ProductCategoryId";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAddCustomer_Click(object sender, EventArgs e)
        {
            //open new form for adding customer
            var frm = new FormCustomer();
            frm.ShowDialog();

            //refresh customer combo after adding new customer
            populateCustomerCombo();
        }


        /// <summary>
        /// Rebuilds _allCustomers from the store and rebinds the combo. It is called at load and
        /// after a customer is added.
        /// </summary>
        private void populateCustomerCombo()
        {
            try
            {
                CustomerDC customerRepo = new CustomerDC(ConfigurationManager.AppSettings["DatabaseString"]);
                var customers = customerRepo.GetAll("");

                _allCustomers = customers
                    .Select(c => new CustomerItem { CustomerId = c.CustomerId, CustomerName = c.CustomerName })
                    .ToList();

                // The blank entry with id 0 is added only when there is more than one customer, so
                // a lone customer is selected straight away.
                if (_allCustomers.Count > 1)
                    _allCustomers.Insert(0, new CustomerItem { CustomerId = 0, CustomerName = "" });

                // DropDown replaces the designer's DropDownList style, so the user can type a
                // filter.
                comboBoxCustomer.DropDownStyle = ComboBoxStyle.DropDown;
                comboBoxCustomer.DisplayMember = "CustomerName";
                comboBoxCustomer.ValueMember = "CustomerId";
                // A customer already chosen stays chosen, with the address as shown, when the list
                // is refilled after a customer is added.
                object selectedCustomerId = comboBoxCustomer.SelectedValue;
                // The handler is detached only when a customer was chosen, so rebinding does not
                // clear the address shown. With no customer chosen, the binding may run the
                // handler, and there is no address to keep.
                if (selectedCustomerId != null)
                    comboBoxCustomer.SelectedIndexChanged -= comboBoxCustomer_SelectedIndexChanged;
                comboBoxCustomer.DataSource = new List<CustomerItem>(_allCustomers);
                if (selectedCustomerId != null)
                {
                    comboBoxCustomer.SelectedValue = selectedCustomerId;
                    comboBoxCustomer.SelectedIndexChanged += comboBoxCustomer_SelectedIndexChanged;
                }

                // Removing before adding keeps one subscription across repeated calls.
                comboBoxCustomer.TextChanged -= comboBoxCustomer_TextChanged;
                comboBoxCustomer.TextChanged += comboBoxCustomer_TextChanged;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Filters the customer list to the names containing the typed text, ignoring case, and
        /// keeps the typed text and the caret where they were. For example, typing ltd keeps every
        /// name containing Ltd, LTD or ltd. Blank text restores the full list.
        /// </summary>
        private void comboBoxCustomer_TextChanged(object sender, EventArgs e)
        {
            // Avoid re-entrancy or unnecessary work
            // A pick from the open list sets the picked item's text: only typing filters.
            if (comboBoxCustomer.SelectedIndex >= 0 && (!comboBoxCustomer.DroppedDown || comboBoxCustomer.Text == comboBoxCustomer.GetItemText(comboBoxCustomer.SelectedItem)))
                return;

            string currentText = comboBoxCustomer.Text;
            int caret = comboBoxCustomer.SelectionStart;

            // The handler is detached while the list and text are rewritten, because those changes
            // raise TextChanged again. The finally block attaches it again even when a step fails.
            comboBoxCustomer.TextChanged -= comboBoxCustomer_TextChanged;
            try
            {
                string filterText = currentText ?? string.Empty;

                // Build filtered list
                List<CustomerItem> filtered = string.IsNullOrWhiteSpace(filterText)
                    ? new List<CustomerItem>(_allCustomers)
                    : _allCustomers.Where(c => !string.IsNullOrEmpty(c.CustomerName) &&
                                               c.CustomerName.IndexOf(filterText, StringComparison.OrdinalIgnoreCase) >= 0).ToList();


                // Update data source
                comboBoxCustomer.DataSource = null;
                comboBoxCustomer.DataSource = filtered;
                comboBoxCustomer.DisplayMember = "CustomerName";
                comboBoxCustomer.ValueMember = "CustomerId";

                if (filtered.Count > 0 && comboBoxCustomer.Enabled)
                {
                    // Opening the list and rebinding can replace the typed text. Clearing the
                    // selection, then restoring the text and the caret, keeps what the user typed.
                    comboBoxCustomer.DroppedDown = true;
                    comboBoxCustomer.SelectedIndex = -1;
                    comboBoxCustomer.Text = currentText;
                    comboBoxCustomer.SelectionStart = caret;
                    comboBoxCustomer.SelectionLength = 0;
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // With no match, the list is empty and closed, and the typed text stays.
                    comboBoxCustomer.SelectedIndex = -1;
                    comboBoxCustomer.Text = currentText;
                    comboBoxCustomer.SelectionStart = caret;
                    comboBoxCustomer.SelectionLength = 0;
                    comboBoxCustomer.DroppedDown = false;
                }
            }
            catch
            {
                // Intentionally silent
            }
            finally
            {
                comboBoxCustomer.TextChanged += comboBoxCustomer_TextChanged;
            }
        }

        private void toolStripButtonEmail_Click(object sender, EventArgs e)
        {
            // Opens the report viewer modeless with ExportReport set to Y and EmailReport set to
            // N, then builds the email from the invoice's data row.
            var frmReport = new FormReportViewer();
            frmReport.ReportName = "Sales Invoice";
            frmReport.ExportReport = "Y";
            frmReport.EmailReport = "N";
            frmReport.InvoiceID = this.SalesInvoiceHeaderId;
            frmReport.InvoiceRef = this.textBoxInvoiceRef.Text;
            frmReport.Show();


            var invoiceDt = repo.GetByIdDataTable(this.SalesInvoiceHeaderId);
            // The attachment path is the export folder plus ref-customer.pdf. For example, ref 101
            // for customer X gives 101-X.pdf in that folder.
            string filePath = System.IO.Path.Combine(invoiceDt.Rows[0]["InvoiceExportPath"].ToString(), invoiceDt.Rows[0]["InvoiceRef"].ToString() + "-" + invoiceDt.Rows[0]["CustomerName"].ToString() + ".pdf");

            FormSendEmail frm = new FormSendEmail();

            if (invoiceDt.Rows[0]["SmtpServer"].ToString() == null || invoiceDt.Rows[0]["SmtpServer"].ToString() == "")
            {
                MessageBox.Show("SMTP server is not configured. Please set SMTP settings in Company details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            frm.SmtpServer = invoiceDt.Rows[0]["SmtpServer"].ToString();
            frm.Port = Convert.ToInt32(invoiceDt.Rows[0]["Port"].ToString());
            frm.FromEmail = invoiceDt.Rows[0]["FromEmail"].ToString();
            // The stored password is decrypted with AppKey before it is handed to the email form.
            frm.Password = KeyGenerator.DecryptString(AppKey, invoiceDt.Rows[0]["Password"].ToString());
            frm.EmailTo = invoiceDt.Rows[0]["CustomerEmail"].ToString();
            frm.EmailSubject = invoiceDt.Rows[0]["InvoiceRef"].ToString() + "-" + invoiceDt.Rows[0]["CustomerName"].ToString() + ".pdf";
            frm.EmailBody = "Please find attached the sales invoice " + invoiceDt.Rows[0]["InvoiceRef"].ToString() + "-" + invoiceDt.Rows[0]["CustomerName"].ToString() + ".pdf";
            // Sending stops here when no PDF exists at the built path.
            if (!System.IO.File.Exists(filePath))
            {
                MessageBox.Show("PDF attachment file not found: " + filePath, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            frm.AttachmentFilePath = filePath;
            frm.ShowDialog();
        }
        /// <summary>
        /// Enter moves focus like Tab, forward and wrapping, through controls with TabStop on,
        /// which skips the address and total boxes. The key is consumed. Multiline boxes and the
        /// grid keep the normal Enter handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter for next control (except Note textbox and DataGridView)
            if (keyData == Keys.Return)
            {
                // Allow Enter for multiline textbox
                if (this.ActiveControl == textBoxNote || (this.ActiveControl is TextBox tb && tb.Multiline))
                    return base.ProcessCmdKey(ref msg, keyData);

                // Do not move to next control if DataGridView is active
                if (this.ActiveControl == dataGridView1 || dataGridView1.IsCurrentCellInEditMode)
                    return base.ProcessCmdKey(ref msg, keyData);

                // Move to next control normally
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
                return true;
            }



            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Enter on a combo cell that is not being edited opens its editor and drops its list.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // If Enter is pressed and current cell is a DataGridViewComboBoxCell
            if (e.KeyCode == Keys.Return)
            {
                if (dataGridView1.CurrentCell is DataGridViewComboBoxCell)
                {
                    // Open editor if not already in edit mode
                    if (!dataGridView1.IsCurrentCellInEditMode)
                    {
                        // The key is suppressed, so the grid does not also move down a row.
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        dataGridView1.BeginEdit(true);
                        // Try to cast to ComboBox and drop down
                        if (dataGridView1.EditingControl is ComboBox cb)
                        {
                            cb.DroppedDown = true;
                            return;
                        }
                    }
                }
            }
        }
    }
  
}
