/*
 * Holds one product category's name and audit fields. A new instance starts with Status 1, empty
 * name and creator, and both timestamps set to construction-time UTC.
 */
using System;

namespace SalesManagement.BusinessLibrary
{
    public class ProductCategoryBC
    {
        public int ProductCategoryId { get; set; }
        public string ProductCategoryName { get; set; } = "";
        public string CreatedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string CreatedBy { get; set; } = "";
        public string ModifiedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string ModifiedBy { get; set; }
        public int Status { get; set; } = 1;
    }
}
