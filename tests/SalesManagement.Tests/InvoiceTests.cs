/*
 * Exercises the invoice header and line data classes against a fresh TestDatabase per test, which
 * the empty-table test shows starts with no invoices. Each test builds rows through the
 * TestDatabase helpers, then reads them back through SalesInvoiceHeaderDC or SalesInvoiceDetailDC
 * and checks values, ordering and refusals. Headers keep their date as day/month/year text, while
 * the date-range queries take year-month-day bounds. Several tests therefore pin down that
 * filtering and ordering follow the calendar and not the stored text.
 */
using System;
using System.Data;
using System.Linq;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using Xunit;

namespace SalesManagement.Tests
{
    public class SalesInvoiceHeaderDCTests
    {
        /// <summary>
        /// Full life of one header. After Delete, GetById gives null, and Update of the gone row
        /// returns false instead of throwing, so callers must check the bool.
        /// </summary>
        [Fact]
        public void Add_GetById_Update_Delete_round_trip()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceHeaderDC(db.ConnectionString);

            // InvoiceDate comes back as the exact stored text, time part included. The 24 and 20
            // amounts and the N lock flag asserted below are what the row made by AddHeader is
            // expected to hold.
            int id = db.AddHeader("05/03/2024 00:00:00", invoiceNo: 7);
            var header = dc.GetById(id);
            Assert.Equal(7, header.InvoiceNo);
            Assert.Equal("05/03/2024 00:00:00", header.InvoiceDate);
            Assert.Equal(24m, header.InvoiceAmount);
            Assert.Equal(20m, header.InvoiceSubAmount);
            Assert.Equal("N", header.Locked);

            // Only two fields change; each is re-read to prove that it persisted.
            header.InvoiceAmount = 36m;
            header.Note = "Paid";
            Assert.True(dc.Update(header));
            Assert.Equal(36m, dc.GetById(id).InvoiceAmount);
            Assert.Equal("Paid", dc.GetById(id).Note);

            Assert.True(dc.Delete(id));
            Assert.Null(dc.GetById(id));
            Assert.False(dc.Update(header));
        }

        [Fact]
        public void Required_fields_are_refused()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceHeaderDC(db.ConnectionString);
            // An empty InvoiceDate is refused on Add, and a header with no SalesInvoiceHeaderId is
            // refused on Update, each with an exact message. LockInvoice also throws
            // ArgumentException when the id is left at its default.
            Assert.Equal("Invoice Date is required.", Assert.Throws<ArgumentException>(() => dc.Add(TestDatabase.NewHeader(""))).Message);
            Assert.Equal("SalesInvoiceHeaderId must be set for update.", Assert.Throws<ArgumentException>(() => dc.Update(TestDatabase.NewHeader("01/01/2024"))).Message);
            Assert.Throws<ArgumentException>(() => dc.LockInvoice(new SalesInvoiceHeaderBC { Locked = "Y" }));
        }

        [Fact]
        public void LockInvoice_changes_only_the_flag_and_the_modified_stamp()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceHeaderDC(db.ConnectionString);
            int id = db.AddHeader("05/03/2024 00:00:00");
            var before = dc.GetById(id);

            // The passed object carries a zero amount and an empty customer name on purpose. The
            // checks below prove that LockInvoice writes Locked and ModifiedBy and leaves amount,
            // customer name and CreatedOn as they were.
            Assert.True(dc.LockInvoice(new SalesInvoiceHeaderBC { SalesInvoiceHeaderId = id, Locked = "Y", ModifiedBy = "locker", InvoiceAmount = 0m, CustomerName = "" }));

            var after = dc.GetById(id);
            Assert.Equal("Y", after.Locked);
            Assert.Equal("locker", after.ModifiedBy);
            Assert.Equal(before.InvoiceAmount, after.InvoiceAmount);
            Assert.Equal(before.CustomerName, after.CustomerName);
            Assert.Equal(before.CreatedOn, after.CreatedOn);
            // An id with no row gives false, not an exception.
            Assert.False(dc.LockInvoice(new SalesInvoiceHeaderBC { SalesInvoiceHeaderId = id + 1, Locked = "Y" }));
        }

        [Fact]
        public void TotalInvoices_and_LatestInvoiceNo_count_from_an_empty_table()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceHeaderDC(db.ConnectionString);
            // On an empty table both calls give 0, not null or an error.
            Assert.Equal(0, dc.TotalInvoices());
            Assert.Equal(0, dc.LatestInvoiceNo());

            // LatestInvoiceNo is the highest InvoiceNo, not the one added last: adding 4 and then
            // 2 gives 4.
            db.AddHeader("01/01/2024", invoiceNo: 4);
            db.AddHeader("02/01/2024", invoiceNo: 2);
            Assert.Equal(2, dc.TotalInvoices());
            Assert.Equal(4, dc.LatestInvoiceNo());
        }

        [Fact]
        public void GetAllByCustomerId_lists_that_customers_invoices_newest_first()
        {
            using var db = new TestDatabase();
            int first = db.AddHeader("01/01/2024", customerId: 1);
            db.AddHeader("02/01/2024", customerId: 2);
            int third = db.AddHeader("03/01/2024", customerId: 1);

            // Only customer 1's two headers come back, the later one first. The middle header
            // belongs to customer 2 and is left out.
            var ids = new SalesInvoiceHeaderDC(db.ConnectionString).GetAllByCustomerId(1).Select(h => h.SalesInvoiceHeaderId);
            Assert.Equal(new[] { third, first }, ids);
        }

        [Fact]
        public void GetAllByDates_filters_and_orders_by_calendar_date_including_the_last_day()
        {
            using var db = new TestDatabase();
            // Rows go in out of order, so any order in the result must come from sorting. The
            // day/month/year text of invoice 3, dated the day before the range, sorts after
            // invoice 5's text, so a text comparison would wrongly keep it.
            db.AddHeader("15/02/2024 00:00:00", invoiceNo: 1);
            db.AddHeader("01/03/2024 00:00:00", invoiceNo: 2);
            db.AddHeader("31/01/2024 00:00:00", invoiceNo: 3);
            db.AddHeader("01/02/2024 00:00:00", invoiceNo: 4);
            db.AddHeader("29/02/2024 00:00:00", invoiceNo: 5);

            var dc = new SalesInvoiceHeaderDC(db.ConnectionString);
            // Invoice 3 falls before the range and invoice 2 after it, leaving 4, 1, 5 in calendar
            // order. Invoice 5 is dated on the range's last day, which the upper bound includes.
            Assert.Equal(new[] { 4, 1, 5 }, dc.GetAllByDates("2024-02-01", "2024-02-29").Select(h => h.InvoiceNo));
            // A range that no invoice falls in gives an empty list.
            Assert.Empty(dc.GetAllByDates("2023-01-01", "2023-12-31"));
        }

        [Fact]
        public void GetAllByDates_with_one_bound_does_not_filter()
        {
            using var db = new TestDatabase();
            db.AddHeader("15/02/2024", invoiceNo: 1);
            db.AddHeader("01/01/2023", invoiceNo: 2);

            // With only one bound given, no filter applies, so both invoices come back, oldest
            // first: invoice 2, dated a year earlier, before 1.
            Assert.Equal(new[] { 2, 1 }, new SalesInvoiceHeaderDC(db.ConnectionString).GetAllByDates("2024-02-01", "").Select(h => h.InvoiceNo));
        }

        [Fact]
        public void GetAllByDates_refuses_a_date_not_in_iso_form()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceHeaderDC(db.ConnectionString);
            // The day/month/year form is refused for dateFrom. A thirtieth day in a 29-day month
            // is refused for dateTo, so the check validates the calendar and not only the shape.
            Assert.Equal("dateFrom must be in yyyy-MM-dd format", Assert.Throws<ArgumentException>(() => dc.GetAllByDates("01/02/2024", "2024-02-29")).Message);
            Assert.Equal("dateTo must be in yyyy-MM-dd format", Assert.Throws<ArgumentException>(() => dc.GetAllByDates("2024-02-01", "2024-02-30")).Message);
        }

        [Fact]
        public void GetByIdDataTable_gives_one_row_per_line_with_company_and_customer_columns()
        {
            using var db = new TestDatabase();
            // The company is added through CompanyDC because the name and SMTP settings asserted
            // on every row come from it.
            int companyId = new CompanyDC(db.ConnectionString).Add(new CompanyBC { CompanyName = "Seller", CreatedBy = "t", SmtpServer = "smtp.test", Port = 587 });
            int customerId = db.AddCustomer("Buyer");
            int id = db.AddHeader("05/03/2024", customerId: customerId, companyId: companyId);
            db.AddLine(id, "Pen");
            db.AddLine(id, "Pad");
            // A second header with its own line proves that lines of other invoices are kept out
            // of the table.
            int other = db.AddHeader("06/03/2024", customerId: customerId, companyId: companyId);
            db.AddLine(other, "Desk");

            // One row per line of the invoice, with the company and customer columns repeated on
            // each row.
            DataTable dt = new SalesInvoiceHeaderDC(db.ConnectionString).GetByIdDataTable(id);

            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal(new[] { "Pen", "Pad" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["ProductName"]));
            Assert.All(dt.Rows.Cast<DataRow>(), r =>
            {
                Assert.Equal("Seller", r["CompanyName"]);
                // The expected email is the customer name with a fixed domain, as the row made by
                // AddCustomer is expected to carry it.
                Assert.Equal("Buyer@example.test", r["CustomerEmail"]);
                Assert.Equal("smtp.test", r["SmtpServer"]);
                // Port is compared through Convert.ToInt64, so the check holds whatever integer
                // type the column comes back as.
                Assert.Equal(587L, Convert.ToInt64(r["Port"]));
            });
            // An id with no header gives an empty table, not null.
            Assert.Equal(0, new SalesInvoiceHeaderDC(db.ConnectionString).GetByIdDataTable(other + 1).Rows.Count);
        }
    }

    public class SalesInvoiceDetailDCTests
    {
        [Fact]
        public void Add_GetById_Update_Delete_round_trip()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceDetailDC(db.ConnectionString);
            int header = db.AddHeader("05/03/2024");

            // A fractional quantity round-trips as a decimal. The 18 line total and the category
            // name below are what this line is expected to read back with.
            int id = db.AddLine(header, "Pen", qty: 1.5m);
            var line = dc.GetById(id);
            Assert.Equal(1.5m, line.Qty);
            Assert.Equal(18m, line.RetailPriceLineTotal);
            Assert.Equal("Stationery", line.ProductCategoryName);

            line.Qty = 3m;
            // Update returns true when the row exists.
            Assert.True(dc.Update(line));
            Assert.Equal(3m, dc.GetById(id).Qty);

            Assert.True(dc.Delete(id));
            Assert.Null(dc.GetById(id));
            // Update of a deleted line gives false.
            Assert.False(dc.Update(line));
        }

        [Fact]
        public void Required_fields_are_refused()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceDetailDC(db.ConnectionString);
            // Each Add leaves out one required value to show which check fires. An id left at 0
            // counts as not set.
            Assert.Equal("SalesInvoiceHeaderId is required.", Assert.Throws<ArgumentException>(() => dc.Add(new SalesInvoiceDetailBC { ProductId = 1, ProductName = "P", CreatedBy = "t" })).Message);
            Assert.Equal("ProductId is required.", Assert.Throws<ArgumentException>(() => dc.Add(new SalesInvoiceDetailBC { SalesInvoiceHeaderId = 1, ProductName = "P", CreatedBy = "t" })).Message);
            Assert.Equal("ProductName is required.", Assert.Throws<ArgumentException>(() => dc.Add(new SalesInvoiceDetailBC { SalesInvoiceHeaderId = 1, ProductId = 1, ProductName = "", CreatedBy = "t" })).Message);
            // Update with no SalesInvoiceDetailId is refused even though header and product ids
            // are set.
            Assert.Equal("SalesInvoiceDetailId must be set for update.", Assert.Throws<ArgumentException>(() => dc.Update(new SalesInvoiceDetailBC { SalesInvoiceHeaderId = 1, ProductId = 1 })).Message);
        }

        [Fact]
        public void Lines_are_listed_and_deleted_by_header()
        {
            using var db = new TestDatabase();
            var dc = new SalesInvoiceDetailDC(db.ConnectionString);
            int first = db.AddHeader("05/03/2024");
            int second = db.AddHeader("06/03/2024");
            // Lines are added alternately to two headers, so the listing must filter by header and
            // keep insertion order: Pen, then Pad.
            db.AddLine(first, "Pen");
            db.AddLine(second, "Desk");
            db.AddLine(first, "Pad");

            Assert.Equal(new[] { "Pen", "Pad" }, dc.GetAllForHeader(first).Select(l => l.ProductName));

            Assert.True(dc.DeleteByHeaderId(first));
            Assert.Empty(dc.GetAllForHeader(first));
            // A second delete finds nothing and gives false, and the other header's line survives.
            Assert.False(dc.DeleteByHeaderId(first));
            Assert.Equal(new[] { "Desk" }, dc.GetAll().Select(l => l.ProductName));
        }

        [Fact]
        public void GetAllDataTable_lists_the_lines_of_invoices_dated_in_the_range_oldest_first()
        {
            using var db = new TestDatabase();
            int customer = db.AddCustomer("Buyer");
            // Each line gets its own header, added out of date order. The invoice dated just after
            // the range checks the upper bound.
            db.AddLine(db.AddHeader("10/04/2024 00:00:00", customerId: customer), "April");
            db.AddLine(db.AddHeader("30/04/2024 00:00:00", customerId: customer), "Last day");
            db.AddLine(db.AddHeader("01/04/2024 00:00:00", customerId: customer), "First day");
            db.AddLine(db.AddHeader("01/05/2024 00:00:00", customerId: customer), "May");
            // customer + 1 has no customer row. The unfiltered call still counts only 4 of the 5
            // lines, so lines whose header has no matching customer are left out.
            db.AddLine(db.AddHeader("15/04/2024 00:00:00", customerId: customer + 1), "No customer");

            var dc = new SalesInvoiceDetailDC(db.ConnectionString);
            var names = dc.GetAllDataTable("2024-04-01", "2024-04-30").Rows.Cast<DataRow>().Select(r => (string)r["ProductName"]);
            // Oldest first by invoice date, with the first and last day of the range both
            // included.
            Assert.Equal(new[] { "First day", "April", "Last day" }, names);
            // Null bounds mean no date filter.
            Assert.Equal(4, dc.GetAllDataTable(null, null).Rows.Count);
            // Slashes in a bound are refused.
            Assert.Throws<ArgumentException>(() => dc.GetAllDataTable("2024/04/01", "2024-04-30"));
        }
    }
}
