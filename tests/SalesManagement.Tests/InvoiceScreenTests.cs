/*
 * Drives the invoice screen as a user would, through FormSalesInvoice and the dialogs it opens,
 * against a configured SQLite database, and checks both the screen and the stored rows. Each test
 * seeds customers, products and invoices through the data classes, opens the form with Show, and
 * sets grid cells and combo boxes with the FormDriver helpers. It then presses the screen's
 * function keys inside _driver.Run. Message boxes raised inside Run are recorded by caption, so
 * each test asserts the exact sequence of confirmations, errors and successes. Dialogs are handled
 * by OnDialog, and questions are answered from Answer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SalesManagement.App;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using Xunit;
using static SalesManagement.Tests.FormDriver;

namespace SalesManagement.Tests
{
    /// <summary>
    /// The jobs of the invoice screen, through FormSalesInvoice and the windows it opens.
    /// </summary>
    [Collection("Configured database")]
    public class InvoiceScreenTests : ConfiguredDatabase
    {
        /// <summary>
        /// xUnit creates one instance per test, so the captions and dialog handler of one test
        /// never carry into another.
        /// </summary>
        private readonly FormDriver _driver = new FormDriver();

        /// <summary>
        /// Every customer gets the address line name + " Road" and the same email, which the
        /// address and email assertions look for. The call returns the new customer id.
        /// </summary>
        private int AddCustomer(string name) =>
            new CustomerDC(ConnectionString).Add(new CustomerBC { CustomerName = name, Address1 = name + " Road", Email = "desk@example.test", CreatedBy = "tester" });

        /// <summary>
        /// Each product gets its own new category and 20% VAT. A category picked in the grid
        /// therefore holds exactly one product, and the tests rely on that product being filled in.
        /// </summary>
        private void AddProduct(string category, string name, decimal price, bool vatInclusive)
        {
            int categoryId = new ProductCategoryDC(ConnectionString).Add(new ProductCategoryBC { ProductCategoryName = category, CreatedBy = "tester" });
            new ProductDC(ConnectionString).Add(new ProductBC { ProductCategoryId = categoryId, ProductName = name, UnitRetailPrice = price, VatPercentage = 20m, VatInclusive = vatInclusive ? 1 : 0, CreatedBy = "tester" });
        }

        /// <summary>
        /// An id of 0 opens a blank new invoice, and any other id loads the stored one. Show does
        /// not block, so the test carries on with the open form.
        /// </summary>
        private FormSalesInvoice Open(int salesInvoiceHeaderId = 0)
        {
            var form = new FormSalesInvoice { SalesInvoiceHeaderId = salesInvoiceHeaderId };
            form.Show();
            return form;
        }

        private static string[] Totals(Form form) =>
            new[] { "textBoxSubTotal", "textBoxVatTotal", "textBoxInvoiceTotal" }.Select(n => Find<TextBox>(form, n).Text).ToArray();

        [Fact]
        public void A_new_invoice_works_out_its_lines_and_is_saved_with_the_next_number()
        {
            // Harbour Bakery is added first, so Castle Garage is not the first entry and selecting
            // it is a real change.
            AddCustomer("Harbour Bakery Ltd");
            int customerId = AddCustomer("Castle Garage");
            AddProduct("Bread", "Sourdough Loaf", 12.00m, vatInclusive: true);
            AddProduct("Service", "Oven Repair", 10.00m, vatInclusive: false);
            // An existing invoice numbered 7 makes the next number 8.
            new SalesInvoiceHeaderDC(ConnectionString).Add(TestDatabase.NewHeader("01/12/2026 00:00:00", invoiceNo: 7));
            var form = Open();
            var customer = Find<ComboBox>(form, "comboBoxCustomer");
            var grid = Find<DataGridView>(form, "dataGridView1");

            customer.SelectedIndex = customer.FindStringExact("Castle Garage");
            Pick(grid, 0, "ComboCategory", "Bread");
            Type(grid, 0, "TextBoxQty", "2");
            // Row 1 keeps the default quantity of 1, because only row 0's quantity is typed.
            Pick(grid, 1, "ComboCategory", "Service");
            _driver.Run(() => Press(form, Keys.F2));

            Assert.Equal("Castle Garage Road", Find<TextBox>(form, "textBoxAddressLine1").Text);
            // Bread is VAT-inclusive: 2 × 12.00 = 24.00 holds 4.00 VAT, leaving 20.00 net. The
            // repair adds 10.00 plus 2.00 VAT, giving 30.00 net, 6.00 VAT and 36.00 in all.
            Assert.Equal(new[] { "30.00", "6.00", "36.00" }, Totals(form));
            Assert.Equal(new[] { "Success" }, _driver.Captions);
            var header = new SalesInvoiceHeaderDC(ConnectionString).GetById(form.SalesInvoiceHeaderId);
            // The customer's address is copied onto the header, and the reference text follows the
            // number.
            Assert.Equal((8, "8", customerId, "Castle Garage Road", 30m, 6m, 36m), (header.InvoiceNo, header.InvoiceRef, header.CustomerId, header.CustomerAddress1, header.InvoiceSubAmount.Value, header.VatAmount, header.InvoiceAmount));
            var lines = new SalesInvoiceDetailDC(ConnectionString).GetAllForHeader(form.SalesInvoiceHeaderId);
            Assert.Equal(new[] { ("Sourdough Loaf", 2m, 4m, 24m), ("Oven Repair", 1m, 2m, 12m) }, lines.Select(l => (l.ProductName, l.Qty, l.VatAmountLineTotal, l.RetailPriceLineTotal)));
        }

        /// <summary>
        /// An invoice for Castle Garage with one line of 2 Pens at 10.00 plus 20% VAT.
        /// </summary>
        private int AddInvoice(int invoiceNo = 1)
        {
            // Customer 1 exists only after the first call in a test, so the customer and the Pen
            // product are seeded once however many invoices are added.
            if (new CustomerDC(ConnectionString).GetById(1) == null)
            {
                AddCustomer("Castle Garage");
                AddProduct("Stationery", "Pen", 10.00m, vatInclusive: false);
            }
            var header = TestDatabase.NewHeader("01/12/2026 00:00:00", invoiceNo);
            header.CustomerName = "Castle Garage";
            int id = new SalesInvoiceHeaderDC(ConnectionString).Add(header);
            new SalesInvoiceDetailDC(ConnectionString).Add(TestDatabase.NewLine(id, "Pen"));
            return id;
        }

        [Fact]
        public void An_edited_line_replaces_the_stored_lines_and_totals()
        {
            int id = AddInvoice();
            // The stamp is read before the edit, so the test can show that the update keeps the
            // original creation values.
            string createdOn = new SalesInvoiceHeaderDC(ConnectionString).GetById(id).CreatedOn;
            var form = Open(id);
            var grid = Find<DataGridView>(form, "dataGridView1");

            Type(grid, 0, "TextBoxQty", "3");
            _driver.Run(() => Press(form, Keys.F2));

            Assert.Equal(new[] { "Success" }, _driver.Captions);
            // Three pens at 10.00 give 30.00 net, 6.00 VAT and 36.00 in all.
            Assert.Equal(new[] { "30.00", "6.00", "36.00" }, Totals(form));
            var header = new SalesInvoiceHeaderDC(ConnectionString).GetById(id);
            Assert.Equal((1, 30m, 6m, 36m, createdOn, "tester"), (header.InvoiceNo, header.InvoiceSubAmount.Value, header.VatAmount, header.InvoiceAmount, header.CreatedOn, header.CreatedBy));
            // A single stored line afterwards shows that the save replaced the lines rather than
            // adding to them.
            Assert.Equal(new[] { (3m, 6m, 36m) }, new SalesInvoiceDetailDC(ConnectionString).GetAllForHeader(id).Select(l => (l.Qty, l.VatAmountLineTotal, l.RetailPriceLineTotal)));
        }

        [Fact]
        public void A_locked_invoice_opens_read_only_and_a_deleted_one_is_gone_with_its_lines()
        {
            int locked = AddInvoice(1), deleted = AddInvoice(2);

            // F7 locks one invoice and F3 deletes the other, each after a confirmation that the
            // driver accepts.
            _driver.Run(() => Press(Open(locked), Keys.F7));
            _driver.Run(() => Press(Open(deleted), Keys.F3));

            Assert.Equal(new[] { "Confirm Lock", "Success", "Confirm Delete", "Success" }, _driver.Captions);
            var reopened = Open(locked);
            var toolStrip = Find<ToolStrip>(reopened, "toolStrip1");
            // The assertion fails if any one of save, delete or lock is still enabled.
            Assert.False(toolStrip.Items["toolStripButtonSaveInvoice"].Enabled || toolStrip.Items["toolStripButtonDelete"].Enabled || toolStrip.Items["toolStripButtonLock"].Enabled);
            Assert.True(Find<DataGridView>(reopened, "dataGridView1").ReadOnly);
            Assert.Equal("Y", new SalesInvoiceHeaderDC(ConnectionString).GetById(locked).Locked);
            Assert.Null(new SalesInvoiceHeaderDC(ConnectionString).GetById(deleted));
            Assert.Empty(new SalesInvoiceDetailDC(ConnectionString).GetAllForHeader(deleted));
        }

        [Fact]
        public void Save_refuses_an_invoice_without_a_customer_or_without_lines()
        {
            AddCustomer("Harbour Bakery Ltd");
            AddCustomer("Castle Garage");
            AddProduct("Bread", "Sourdough Loaf", 12.00m, vatInclusive: true);
            // One form has a line but no customer, and the other has a customer but no line. Each
            // save must stop with a validation message and store nothing.
            var noCustomer = Open();
            Pick(Find<DataGridView>(noCustomer, "dataGridView1"), 0, "ComboCategory", "Bread");
            var noLines = Open();
            var customer = Find<ComboBox>(noLines, "comboBoxCustomer");
            customer.SelectedIndex = customer.FindStringExact("Castle Garage");

            _driver.Run(() => Press(noCustomer, Keys.F2));
            _driver.Run(() => Press(noLines, Keys.F2));

            Assert.Equal(new[] { "Validation Error", "Validation Error" }, _driver.Captions);
            Assert.Equal(0, new SalesInvoiceHeaderDC(ConnectionString).TotalInvoices());
        }

        [Fact]
        public void Without_a_licence_a_third_invoice_is_refused()
        {
            // With no licence file and two invoices already stored, saving a third brings up the
            // licence question. The No answer set below must leave save disabled and the count at
            // 2.
            File.Delete(CommonApp.LicenceFilePath);
            AddInvoice(1);
            AddInvoice(2);
            var form = Open();
            Pick(Find<DataGridView>(form, "dataGridView1"), 0, "ComboCategory", "Stationery");
            _driver.Answer = DialogResult.No;

            _driver.Run(() => Press(form, Keys.F2));

            Assert.Equal(new[] { "Software Licence" }, _driver.Captions);
            Assert.False(Find<ToolStrip>(form, "toolStrip1").Items["toolStripButtonSaveInvoice"].Enabled);
            Assert.Equal(2, new SalesInvoiceHeaderDC(ConnectionString).TotalInvoices());
        }

        [Fact]
        public void Picking_a_customer_from_the_open_list_selects_it_and_typing_filters_the_list()
        {
            AddCustomer("Harbour Bakery Ltd");
            AddCustomer("Castle Garage");
            var customer = Find<ComboBox>(Open(), "comboBoxCustomer");

            // Selecting while the list is dropped down must still fill in the address.
            customer.DroppedDown = true;
            customer.SelectedIndex = customer.FindStringExact("Castle Garage");
            Assert.Equal("Castle Garage Road", Find<TextBox>(customer.FindForm(), "textBoxAddressLine1").Text);

            customer.Text = "";
            // "bak" matches "Harbour Bakery Ltd", so the filter matches inside the name and
            // ignores case.
            customer.Text = "bak";
            Assert.Equal(new[] { "Harbour Bakery Ltd" }, customer.Items.Cast<CustomerItem>().Select(c => c.CustomerName));
            customer.SelectedIndex = 0;
            Assert.Equal("Harbour Bakery Ltd Road", Find<TextBox>(customer.FindForm(), "textBoxAddressLine1").Text);
        }

        [Fact]
        public void Add_customer_refuses_an_empty_name_and_offers_the_saved_one()
        {
            var form = Open();
            // The first click, with an empty name, must raise the one Error box. The second click,
            // after the name and address are filled in, saves the customer.
            _driver.OnDialog = dialog =>
            {
                var save = Find<Button>(dialog, "buttonSave");
                save.PerformClick();
                Find<TextBox>(dialog, "textBoxCustomerName").Text = "Castle Garage";
                Find<TextBox>(dialog, "textBoxAddress1").Text = "9 Castle Road";
                save.PerformClick();
            };

            _driver.Run(() => Find<Button>(form, "buttonAddCustomer").PerformClick());

            Assert.Equal(new[] { "Error" }, _driver.Captions);
            // The new customer ends up selected on the invoice, with its address filled in.
            Assert.Equal("Castle Garage", Find<ComboBox>(form, "comboBoxCustomer").Text);
            Assert.Equal("9 Castle Road", Find<TextBox>(form, "textBoxAddressLine1").Text);
        }

        [Fact]
        public void Add_product_with_a_new_category_offers_it_in_the_grid_at_once()
        {
            var form = Open();
            _driver.OnDialog = dialog =>
            {
                // A category name that is typed rather than picked is created along with the
                // product.
                Find<ComboBox>(dialog, "comboBoxCategory").Text = "Tools";
                Find<TextBox>(dialog, "textBoxProductName").Text = "Hammer";
                Find<TextBox>(dialog, "textBoxUnitRetailPrice").Text = "9.50";
                Find<TextBox>(dialog, "textBoxVatPercentage").Text = "20";
                Find<Button>(dialog, "buttonSave").PerformClick();
            };

            _driver.Run(() => Find<Button>(form, "buttonAddProduct").PerformClick());
            var grid = Find<DataGridView>(form, "dataGridView1");
            Pick(grid, 0, "ComboCategory", "Tools");

            // Hammer is treated as VAT-inclusive: 9.50 × 20/120 = 1.583, which rounds to 1.58, and
            // the line total stays 9.5. Grid cells show plain numbers, not the two-place form of
            // the totals boxes.
            Assert.Equal(new[] { "Hammer", "9.5", "1.58", "9.5" }, new[] { "ComboProduct", "TextBoxUnitPrice", "TextBoxVatLineTotal", "TextboxTotalAmount" }.Select(c => grid.Rows[0].Cells[c].FormattedValue));
        }

        [Fact]
        public void Pdf_export_writes_ref_and_customer_name_in_the_export_folder()
        {
            var form = Open(AddInvoice());
            // The file name is INV, the invoice ref, a hyphen and the customer name, inside the
            // company's InvoiceExportPath. Deleting it first proves that this export wrote it.
            string path = Path.Combine(new CompanyDC(ConnectionString).GetById(1).InvoiceExportPath, "INV1-Castle Garage.pdf");
            File.Delete(path);

            _driver.Run(() => Press(form, Keys.F6));

            Assert.Equal(new[] { "Export Complete" }, _driver.Captions);
            Assert.StartsWith("%PDF", File.ReadAllText(path));
        }

        [Fact]
        public void Email_sends_the_invoice_pdf_each_time_it_is_asked()
        {
            // A local SMTP listener receives the mail. The company's server, port and sender are
            // pointed at it before the form is opened.
            using var smtp = new SmtpListener();
            var companyRepo = new CompanyDC(ConnectionString);
            var company = companyRepo.GetById(1);
            (company.SmtpServer, company.Port, company.FromEmail) = ("localhost", smtp.Port, "sales@example.test");
            companyRepo.Update(company);
            var form = Open(AddInvoice());
            // Clicks Send in the email dialog each time it opens, so each F8 press runs export and
            // then send.
            _driver.OnDialog = dialog => Find<Button>(dialog, "buttonSend").PerformClick();

            _driver.Run(() => Press(form, Keys.F8));
            _driver.Run(() => Press(form, Keys.F8));

            Assert.Equal(new[] { "Export Complete", "Success", "Export Complete", "Success" }, _driver.Captions);
            // Two messages show that each F8 sends afresh. Each one must go to the customer's
            // email and carry the exported file as a PDF attachment; (?s) lets .* cross the
            // message's line breaks.
            Assert.Equal(2, smtp.Messages.Count);
            // "JVBERi0" is the Base64 of "%PDF-".
            Assert.All(smtp.Messages, m => Assert.Matches("(?s)To: desk@example.test.*filename=\"INV1-Castle Garage.pdf\".*JVBERi0", m));
        }
    }
}
