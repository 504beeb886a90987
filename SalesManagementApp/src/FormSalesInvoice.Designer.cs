namespace SalesManagement.App
{
    partial class FormSalesInvoice
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSalesInvoice));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxCustomerRef = new System.Windows.Forms.TextBox();
            this.buttonAddCustomer = new System.Windows.Forms.Button();
            this.textBoxInvoiceRef = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxSubTotal = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxInvoiceTotal = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxVatTotal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerInvoiceDate = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxInvoiceNo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPostCode = new System.Windows.Forms.TextBox();
            this.textBoxAddressLine4 = new System.Windows.Forms.TextBox();
            this.textBoxAddressLine3 = new System.Windows.Forms.TextBox();
            this.textBoxAddressLine2 = new System.Windows.Forms.TextBox();
            this.textBoxAddressLine1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxCustomer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCompany = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSaveInvoice = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonExit = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPdf = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLock = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmail = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ComboCategory = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ComboProduct = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TextBoxUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextBoxQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextBoxVatLineTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextboxTotalAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAddProduct = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.textBoxCustomerRef);
            this.groupBox1.Controls.Add(this.buttonAddCustomer);
            this.groupBox1.Controls.Add(this.textBoxInvoiceRef);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.textBoxSubTotal);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBoxInvoiceTotal);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.textBoxVatTotal);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.dateTimePickerInvoiceDate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textBoxInvoiceNo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.textBoxPostCode);
            this.groupBox1.Controls.Add(this.textBoxAddressLine4);
            this.groupBox1.Controls.Add(this.textBoxAddressLine3);
            this.groupBox1.Controls.Add(this.textBoxAddressLine2);
            this.groupBox1.Controls.Add(this.textBoxAddressLine1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBoxCustomer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxCompany);
            this.groupBox1.Location = new System.Drawing.Point(6, 30);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(742, 178);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(422, 87);
            this.label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(74, 13);
            this.label10.TabIndex = 23;
            this.label10.Text = "Customer Ref:";
            // 
            // textBoxCustomerRef
            // 
            this.textBoxCustomerRef.Location = new System.Drawing.Point(502, 84);
            this.textBoxCustomerRef.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxCustomerRef.Name = "textBoxCustomerRef";
            this.textBoxCustomerRef.Size = new System.Drawing.Size(116, 20);
            this.textBoxCustomerRef.TabIndex = 11;
            // 
            // buttonAddCustomer
            // 
            this.buttonAddCustomer.Location = new System.Drawing.Point(266, 36);
            this.buttonAddCustomer.Name = "buttonAddCustomer";
            this.buttonAddCustomer.Size = new System.Drawing.Size(37, 23);
            this.buttonAddCustomer.TabIndex = 21;
            this.buttonAddCustomer.TabStop = false;
            this.buttonAddCustomer.Text = "Add";
            this.buttonAddCustomer.UseVisualStyleBackColor = true;
            this.buttonAddCustomer.Click += new System.EventHandler(this.buttonAddCustomer_Click);
            // 
            // textBoxInvoiceRef
            // 
            this.textBoxInvoiceRef.Location = new System.Drawing.Point(502, 36);
            this.textBoxInvoiceRef.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxInvoiceRef.Name = "textBoxInvoiceRef";
            this.textBoxInvoiceRef.Size = new System.Drawing.Size(116, 20);
            this.textBoxInvoiceRef.TabIndex = 9;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(422, 40);
            this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Invoice Ref:";
            // 
            // textBoxSubTotal
            // 
            this.textBoxSubTotal.Location = new System.Drawing.Point(502, 105);
            this.textBoxSubTotal.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxSubTotal.Name = "textBoxSubTotal";
            this.textBoxSubTotal.ReadOnly = true;
            this.textBoxSubTotal.Size = new System.Drawing.Size(116, 20);
            this.textBoxSubTotal.TabIndex = 11;
            this.textBoxSubTotal.TabStop = false;
            this.textBoxSubTotal.Text = "0.00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(422, 109);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Sub Total:";
            // 
            // textBoxInvoiceTotal
            // 
            this.textBoxInvoiceTotal.Location = new System.Drawing.Point(502, 148);
            this.textBoxInvoiceTotal.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxInvoiceTotal.Name = "textBoxInvoiceTotal";
            this.textBoxInvoiceTotal.ReadOnly = true;
            this.textBoxInvoiceTotal.Size = new System.Drawing.Size(116, 20);
            this.textBoxInvoiceTotal.TabIndex = 13;
            this.textBoxInvoiceTotal.TabStop = false;
            this.textBoxInvoiceTotal.Text = "0.00";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(422, 152);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Invoice Total:";
            // 
            // textBoxVatTotal
            // 
            this.textBoxVatTotal.Location = new System.Drawing.Point(502, 126);
            this.textBoxVatTotal.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxVatTotal.Name = "textBoxVatTotal";
            this.textBoxVatTotal.ReadOnly = true;
            this.textBoxVatTotal.Size = new System.Drawing.Size(116, 20);
            this.textBoxVatTotal.TabIndex = 12;
            this.textBoxVatTotal.TabStop = false;
            this.textBoxVatTotal.Text = "0.00";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(422, 130);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Vat Total:";
            // 
            // dateTimePickerInvoiceDate
            // 
            this.dateTimePickerInvoiceDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerInvoiceDate.Location = new System.Drawing.Point(502, 63);
            this.dateTimePickerInvoiceDate.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePickerInvoiceDate.Name = "dateTimePickerInvoiceDate";
            this.dateTimePickerInvoiceDate.Size = new System.Drawing.Size(116, 20);
            this.dateTimePickerInvoiceDate.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(422, 67);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Invoice Date:";
            // 
            // textBoxInvoiceNo
            // 
            this.textBoxInvoiceNo.Location = new System.Drawing.Point(502, 12);
            this.textBoxInvoiceNo.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxInvoiceNo.Name = "textBoxInvoiceNo";
            this.textBoxInvoiceNo.ReadOnly = true;
            this.textBoxInvoiceNo.Size = new System.Drawing.Size(116, 20);
            this.textBoxInvoiceNo.TabIndex = 8;
            this.textBoxInvoiceNo.TabStop = false;
            this.textBoxInvoiceNo.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(422, 16);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Invoice No:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 67);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(78, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Billing Address:";
            // 
            // textBoxPostCode
            // 
            this.textBoxPostCode.Location = new System.Drawing.Point(84, 150);
            this.textBoxPostCode.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxPostCode.Name = "textBoxPostCode";
            this.textBoxPostCode.Size = new System.Drawing.Size(74, 20);
            this.textBoxPostCode.TabIndex = 7;
            this.textBoxPostCode.TabStop = false;
            // 
            // textBoxAddressLine4
            // 
            this.textBoxAddressLine4.Location = new System.Drawing.Point(84, 127);
            this.textBoxAddressLine4.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxAddressLine4.Name = "textBoxAddressLine4";
            this.textBoxAddressLine4.Size = new System.Drawing.Size(177, 20);
            this.textBoxAddressLine4.TabIndex = 6;
            this.textBoxAddressLine4.TabStop = false;
            // 
            // textBoxAddressLine3
            // 
            this.textBoxAddressLine3.Location = new System.Drawing.Point(84, 105);
            this.textBoxAddressLine3.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxAddressLine3.Name = "textBoxAddressLine3";
            this.textBoxAddressLine3.Size = new System.Drawing.Size(177, 20);
            this.textBoxAddressLine3.TabIndex = 5;
            this.textBoxAddressLine3.TabStop = false;
            // 
            // textBoxAddressLine2
            // 
            this.textBoxAddressLine2.Location = new System.Drawing.Point(84, 84);
            this.textBoxAddressLine2.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxAddressLine2.Name = "textBoxAddressLine2";
            this.textBoxAddressLine2.Size = new System.Drawing.Size(177, 20);
            this.textBoxAddressLine2.TabIndex = 4;
            this.textBoxAddressLine2.TabStop = false;
            // 
            // textBoxAddressLine1
            // 
            this.textBoxAddressLine1.Location = new System.Drawing.Point(84, 63);
            this.textBoxAddressLine1.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxAddressLine1.Name = "textBoxAddressLine1";
            this.textBoxAddressLine1.Size = new System.Drawing.Size(177, 20);
            this.textBoxAddressLine1.TabIndex = 3;
            this.textBoxAddressLine1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 40);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Customer:";
            // 
            // comboBoxCustomer
            // 
            this.comboBoxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomer.FormattingEnabled = true;
            this.comboBoxCustomer.Location = new System.Drawing.Point(84, 36);
            this.comboBoxCustomer.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxCustomer.Name = "comboBoxCustomer";
            this.comboBoxCustomer.Size = new System.Drawing.Size(177, 21);
            this.comboBoxCustomer.TabIndex = 2;
            this.comboBoxCustomer.SelectedIndexChanged += new System.EventHandler(this.comboBoxCustomer_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Company:";
            // 
            // comboBoxCompany
            // 
            this.comboBoxCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompany.FormattingEnabled = true;
            this.comboBoxCompany.Location = new System.Drawing.Point(84, 12);
            this.comboBoxCompany.Margin = new System.Windows.Forms.Padding(2);
            this.comboBoxCompany.Name = "comboBoxCompany";
            this.comboBoxCompany.Size = new System.Drawing.Size(177, 21);
            this.comboBoxCompany.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSaveInvoice,
            this.toolStripButtonDelete,
            this.toolStripButtonExit,
            this.toolStripButtonPrint,
            this.toolStripButtonPdf,
            this.toolStripButtonLock,
            this.toolStripButtonEmail});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.toolStrip1.Size = new System.Drawing.Size(753, 39);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonSaveInvoice
            // 
            this.toolStripButtonSaveInvoice.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSaveInvoice.Image")));
            this.toolStripButtonSaveInvoice.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonSaveInvoice.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSaveInvoice.Name = "toolStripButtonSaveInvoice";
            this.toolStripButtonSaveInvoice.Size = new System.Drawing.Size(123, 36);
            this.toolStripButtonSaveInvoice.Text = "Save Invoice F2";
            this.toolStripButtonSaveInvoice.ToolTipText = "Save";
            this.toolStripButtonSaveInvoice.Click += new System.EventHandler(this.toolStripButtonSaveInvoice_Click);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.Enabled = false;
            this.toolStripButtonDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDelete.Image")));
            this.toolStripButtonDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(132, 36);
            this.toolStripButtonDelete.Text = "Delete Invoice F3";
            this.toolStripButtonDelete.ToolTipText = "Delete Company";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
            // 
            // toolStripButtonExit
            // 
            this.toolStripButtonExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonExit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonExit.Image")));
            this.toolStripButtonExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExit.Name = "toolStripButtonExit";
            this.toolStripButtonExit.Size = new System.Drawing.Size(89, 36);
            this.toolStripButtonExit.Text = "Exit (Esc)";
            this.toolStripButtonExit.Click += new System.EventHandler(this.toolStripButtonExit_Click);
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.Enabled = false;
            this.toolStripButtonPrint.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPrint.Image")));
            this.toolStripButtonPrint.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Size = new System.Drawing.Size(83, 36);
            this.toolStripButtonPrint.Text = "Print F5";
            this.toolStripButtonPrint.ToolTipText = "Print Invoice";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
            // 
            // toolStripButtonPdf
            // 
            this.toolStripButtonPdf.Enabled = false;
            this.toolStripButtonPdf.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPdf.Image")));
            this.toolStripButtonPdf.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonPdf.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPdf.Name = "toolStripButtonPdf";
            this.toolStripButtonPdf.Size = new System.Drawing.Size(68, 36);
            this.toolStripButtonPdf.Text = "Pdf F6";
            this.toolStripButtonPdf.ToolTipText = "Export Invoice";
            this.toolStripButtonPdf.Click += new System.EventHandler(this.toolStripButtonPdf_Click);
            // 
            // toolStripButtonLock
            // 
            this.toolStripButtonLock.Enabled = false;
            this.toolStripButtonLock.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonLock.Image")));
            this.toolStripButtonLock.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonLock.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLock.Name = "toolStripButtonLock";
            this.toolStripButtonLock.Size = new System.Drawing.Size(83, 36);
            this.toolStripButtonLock.Text = "Lock F7";
            this.toolStripButtonLock.ToolTipText = "Lock Invoice";
            this.toolStripButtonLock.Click += new System.EventHandler(this.toolStripButtonLock_Click);
            // 
            // toolStripButtonEmail
            // 
            this.toolStripButtonEmail.Enabled = false;
            this.toolStripButtonEmail.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonEmail.Image")));
            this.toolStripButtonEmail.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripButtonEmail.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonEmail.Name = "toolStripButtonEmail";
            this.toolStripButtonEmail.Size = new System.Drawing.Size(87, 36);
            this.toolStripButtonEmail.Text = "Email F8";
            this.toolStripButtonEmail.ToolTipText = "Email Invoice";
            this.toolStripButtonEmail.Click += new System.EventHandler(this.toolStripButtonEmail_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ComboCategory,
            this.ComboProduct,
            this.TextBoxUnitPrice,
            this.TextBoxQty,
            this.TextBoxVatLineTotal,
            this.TextboxTotalAmount});
            this.dataGridView1.Location = new System.Drawing.Point(6, 245);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 82;
            this.dataGridView1.RowTemplate.Height = 33;
            this.dataGridView1.Size = new System.Drawing.Size(742, 185);
            this.dataGridView1.TabIndex = 12;
            this.dataGridView1.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellLeave);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            // 
            // ComboCategory
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ComboCategory.DefaultCellStyle = dataGridViewCellStyle1;
            this.ComboCategory.HeaderText = "Category";
            this.ComboCategory.MinimumWidth = 10;
            this.ComboCategory.Name = "ComboCategory";
            this.ComboCategory.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ComboCategory.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ComboCategory.Width = 180;
            // 
            // ComboProduct
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.ComboProduct.DefaultCellStyle = dataGridViewCellStyle2;
            this.ComboProduct.HeaderText = "Product";
            this.ComboProduct.MinimumWidth = 10;
            this.ComboProduct.Name = "ComboProduct";
            this.ComboProduct.Width = 225;
            // 
            // TextBoxUnitPrice
            // 
            this.TextBoxUnitPrice.HeaderText = "Unit Price";
            this.TextBoxUnitPrice.MinimumWidth = 10;
            this.TextBoxUnitPrice.Name = "TextBoxUnitPrice";
            this.TextBoxUnitPrice.Width = 70;
            // 
            // TextBoxQty
            // 
            this.TextBoxQty.HeaderText = "Qty";
            this.TextBoxQty.MinimumWidth = 10;
            this.TextBoxQty.Name = "TextBoxQty";
            this.TextBoxQty.Width = 35;
            // 
            // TextBoxVatLineTotal
            // 
            this.TextBoxVatLineTotal.HeaderText = "Vat Amount";
            this.TextBoxVatLineTotal.MinimumWidth = 10;
            this.TextBoxVatLineTotal.Name = "TextBoxVatLineTotal";
            this.TextBoxVatLineTotal.ReadOnly = true;
            this.TextBoxVatLineTotal.Width = 70;
            // 
            // TextboxTotalAmount
            // 
            this.TextboxTotalAmount.HeaderText = "Total Amount";
            this.TextboxTotalAmount.MinimumWidth = 10;
            this.TextboxTotalAmount.Name = "TextboxTotalAmount";
            this.TextboxTotalAmount.ReadOnly = true;
            this.TextboxTotalAmount.Width = 70;
            // 
            // buttonAddProduct
            // 
            this.buttonAddProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddProduct.Location = new System.Drawing.Point(6, 217);
            this.buttonAddProduct.Name = "buttonAddProduct";
            this.buttonAddProduct.Size = new System.Drawing.Size(90, 23);
            this.buttonAddProduct.TabIndex = 15;
            this.buttonAddProduct.Text = "Add Product";
            this.buttonAddProduct.UseVisualStyleBackColor = true;
            this.buttonAddProduct.Click += new System.EventHandler(this.buttonAddProduct_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(3, 432);
            this.label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 24;
            this.label11.Text = "Note:";
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(6, 448);
            this.textBoxNote.Multiline = true;
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(742, 70);
            this.textBoxNote.TabIndex = 13;
            // 
            // FormSalesInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 523);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.buttonAddProduct);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSalesInvoice";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Sales Invoice -";
            this.Load += new System.EventHandler(this.FormSalesInvoice_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSalesInvoice_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripButtonSaveInvoice;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonExit;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboBoxCompany;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxAddressLine1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxCustomer;
        private System.Windows.Forms.TextBox textBoxPostCode;
        private System.Windows.Forms.TextBox textBoxAddressLine4;
        private System.Windows.Forms.TextBox textBoxAddressLine3;
        private System.Windows.Forms.TextBox textBoxAddressLine2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxInvoiceTotal;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxVatTotal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dateTimePickerInvoiceDate;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxInvoiceNo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewComboBoxColumn ComboCategory;
        private System.Windows.Forms.DataGridViewComboBoxColumn ComboProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextBoxUnitPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextBoxQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextBoxVatLineTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextboxTotalAmount;
        private System.Windows.Forms.TextBox textBoxSubTotal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxInvoiceRef;
        private System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        private System.Windows.Forms.ToolStripButton toolStripButtonPdf;
        private System.Windows.Forms.ToolStripButton toolStripButtonLock;
        private System.Windows.Forms.Button buttonAddProduct;
        private System.Windows.Forms.Button buttonAddCustomer;
        private System.Windows.Forms.ToolStripButton toolStripButtonEmail;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox textBoxCustomerRef;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxNote;
    }
}
