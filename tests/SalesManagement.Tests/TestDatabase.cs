/*
 * Gives each test its own SQLite database file in the temp folder, optionally built from
 * Schema.sql, and removes it on dispose. Every helper opens a short-lived connection through
 * ConnectionString, so the file is the only state they share. The Add helpers insert through the
 * data classes, and the static New builders supply fixed rows whose sample totals agree.
 */
using System;
using System.Data.SQLite;
using System.IO;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;

namespace SalesManagement.Tests
{
    /// <summary>
    /// A fresh database file built from the shipped schema script, deleted on dispose.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so instances never share a file.
        /// </summary>
        public string FilePath { get; } = Path.Combine(Path.GetTempPath(), "sm-test-" + Guid.NewGuid().ToString("N") + ".db");
        public string ConnectionString => $"Data Source={FilePath};Version=3;";

        public TestDatabase(bool withSchema = true)
        {
            // Schema.sql is read from the test output folder; with withSchema false, no file
            // exists until the first Execute or Scalar opens a connection.
            if (withSchema) Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")));
        }

        public void Execute(string sql)
        {
            using var conn = new SQLiteConnection(ConnectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }

        public object Scalar(string sql)
        {
            using var conn = new SQLiteConnection(ConnectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(sql, conn);
            return cmd.ExecuteScalar();
        }

        public int AddCustomer(string name) =>
            new CustomerDC(ConnectionString).Add(new CustomerBC { CustomerName = name, Email = name + "@example.test", CreatedBy = "tester" });

        public int AddHeader(string invoiceDate, int invoiceNo = 1, int customerId = 1, int companyId = 1) =>
            new SalesInvoiceHeaderDC(ConnectionString).Add(NewHeader(invoiceDate, invoiceNo, customerId, companyId));

        /// <summary>
        /// Header totals are fixed at 20 + 4 = 24, whatever lines are added.
        /// </summary>
        public static SalesInvoiceHeaderBC NewHeader(string invoiceDate, int invoiceNo = 1, int customerId = 1, int companyId = 1) =>
            new SalesInvoiceHeaderBC
            {
                InvoiceNo = invoiceNo,
                InvoiceRef = "INV" + invoiceNo,
                InvoiceDate = invoiceDate,
                CompanyId = companyId,
                CustomerId = customerId,
                CustomerName = "Customer " + customerId,
                CustomerAddress1 = "1 Road",
                CustomerAddress2 = "",
                CustomerAddress3 = "",
                CustomerAddress4 = "",
                CustomerPostCode = "AB1 2CD",
                InvoiceSubAmount = 20m,
                VatAmount = 4m,
                InvoiceAmount = 24m,
                CreatedBy = "tester"
            };

        public int AddLine(int headerId, string productName, decimal qty = 2m) =>
            new SalesInvoiceDetailDC(ConnectionString).Add(NewLine(headerId, productName, qty));

        /// <summary>
        /// RetailPriceLineTotal uses 12, the 10 retail price plus the 2 VAT, so the default qty of
        /// 2 gives 24 and 4, matching NewHeader's totals.
        /// </summary>
        public static SalesInvoiceDetailBC NewLine(int headerId, string productName, decimal qty = 2m) =>
            new SalesInvoiceDetailBC
            {
                SalesInvoiceHeaderId = headerId,
                ProductCategoryId = 1,
                ProductCategoryName = "Stationery",
                ProductId = 1,
                ProductName = productName,
                Qty = qty,
                RetailUnitPrice = 10m,
                VatPercentage = 20m,
                VatUnitPrice = 2m,
                RetailPriceLineTotal = qty * 12m,
                VatAmountLineTotal = qty * 2m,
                CreatedBy = "tester"
            };

        public void Dispose()
        {
            // Pooled connections can keep the file open, so the pools are cleared before
            // File.Delete.
            SQLiteConnection.ClearAllPools();
            File.Delete(FilePath);
        }
    }
}
