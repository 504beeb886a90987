/*
 * Pairs a customer id with its name, with no defaults.
 */
namespace SalesManagement.BusinessLibrary
{
    public class CustomerItem
    {
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
    }
}
