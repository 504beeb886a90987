/*
 * Renders one of several RDLC report layouts, embedded as assembly resources, into the form's
 * ReportViewer, choosing the layout by the ReportName string. The caller sets the public fields
 * after construction and before showing the form, because Load reads them once. The date-range
 * reports query the database through data-access classes using the DatabaseString app setting,
 * bind the result under the dataset name the layout expects, pass the dates as report parameters
 * and refresh. The invoice report can instead render straight to a PDF file and close the form
 * without displaying anything.
 */
using Microsoft.Reporting.WinForms;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;

namespace SalesManagement.App
{
    public partial class FormReportViewer : Form
    {
        /// <summary>
        /// Must equal one of the four exact strings tested in Load; any other value leaves the
        /// viewer empty with no message.
        /// </summary>
        public string ReportName = "";
        /// <summary>
        /// The date strings go unchanged both to the data queries and to the FromDate/ToDate report
        /// parameters.
        /// </summary>
        public string FromDate = "";
        public string ToDate = "";

        /// <summary>
        /// Compared only against the exact strings "Y" and "N"; for the invoice report, any
        /// ExportReport value other than "Y" shows it on screen.
        /// </summary>
        public string ExportReport = "N";
        public string EmailReport = "N";

        /// <summary>
        /// Used only by the invoice report; InvoiceRef becomes the first part of the exported PDF
        /// file name.
        /// </summary>
        public int InvoiceID;
        public string InvoiceRef = "";
        
        public FormReportViewer()
        {
            InitializeComponent();
        }

        private void FormReportViewer_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Sets the viewer to fill the form at 100% zoom, then dispatches on ReportName. Exceptions
        /// from any report method, such as database, resource or file errors, are caught here and
        /// shown in a message box while the form stays open.
        /// </summary>
        private void FormReportViewer_Load(object sender, EventArgs e)
        {
            try
            {
                reportViewer1.Dock = DockStyle.Fill;
                reportViewer1.ZoomMode = ZoomMode.Percent;
                reportViewer1.ZoomPercent = 100;
                reportViewer1.AutoScroll = true;

                if (ReportName == "Sales Summary Report")
                {
                    salesSummaryReport();
                }
                else if (ReportName == "Sales Monthly Report")
                {
                    salesMonthlyReport();
                }
                else if (ReportName == "Sales Invoice")
                {
                    salesInvoiceReport();
                }
                else if (ReportName == "Sold Products Monthly Report")
                {
                    soldProductsMonthlyReport();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }

        /// <summary>
        /// The layout is loaded before SetParameters so that the FromDate and ToDate names can be
        /// matched against the parameters the loaded definition declares.
        /// </summary>
        private void salesSummaryReport()
        {
            var connectionString = ConfigurationManager.AppSettings["DatabaseString"];

            var objectDC = new SalesInvoiceHeaderDC(connectionString);

            var objectBC = objectDC.GetAllByDates(FromDate, ToDate);

            // Embedded resource names follow the default namespace plus folder plus file name, so
            // renaming or moving the RDLC file changes this string.
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SalesManagement.App.Reports.SalesSummaryReport.rdlc"))
            {
                this.reportViewer1.LocalReport.LoadReportDefinition(stream);
            }

            // "DataSet1" must equal the dataset name declared inside the RDLC, or the report has
            // no data to bind.
            var reportDataSource = new ReportDataSource("DataSet1", objectBC);

            // Clearing first leaves exactly one data source bound, even if the viewer held sources
            // from an earlier load.
            this.reportViewer1.LocalReport.DataSources.Clear();
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);

            // Pass the selected dates as parameters to the report
            var parameters = new ReportParameter[]
            {
                new ReportParameter("FromDate", FromDate),
                new ReportParameter("ToDate", ToDate)
            };

            this.reportViewer1.LocalReport.SetParameters(parameters);

            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Runs the same header query as the summary report; only the embedded layout differs.
        /// </summary>
        private void salesMonthlyReport()
        {
            var connectionString = ConfigurationManager.AppSettings["DatabaseString"];

            var objectDC = new SalesInvoiceHeaderDC(connectionString);

            var objectBC = objectDC.GetAllByDates(FromDate, ToDate);

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SalesManagement.App.Reports.SalesMonthlyReport.rdlc"))
            {
                this.reportViewer1.LocalReport.LoadReportDefinition(stream);
            }

            var reportDataSource = new ReportDataSource("DataSet1", objectBC);

            this.reportViewer1.LocalReport.DataSources.Clear();
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);

            // Pass the selected dates as parameters to the report
            var parameters = new ReportParameter[]
            {
                new ReportParameter("FromDate", FromDate),
                new ReportParameter("ToDate", ToDate)
            };

            this.reportViewer1.LocalReport.SetParameters(parameters);

            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Uses the invoice detail data class and returns a DataTable, bound under the name this
        /// layout declares.
        /// </summary>
        private void soldProductsMonthlyReport()
        {
            var connectionString = ConfigurationManager.AppSettings["DatabaseString"];

            var objectDC = new SalesInvoiceDetailDC(connectionString);

            var dataTable = objectDC.GetAllDataTable(FromDate, ToDate);

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("SalesManagement.App.Reports.SoldProductsMonthlyReport.rdlc"))
            {
                this.reportViewer1.LocalReport.LoadReportDefinition(stream);
            }

            var reportDataSource = new ReportDataSource("DataSetSoldProductsMonthlyReport", dataTable);

            this.reportViewer1.LocalReport.DataSources.Clear();
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource);

            // Pass the selected dates as parameters to the report
            var parameters = new ReportParameter[]
            {
                new ReportParameter("FromDate", FromDate),
                new ReportParameter("ToDate", ToDate)
            };

            this.reportViewer1.LocalReport.SetParameters(parameters);

            this.reportViewer1.RefreshReport();
        }

        private void salesInvoiceReport()
        {
            // Sources are cleared and local processing set before anything is loaded, so no
            // earlier binding remains.
            this.reportViewer1.LocalReport.DataSources.Clear();
            this.reportViewer1.ProcessingMode = ProcessingMode.Local;

            var connectionString = ConfigurationManager.AppSettings["DatabaseString"];

            var objectDC = new SalesInvoiceHeaderDC(connectionString);

            // The invoice row drives everything below; an id with no matching row makes Rows[0]
            // throw, which Load reports in a message box.
            var dtInvoice = objectDC.GetByIdDataTable(InvoiceID);

            // The InvoiceReport column holds the layout file name appended to the resource prefix,
            // e.g. "InvoiceA.rdlc" gives "SalesManagement.App.Reports.InvoiceA.rdlc"; when it is
            // empty the form closes before any report is loaded.
            if (dtInvoice.Rows[0]["InvoiceReport"].ToString() == "")
            {
                MessageBox.Show("No Invoice Report defined for this invoice.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream($"SalesManagement.App.Reports.{dtInvoice.Rows[0]["InvoiceReport"].ToString()}"))
            {
                this.reportViewer1.LocalReport.LoadReportDefinition(stream);
            }

            reportViewer1.LocalReport.EnableExternalImages = true;

            // The logo table is bound in every case so the DataSetLogo source exists; with no logo
            // path it has no columns and no rows, otherwise one row holding the whole file as a
            // byte array.
            DataTable dtLogo = new DataTable();
            if (dtInvoice.Rows[0]["InvoiceLogoPath"].ToString() != "")
            {
                var data = File.ReadAllBytes(dtInvoice.Rows[0]["InvoiceLogoPath"].ToString());
                dtLogo.Columns.Add("Logo", typeof(byte[]));
                dtLogo.Rows.Add(data);
            }

            var reportDataSourceLogo = new ReportDataSource("DataSetLogo", dtLogo);
            var reportDataSourceSalesInvoice = new ReportDataSource("DataSetSalesInvoice", dtInvoice);

            this.reportViewer1.LocalReport.DataSources.Add(reportDataSourceLogo);            
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSourceSalesInvoice);

            // Both export branches write the same file; the only difference is that EmailReport
            // "Y" suppresses the confirmation box inside ExportReportToFile. For example, export
            // path C:\Invoices, InvoiceRef "INV-1" and customer "CustomerA" give
            // C:\Invoices\INV-1-CustomerA.pdf.
            if(ExportReport == "Y" && EmailReport == "N")
            {                
                ExportReportToFile(ExportFormat.Pdf, Path.Combine(dtInvoice.Rows[0]["InvoiceExportPath"].ToString(), InvoiceRef + "-" + dtInvoice.Rows[0]["CustomerName"].ToString() + ".pdf"));
                // Export renders the local report directly, so RefreshReport is never called and
                // the form closes without being displayed.
                Close();
            }
            else if (ExportReport == "Y" && EmailReport == "Y")
            {
                string path = Path.Combine(dtInvoice.Rows[0]["InvoiceExportPath"].ToString(), InvoiceRef + "-" + dtInvoice.Rows[0]["CustomerName"].ToString() + ".pdf");

                ExportReportToFile(ExportFormat.Pdf, path);

                Close();
            }
            else
            {
                this.reportViewer1.RefreshReport();
            }

        }

        /// <summary>
        /// Each value maps to a rendering extension name passed to LocalReport.Render: "PDF" or
        /// "EXCELOPENXML".
        /// </summary>
        private enum ExportFormat
        {
            Pdf,
            Excel
        }

        /// <summary>
        /// Renders the bound local report to bytes, creates the target directory if needed and
        /// writes the file. Errors are shown in a message box rather than thrown, so a caller's
        /// following Close still runs after a failed export.
        /// </summary>
        private void ExportReportToFile(ExportFormat format, string filePath)
        {
            try
            {
                string mimeType, encoding, fileNameExtension;
                string[] streams;
                Warning[] warnings;
                byte[] bytes;

                // Render the report in PDF or Excel format
                string renderFormat = format == ExportFormat.Pdf ? "PDF" : "EXCELOPENXML";

                // The null device-info argument renders with the format's default settings; the
                // out values are filled but not used.
                bytes = this.reportViewer1.LocalReport.Render(
                    renderFormat, null, out mimeType, out encoding, out fileNameExtension, out streams, out warnings);

                string directoryPath = Path.GetDirectoryName(filePath);

                // chech if directiory exists if not create directory
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // Write the file to the specified path
                File.WriteAllBytes(filePath, bytes);

                // The confirmation appears only for a plain export; during the email flow the file
                // is written silently.
                if (EmailReport == "N")
                { 
                    // Notify user
                    MessageBox.Show(
                        $"Report exported to:\n{filePath}",
                        "Export Complete",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    $"Error exporting report: {ex.Message}",
                    "Export Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the dialog filter, default extension and suggested name from the format, e.g.
        /// "Sales" with Pdf suggests "Sales.pdf". The export runs only when the user confirms with
        /// OK; cancelling writes nothing.
        /// </summary>
        private void ExportReportWithSaveDialog(ExportFormat format, string fileName)
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                // Set file filter based on format
                if (format == ExportFormat.Pdf)
                {
                    saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
                    saveFileDialog.DefaultExt = "pdf";
                    saveFileDialog.FileName = fileName + ".pdf";
                }
                else
                {
                    saveFileDialog.Filter = "Excel files (*.xlsx)|*.xlsx";
                    saveFileDialog.DefaultExt = "xlsx";
                    saveFileDialog.FileName = fileName + ".xlsx";
                }

                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    ExportReportToFile(format, saveFileDialog.FileName);
                }
            }
        }

    }
}
