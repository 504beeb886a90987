/*
 * Unit tests for shared helpers and start-up code: VAT arithmetic in Common, string decryption in
 * KeyGenerator, the licence check in CommonApp, and Program.SetUpDatabase on a fresh and on an
 * older SQLite file. The licence tests write and remove the file at CommonApp.LicenceFilePath.
 * Each database test works on its own TestDatabase, which is disposed when the test ends.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SalesManagement.App;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using SalesManagement.Util;
using Xunit;

namespace SalesManagement.Tests
{
    public class CalculateVATTests
    {
        [Fact]
        public void Exclusive_price_adds_the_rate_on_top()
        {
            // VAT is added on top of the price: 2 × 10.00 × 20% = 4.00, and 9.99 × 17.5% =
            // 1.74825, which rounds to 1.75.
            Assert.Equal(4.00m, Common.CalculateVAT(2, 10.00m, 20m, false));
            Assert.Equal(1.75m, Common.CalculateVAT(1, 9.99m, 17.5m, false));
        }

        [Fact]
        public void Inclusive_price_holds_the_vat_part_of_the_amount()
        {
            // VAT is taken out of a gross price: 2 × 12.00 = 24.00 holds 24.00 × 20/120 = 4.00,
            // and 9.99 × 17.5/117.5 = 1.4879, which rounds to 1.49.
            Assert.Equal(4.00m, Common.CalculateVAT(2, 12.00m, 20m, true));
            Assert.Equal(1.49m, Common.CalculateVAT(1, 9.99m, 17.5m, true));
        }
    }

    public class KeyGeneratorTests
    {
        [Fact]
        public void DecryptString_reads_a_value_encrypted_by_openssl()
        {
            // printf %s 'Pässword 1' | openssl enc -aes-256-cbc -K <sha256 of "test-app-key"> -iv 00112233445566778899aabbccddeeff,
            // with the IV put in front and the whole Base64-encoded.
            Assert.Equal("Pässword 1", KeyGenerator.DecryptString("test-app-key", "ABPwI6BYBlqTmun9mG4i/+tCv48T7D6XsqT7vlDXqDK="));
        }

        [Fact]
        public void DecryptString_of_nothing_is_empty()
        {
            // Empty input gives an empty string rather than an exception.
            Assert.Equal("", KeyGenerator.DecryptString("test-app-key", ""));
        }
    }

    /// <summary>
    /// xUnit runs each test on a new instance and calls Dispose after it, so no licence file is
    /// left behind for the next test.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        [Fact]
        public void CheckLicence_refuses_when_there_is_no_key_file()
        {
            File.Delete(CommonApp.LicenceFilePath);
            Assert.False(CommonApp.CheckLicence());
        }

        [Fact]
        public void CheckLicence_refuses_a_key_that_is_not_this_machines()
        {
            // Two bad inputs are tried: a well-formed Base64 value that is not this machine's key,
            // and text that is not Base64 at all. Both must give false rather than throw.
            File.WriteAllText(CommonApp.LicenceFilePath, "ABPwI6BYBlqTmun9mG4i/+tCv48T7D6XsqT7vlDXqDK=");
            Assert.False(CommonApp.CheckLicence());
            File.WriteAllText(CommonApp.LicenceFilePath, "not base64 at all");
            Assert.False(CommonApp.CheckLicence());
        }

        public void Dispose() => File.Delete(CommonApp.LicenceFilePath);
    }

    public class DatabaseSetUpTests
    {
        [Fact]
        public void A_new_database_gets_every_table_and_one_company()
        {
            using var db = new TestDatabase(withSchema: false);

            Program.SetUpDatabase(db.ConnectionString);

            // SQLite returns COUNT(*) as a long, hence 6L. Names starting with sqlite_ belong to
            // the engine's own tables and are left out of the count.
            Assert.Equal(6L, db.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'"));
            var company = new CompanyDC(db.ConnectionString).GetAll("").Single();
            Assert.Equal("SalesInvoice.rdlc", company.InvoiceReport);
            Assert.Equal(Environment.UserName, company.CreatedBy);
            Assert.EndsWith("Invoices", company.InvoiceExportPath);
        }

        [Fact]
        public void A_later_start_keeps_the_data_and_adds_what_an_older_database_lacks()
        {
            using var db = new TestDatabase(withSchema: false);
            Program.SetUpDatabase(db.ConnectionString);
            db.AddCustomer("Kept");
            // Rebuilds SalesInvoiceHeader with only three of its columns and one row, the way an
            // older database would have it.
            db.Execute("CREATE TABLE Old AS SELECT * FROM SalesInvoiceHeader; DROP TABLE SalesInvoiceHeader;" +
                       "CREATE TABLE SalesInvoiceHeader AS SELECT SalesInvoiceHeaderId, InvoiceNo, InvoiceDate FROM Old; DROP TABLE Old;" +
                       "INSERT INTO SalesInvoiceHeader VALUES (1, 1, '01/01/2024');");

            Program.SetUpDatabase(db.ConnectionString);

            Assert.Single(new CompanyDC(db.ConnectionString).GetAll(""));
            Assert.Equal("Kept", new CustomerDC(db.ConnectionString).GetAll("").Single().CustomerName);
            // The kept row gets the missing Note and Locked columns back as NULL, and no second
            // company is seeded.
            Assert.Equal(1L, db.Scalar("SELECT COUNT(*) FROM SalesInvoiceHeader WHERE Note IS NULL AND Locked IS NULL"));
        }
    }
}
