/*
 * Holds one invoice header: number and date, company and customer ids, the customer's name and
 * address stored on the invoice, amounts, references and a note. Lines point back to it through
 * SalesInvoiceHeaderId, and nothing here sums them.
 */
using System;

namespace SalesManagement.BusinessLibrary
{
    public class SalesInvoiceHeaderBC
    {
        public int SalesInvoiceHeaderId { get; set; }
        public int InvoiceNo { get; set; }
        /// <summary>
        /// Plain text starting empty, not a DateTime, so no date format is enforced here.
        /// </summary>
        public string InvoiceDate { get; set; } = "";
        public int CompanyId { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; } = "";
        public string CustomerAddress1 { get; set; }
        public string CustomerAddress2 { get; set; }
        public string CustomerAddress3 { get; set; }
        public string CustomerAddress4 { get; set; }
        public string CustomerPostCode { get; set; }
        /// <summary>
        /// The only nullable amount, with no initializer, so it starts null while InvoiceAmount and
        /// VatAmount start at 0.
        /// </summary>
        public decimal? InvoiceSubAmount { get; set; }
        public decimal InvoiceAmount { get; set; }
        public decimal VatAmount { get; set; }
        public string CreatedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string CreatedBy { get; set; } = "";
        public string ModifiedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string ModifiedBy { get; set; }
        public int Status { get; set; } = 1;
        /// <summary>
        /// A text flag that starts as "N".
        /// </summary>
        public string Locked { get; set; } = "N";
        public string InvoiceRef { get; set; }
        public string CustomerRef { get; set; }
        public string Note { get; set; }
    }
}
