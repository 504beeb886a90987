/*
 * Holds one invoice line, tied to its header by SalesInvoiceHeaderId. It carries the product and
 * category ids with their names alongside, plus quantity, prices, VAT settings and line totals.
 * Nothing here computes those amounts; each holds whatever a caller assigns.
 */
using System;

namespace SalesManagement.BusinessLibrary
{
    public class SalesInvoiceDetailBC
    {
        public int SalesInvoiceDetailId { get; set; }
        public int SalesInvoiceHeaderId { get; set; }
        public int ProductCategoryId { get; set; }
        public string ProductCategoryName { get; set; } = "";
        public int ProductId { get; set; }
        public string ProductName { get; set; } = "";
        public decimal Qty { get; set; }
        public decimal RetailUnitPrice { get; set; }
        public decimal VatPercentage { get; set; }
        /// <summary>
        /// Unlike ProductBC, this field has no initializer, so a new line starts at 0.
        /// </summary>
        public int VatInclusive { get; set; }
        public decimal VatUnitPrice { get; set; }
        public decimal RetailPriceLineTotal { get; set; }
        public decimal VatAmountLineTotal { get; set; }
        public string CreatedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string CreatedBy { get; set; } = "";
        public string ModifiedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string ModifiedBy { get; set; }
    }
}
