/*
 * Carries one customer's fields as plain settable properties. Only the name, the audit fields and
 * the status have defaults.
 */
using System;

namespace SalesManagement.BusinessLibrary
{
    /// <summary>
    /// Customer record; the address and contact fields are optional and stay null unless set.
    /// </summary>
    public class CustomerBC
    {
        public int CustomerId { get; set; }
        public string CustomerName { get; set; } = "";
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        public string Address4 { get; set; }
        public string PostCode { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
        public string Website { get; set; }
        /// <summary>
        /// Both stamps are taken at construction from the UTC clock in round-trip ISO 8601 text
        /// (the "o" format), so they end in Z.
        /// </summary>
        public string CreatedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string CreatedBy { get; set; } = "";
        public string ModifiedOn { get; set; } = DateTime.UtcNow.ToString("o");
        public string ModifiedBy { get; set; }
        public int Status { get; set; } = 1;
    }
}
