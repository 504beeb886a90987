/*
 * Holds one company's record as plain settable properties: address and contact text, invoice logo,
 * report and export settings, a SalesInvoiceNo value, an invoice footer and mail-sending settings.
 * There is no behaviour here. The initializers give a new instance empty strings for several text
 * fields, a Status of 1 and audit timestamps.
 */
using System;

namespace SalesManagement.BusinessLibrary
{
    public class CompanyBC
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; } = "";
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string PostCode { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        public string InvoiceLogoPath { get; set; } = "";
        public string InvoiceReport { get; set; } = "";
        public string InvoiceExportPath { get; set; } = "";
        /// <summary>
        /// Each new instance stamps itself with the current UTC time in the round-trip "o" text
        /// format, so CreatedOn and ModifiedOn start nearly equal.
        /// </summary>
        public string CreatedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string CreatedBy { get; set; } = "";
        public string ModifiedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string ModifiedBy { get; set; }
        public int Status { get; set; } = 1;
        public int SalesInvoiceNo { get; set; }
        public string InvoiceFooter { get; set; }
        public string SmtpServer { get; set; } = "";
        /// <summary>
        /// Declared nullable, yet a new instance starts at 0, so it is null only when a caller
        /// assigns null.
        /// </summary>
        public int? Port { get; set; } = 0;
        public string FromEmail { get; set; } = "";
        public string Password { get; set; } = "";
    }
}
