/*
 * Each test adds invoices through the data classes, one customer and one line per invoice, into
 * the database that ConnectionString from ConfiguredDatabase points to. It then shows a report and
 * checks which rows the viewer's text holds and in what order. The Collection attribute puts these
 * tests in one xUnit collection, so they do not run in parallel on the shared database.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Reporting.WinForms;
using SalesManagement.App;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using Xunit;

namespace SalesManagement.Tests
{
    /// <summary>
    /// Opens FormReportViewer as the program does, on the database that this assembly's config
    /// names, and reads what the viewer shows.
    /// </summary>
    [Collection("Configured database")]
    public class ReportTests : ConfiguredDatabase
    {
        /// <summary>
        /// Shows the form, then takes the text of the first control inside its one ReportViewer.
        /// Single throws if there is not exactly one viewer. The form is disposed on the way out,
        /// so each form serves one call.
        /// </summary>
        private string Show(FormReportViewer form)
        {
            using (form)
            {
                form.Show();
                return form.Controls.OfType<ReportViewer>().Single().Controls[0].Text;
            }
        }

        private int AddInvoice(string date, int invoiceNo, string product)
        {
            // Each invoice gets its own customer named after the invoice number, so rows can be
            // told apart by customer.
            var customerId = new CustomerDC(ConnectionString).Add(new CustomerBC { CustomerName = "Customer " + invoiceNo, CreatedBy = "tester" });
            var header = TestDatabase.NewHeader(date, invoiceNo, customerId);
            // The header's CustomerName is set to match the customer row.
            header.CustomerName = "Customer " + invoiceNo;
            int id = new SalesInvoiceHeaderDC(ConnectionString).Add(header);
            new SalesInvoiceDetailDC(ConnectionString).Add(TestDatabase.NewLine(id, product));
            return id;
        }

        [Fact]
        public void Date_reports_show_only_what_is_dated_in_the_range_oldest_first()
        {
            // Added out of date order. Invoice 4 is dated the day after the range.
            AddInvoice("20/06/2024 00:00:00", 1, "Pen");
            AddInvoice("30/06/2024 00:00:00", 2, "Pad");
            AddInvoice("01/06/2024 00:00:00", 3, "Ink");
            AddInvoice("01/07/2024 00:00:00", 4, "Desk");

            foreach (var report in new[] { "Sales Summary Report", "Sales Monthly Report" })
            {
                // The first line shows the FromDate parameter. From the third line on, each line
                // starts with the invoice number, and 3, 1, 2 is oldest first with both ends of
                // the range kept.
                var lines = Show(new FormReportViewer { ReportName = report, FromDate = "2024-06-01", ToDate = "2024-06-30" }).Split('\n');
                Assert.Equal("FromDate: 2024-06-01", lines[0].Trim());
                Assert.Equal(new[] { "3", "1", "2" }, lines.Skip(2).Select(l => l.Split(' ')[0]));
            }

            var products = Show(new FormReportViewer { ReportName = "Sold Products Monthly Report", FromDate = "2024-06-01", ToDate = "2024-06-30" });
            // The positions of the product names give their order: Ink (invoice 3), then Pen, then
            // Pad. Desk belongs to the invoice outside the range.
            Assert.True(products.IndexOf("Ink") < products.IndexOf("Pen") && products.IndexOf("Pen") < products.IndexOf("Pad"));
            Assert.DoesNotContain("Desk", products);
        }

        [Fact]
        public void A_range_with_no_invoices_gives_an_empty_report()
        {
            AddInvoice("20/06/2024 00:00:00", 1, "Pen");

            var text = Show(new FormReportViewer { ReportName = "Sold Products Monthly Report", FromDate = "2023-01-01", ToDate = "2023-12-31" });

            // Only the two parameter lines remain, joined by CRLF, with no data rows.
            Assert.Equal("FromDate: 2023-01-01\r\nToDate: 2023-12-31", text);
        }

        [Fact]
        public void The_invoice_shows_company_customer_and_every_line_with_its_logo_bound()
        {
            int id = AddInvoice("20/06/2024 00:00:00", 1, "Pen");
            new SalesInvoiceDetailDC(ConnectionString).Add(TestDatabase.NewLine(id, "Chair"));
            // A unique file name keeps runs from sharing one temp file. The report is expected to
            // bind its four bytes as the logo.
            string logo = Path.Combine(Path.GetTempPath(), "sm-logo-" + Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(logo, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            var companyRepo = new CompanyDC(ConnectionString);
            // Single needs the database to hold exactly one company, the one shown below as My
            // Company.
            var company = companyRepo.GetAll("").Single();
            company.InvoiceLogoPath = logo;
            companyRepo.Update(company);

            var lines = Show(new FormReportViewer { ReportName = "Sales Invoice", InvoiceID = id }).Split('\n');
            // Deleted before the assertions, so a failing check still leaves no file behind.
            File.Delete(logo);

            // Two line rows, each repeating company and customer, then a line giving the bound
            // logo's size.
            Assert.Equal(3, lines.Length);
            Assert.All(lines.Take(2), l => Assert.Contains("My Company", l));
            Assert.All(lines.Take(2), l => Assert.Contains("Customer 1", l));
            Assert.Contains("Pen", lines[0]);
            Assert.Contains("Chair", lines[1]);
            Assert.Equal("[image, 4 bytes]", lines[2].Trim());
        }
    }
}
