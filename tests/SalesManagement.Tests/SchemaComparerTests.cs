/*
 * Checks SchemaComparer.SyncSchemas, which takes the template file path first and the target path
 * second. A full TestDatabase serves as the template and a bare one as the target, holding only
 * the tables each test creates. Missing columns are added on every run, missing tables only with
 * CreateMissingTables, and DryRun reports through Log while changing nothing.
 */
using SalesManagement.DataLibrary;
using Xunit;

namespace SalesManagement.Tests
{
    public class SchemaComparerTests
    {
        [Fact]
        public void SyncSchemas_creates_every_missing_table_only_when_asked()
        {
            using var template = new TestDatabase();
            using var target = new TestDatabase(withSchema: false);
            // The target's Company table lacks InvoiceReport among others. The first sync adds
            // that column but no other table.
            target.Execute("CREATE TABLE Company (CompanyId INTEGER PRIMARY KEY AUTOINCREMENT, CompanyName TEXT NOT NULL, CreatedOn TEXT NOT NULL, CreatedBy TEXT NOT NULL, Status INTEGER NOT NULL, SalesInvoiceNo INTEGER NOT NULL);");

            new SchemaComparer().SyncSchemas(template.FilePath, target.FilePath);

            Assert.Equal(1L, target.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'"));
            Assert.Equal(1L, target.Scalar("SELECT COUNT(*) FROM pragma_table_info('Company') WHERE name = 'InvoiceReport'"));

            // With CreateMissingTables, the target ends with six tables, and the new ones are
            // empty.
            new SchemaComparer { CreateMissingTables = true }.SyncSchemas(template.FilePath, target.FilePath);

            Assert.Equal(6L, target.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'"));
            Assert.Equal(0L, target.Scalar("SELECT COUNT(*) FROM SalesInvoiceDetail"));
        }

        [Fact]
        public void SyncSchemas_adds_missing_columns_and_gives_a_not_null_one_a_default()
        {
            using var template = new TestDatabase();
            using var target = new TestDatabase(withSchema: false);
            // The existing row shows how added columns fill: NOT NULL Status gets 0, while the
            // nullable Website stays null.
            target.Execute("CREATE TABLE Customer (CustomerId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerName TEXT NOT NULL, CreatedOn TEXT NOT NULL, CreatedBy TEXT NOT NULL);" +
                           "INSERT INTO Customer (CustomerName, CreatedOn, CreatedBy) VALUES ('Old', 'then', 'someone');");

            new SchemaComparer().SyncSchemas(template.FilePath, target.FilePath);

            Assert.Equal(0L, target.Scalar("SELECT Status FROM Customer WHERE CustomerName = 'Old'"));
            Assert.Equal(1L, target.Scalar("SELECT COUNT(*) FROM Customer WHERE Website IS NULL"));
            // Status keeps its NOT NULL flag, which is why the existing row needed the 0.
            Assert.Equal(1L, target.Scalar("SELECT \"notnull\" FROM pragma_table_info('Customer') WHERE name = 'Status'"));
        }

        [Fact]
        public void SyncSchemas_in_DryRun_changes_nothing()
        {
            using var template = new TestDatabase();
            using var target = new TestDatabase(withSchema: false);
            target.Execute("CREATE TABLE Customer (CustomerId INTEGER PRIMARY KEY AUTOINCREMENT, CustomerName TEXT NOT NULL);");
            // With both options set, a real run would add tables and columns. Here it only logs,
            // so the target keeps one table of two columns.
            var comparer = new SchemaComparer { DryRun = true, CreateMissingTables = true };
            int logged = 0;
            comparer.Log += _ => logged++;

            comparer.SyncSchemas(template.FilePath, target.FilePath);

            Assert.True(logged > 0);
            Assert.Equal(1L, target.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%'"));
            Assert.Equal(2L, target.Scalar("SELECT COUNT(*) FROM pragma_table_info('Customer')"));
        }
    }
}
