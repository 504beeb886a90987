/*
 * Holds one product's record: category id, name, retail price, VAT rate and audit fields. A new
 * instance starts with empty name and creator, Status 1, and construction-time UTC stamps.
 */
using System;

namespace SalesManagement.BusinessLibrary
{
    public class ProductBC
    {
        public int ProductId { get; set; }
        public int ProductCategoryId { get; set; }
        public string ProductName { get; set; } = "";
        public decimal UnitRetailPrice { get; set; }
        public decimal VatPercentage { get; set; }
        /// <summary>
        /// An int flag rather than a bool, starting at 1.
        /// </summary>
        public int VatInclusive { get; set; } = 1;
        public string CreatedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string CreatedBy { get; set; } = "";
        public string ModifiedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string ModifiedBy { get; set; }
        public int Status { get; set; } = 1;
    }
}
