/*
 * Checks the master-data classes for company, customer, product category and product, each against
 * a fresh TestDatabase. Each class gets a full round trip, a name search by contained text
 * returned in name order, and checks on the messages for refused input. The search ignores case,
 * since lowercase filter text matches capitalised names, and an empty or null filter lists
 * everything. Update and Delete report an absent row as false, while absent required values throw
 * ArgumentException.
 */
using System;
using System.Linq;
using SalesManagement.BusinessLibrary;
using SalesManagement.DataLibrary;
using Xunit;

namespace SalesManagement.Tests
{
    public class CompanyDCTests
    {
        [Fact]
        public void Add_GetById_Update_Delete_round_trip()
        {
            using var db = new TestDatabase();
            var dc = new CompanyDC(db.ConnectionString);

            // Address1 is never set here, so it reads back as null and not as empty text.
            int id = dc.Add(new CompanyBC { CompanyName = "Acme", CreatedBy = "tester", Port = 25, SmtpServer = "mail.test" });
            var company = dc.GetById(id);
            Assert.Equal("Acme", company.CompanyName);
            Assert.Equal(25, company.Port);
            Assert.Equal("mail.test", company.SmtpServer);
            Assert.Null(company.Address1);

            company.CompanyName = "Acme Ltd";
            // The rename persists through Update and is seen on the next GetById.
            Assert.True(dc.Update(company));
            Assert.Equal("Acme Ltd", dc.GetById(id).CompanyName);

            Assert.True(dc.Delete(id));
            Assert.Null(dc.GetById(id));
            // Deleting an already deleted company gives false.
            Assert.False(dc.Delete(id));
        }

        [Fact]
        public void Update_of_an_unknown_id_gives_false()
        {
            using var db = new TestDatabase();
            // An id with no row is reported as false, not thrown.
            Assert.False(new CompanyDC(db.ConnectionString).Update(new CompanyBC { CompanyId = 99, CompanyName = "X", CreatedBy = "t" }));
        }

        [Fact]
        public void GetAll_matches_names_containing_the_text_in_name_order()
        {
            using var db = new TestDatabase();
            var dc = new CompanyDC(db.ConnectionString);
            foreach (var name in new[] { "Zeta Widgets", "Alpha Widgets", "Gamma Tools" })
                dc.Add(new CompanyBC { CompanyName = name, CreatedBy = "tester" });

            // An empty filter gives every company in name order. "widget" matches both Widgets
            // names despite the case difference and leaves Gamma Tools out.
            Assert.Equal(new[] { "Alpha Widgets", "Gamma Tools", "Zeta Widgets" }, dc.GetAll("").Select(c => c.CompanyName));
            Assert.Equal(new[] { "Alpha Widgets", "Zeta Widgets" }, dc.GetAll("widget").Select(c => c.CompanyName));
        }

        [Fact]
        public void Required_fields_are_refused()
        {
            using var db = new TestDatabase();
            var dc = new CompanyDC(db.ConnectionString);
            Assert.Equal("CompanyName is required.", Assert.Throws<ArgumentException>(() => dc.Add(new CompanyBC { CreatedBy = "t" })).Message);
            Assert.Equal("CreatedBy is required.", Assert.Throws<ArgumentException>(() => dc.Add(new CompanyBC { CompanyName = "A" })).Message);
            // Update without CompanyId throws ArgumentException, and a null company throws
            // ArgumentNullException.
            Assert.Throws<ArgumentException>(() => dc.Update(new CompanyBC { CompanyName = "A" }));
            Assert.Throws<ArgumentNullException>(() => dc.Add(null));
            // None of the refused calls left a row behind. COUNT comes back as a long, hence 0L.
            Assert.Equal(0L, db.Scalar("SELECT COUNT(*) FROM Company"));
        }
    }

    public class CustomerDCTests
    {
        [Fact]
        public void Add_GetById_Update_Delete_round_trip()
        {
            using var db = new TestDatabase();
            var dc = new CustomerDC(db.ConnectionString);

            // Status is never set on the object, yet it reads back as 1.
            int id = dc.Add(new CustomerBC { CustomerName = "Bob", Address1 = "1 Road", PostCode = "AB1", CreatedBy = "tester" });
            var customer = dc.GetById(id);
            Assert.Equal("Bob", customer.CustomerName);
            Assert.Equal("1 Road", customer.Address1);
            Assert.Null(customer.Address2);
            Assert.Equal(1, customer.Status);

            // Setting Address1 to null must clear the stored value, not keep the old one.
            customer.Address1 = null;
            customer.Email = "bob@example.test";
            Assert.True(dc.Update(customer));
            var updated = dc.GetById(id);
            Assert.Null(updated.Address1);
            Assert.Equal("bob@example.test", updated.Email);

            Assert.True(dc.Delete(id));
            // After Delete, GetById gives null.
            Assert.Null(dc.GetById(id));
        }

        [Fact]
        public void Update_of_an_unknown_id_gives_false()
        {
            using var db = new TestDatabase();
            // An unknown id gives false.
            Assert.False(new CustomerDC(db.ConnectionString).Update(new CustomerBC { CustomerId = 5, CustomerName = "X", CreatedBy = "t" }));
        }

        [Fact]
        public void GetAll_matches_names_containing_the_text_in_name_order()
        {
            using var db = new TestDatabase();
            db.AddCustomer("Mary Ann");
            db.AddCustomer("Anne");
            db.AddCustomer("Zed");

            var dc = new CustomerDC(db.ConnectionString);
            // A null filter lists everyone. "ann" matches both at the start of Anne and inside
            // Mary Ann, so matching is not prefix-only.
            Assert.Equal(new[] { "Anne", "Mary Ann", "Zed" }, dc.GetAll(null).Select(c => c.CustomerName));
            Assert.Equal(new[] { "Anne", "Mary Ann" }, dc.GetAll("ann").Select(c => c.CustomerName));
        }

        [Fact]
        public void Required_fields_are_refused()
        {
            using var db = new TestDatabase();
            var dc = new CustomerDC(db.ConnectionString);
            // A name of only whitespace counts as absent.
            Assert.Equal("CustomerName is required.", Assert.Throws<ArgumentException>(() => dc.Add(new CustomerBC { CustomerName = " ", CreatedBy = "t" })).Message);
            Assert.Equal("CreatedBy is required.", Assert.Throws<ArgumentException>(() => dc.Add(new CustomerBC { CustomerName = "A" })).Message);
            // Update without CustomerId is refused before any lookup.
            Assert.Equal("CustomerId must be set for update.", Assert.Throws<ArgumentException>(() => dc.Update(new CustomerBC { CustomerName = "A" })).Message);
        }
    }

    public class ProductCategoryDCTests
    {
        [Fact]
        public void Add_GetById_Update_Delete_round_trip()
        {
            using var db = new TestDatabase();
            var dc = new ProductCategoryDC(db.ConnectionString);

            // Only the name and CreatedBy are needed for a category.
            int id = dc.Add(new ProductCategoryBC { ProductCategoryName = "Paper", CreatedBy = "tester" });
            var category = dc.GetById(id);
            Assert.Equal("Paper", category.ProductCategoryName);

            category.ProductCategoryName = "Card";
            Assert.True(dc.Update(category));
            Assert.Equal("Card", dc.GetById(id).ProductCategoryName);

            Assert.True(dc.Delete(id));
            Assert.Null(dc.GetById(id));
            // Update of a deleted category gives false.
            Assert.False(dc.Update(category));
        }

        [Fact]
        public void GetAll_matches_names_containing_the_text_in_name_order()
        {
            using var db = new TestDatabase();
            var dc = new ProductCategoryDC(db.ConnectionString);
            foreach (var name in new[] { "Pens", "Paper", "Chairs" })
                dc.Add(new ProductCategoryBC { ProductCategoryName = name, CreatedBy = "tester" });

            Assert.Equal(new[] { "Chairs", "Paper", "Pens" }, dc.GetAll("").Select(c => c.ProductCategoryName));
            // "p" matches Paper and Pens but not Chairs, which has no p.
            Assert.Equal(new[] { "Paper", "Pens" }, dc.GetAll("p").Select(c => c.ProductCategoryName));
        }

        [Fact]
        public void Required_fields_are_refused()
        {
            using var db = new TestDatabase();
            var dc = new ProductCategoryDC(db.ConnectionString);
            // Each Add leaves out one required field, and the message names it.
            Assert.Equal("ProductCategoryName is required.", Assert.Throws<ArgumentException>(() => dc.Add(new ProductCategoryBC { CreatedBy = "t" })).Message);
            Assert.Equal("CreatedBy is required.", Assert.Throws<ArgumentException>(() => dc.Add(new ProductCategoryBC { ProductCategoryName = "A" })).Message);
            Assert.Equal("ProductCategoryId must be set for update.", Assert.Throws<ArgumentException>(() => dc.Update(new ProductCategoryBC { ProductCategoryName = "A" })).Message);
        }
    }

    public class ProductDCTests
    {
        /// <summary>
        /// Gives a product with every required field set, so each test varies only the name and
        /// category. VatInclusive moves between 0 and 1 in the round trip.
        /// </summary>
        private static ProductBC Product(string name, int categoryId) =>
            new ProductBC { ProductName = name, ProductCategoryId = categoryId, UnitRetailPrice = 12.34m, VatPercentage = 17.5m, VatInclusive = 0, CreatedBy = "tester" };

        [Fact]
        public void Add_GetById_Update_Delete_round_trip()
        {
            using var db = new TestDatabase();
            var dc = new ProductDC(db.ConnectionString);

            int id = dc.Add(Product("Pen", 1));
            var product = dc.GetById(id);
            Assert.Equal("Pen", product.ProductName);
            Assert.Equal(12.34m, product.UnitRetailPrice);
            Assert.Equal(17.5m, product.VatPercentage);
            // The decimal price and VAT rate come back exactly as given.
            Assert.Equal(0, product.VatInclusive);

            product.UnitRetailPrice = 9.99m;
            product.VatInclusive = 1;
            // Price and the VAT flag change together, and both re-reads must show the new values.
            Assert.True(dc.Update(product));
            Assert.Equal(9.99m, dc.GetById(id).UnitRetailPrice);
            Assert.Equal(1, dc.GetById(id).VatInclusive);

            Assert.True(dc.Delete(id));
            Assert.Null(dc.GetById(id));
            // Update of a deleted product gives false.
            Assert.False(dc.Update(product));
        }

        [Fact]
        public void GetAll_and_GetAllByProductCategoryId_list_in_name_order()
        {
            using var db = new TestDatabase();
            var dc = new ProductDC(db.ConnectionString);
            dc.Add(Product("Stapler", 1));
            dc.Add(Product("Pencil", 1));
            dc.Add(Product("Spencer Chair", 2));

            Assert.Equal(new[] { "Pencil", "Spencer Chair", "Stapler" }, dc.GetAll("").Select(p => p.ProductName));
            // "pen" matches Pencil and, inside the word, Spencer Chair, but not Stapler.
            Assert.Equal(new[] { "Pencil", "Spencer Chair" }, dc.GetAll("pen").Select(p => p.ProductName));
            // The category filter keeps name order. Category 3 has no products and gives an empty
            // list.
            Assert.Equal(new[] { "Pencil", "Stapler" }, dc.GetAllByProductCategoryId(1).Select(p => p.ProductName));
            Assert.Empty(dc.GetAllByProductCategoryId(3));
        }

        [Fact]
        public void Required_fields_are_refused()
        {
            using var db = new TestDatabase();
            var dc = new ProductDC(db.ConnectionString);
            // An empty name is refused even though the helper sets every other field.
            Assert.Equal("ProductName is required.", Assert.Throws<ArgumentException>(() => dc.Add(Product("", 1))).Message);
            // With only a name set, the CreatedBy check is the one that fires.
            Assert.Equal("CreatedBy is required.", Assert.Throws<ArgumentException>(() => dc.Add(new ProductBC { ProductName = "A" })).Message);
            // The helper never sets ProductId, so Update refuses the product.
            Assert.Equal("ProductId must be set for update.", Assert.Throws<ArgumentException>(() => dc.Update(Product("A", 1))).Message);
        }
    }
}
