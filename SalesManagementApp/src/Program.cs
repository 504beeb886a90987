using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace SalesManagement.App
{
    public static class Program
    {
        /// <summary>
        /// No argument opens a new invoice; one argument N opens invoice N for editing; three
        /// arguments REPORTNAME FROM TO (dates as yyyy-MM-dd) open that report.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            SetUpDatabase(ConfigurationManager.AppSettings["DatabaseString"]);

            if (args.Length == 3)
                Application.Run(new FormReportViewer { ReportName = args[0], FromDate = args[1], ToDate = args[2] });
            else
                Application.Run(new FormSalesInvoice { SalesInvoiceHeaderId = args.Length == 1 ? int.Parse(args[0]) : 0 });
        }

        /// <summary>
        /// Brings the database to the shipped schema: a template built from Schema.sql is compared
        /// with it, so missing tables and columns are added. A database with no company gets one.
        /// </summary>
        public static void SetUpDatabase(string connectionString)
        {
            string template = Path.Combine(Path.GetTempPath(), "SalesManagementTemplate-" + Guid.NewGuid().ToString("N") + ".db");
            try
            {
                using (var conn = new SQLiteConnection($"Data Source={template};Version=3;"))
                using (var cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")), conn))
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                new SchemaComparer { CreateMissingTables = true }.SyncSchemas(template, new SQLiteConnectionStringBuilder(connectionString).DataSource);
            }
            finally
            {
                SQLiteConnection.ClearAllPools();
                File.Delete(template);
            }

            var companyRepo = new CompanyDC(connectionString);
            if (companyRepo.GetAll("").Count == 0)
            {
                companyRepo.Add(new CompanyBC
                {
                    CompanyName = "My Company",
                    CreatedBy = Environment.UserName,
                    InvoiceReport = "SalesInvoice.rdlc",
                    InvoiceExportPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Invoices")
                });
            }
        }
    }
}
