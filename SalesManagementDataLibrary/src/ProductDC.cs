/*
 * Handles SQLite storage for products, turning ProductBC objects into Product rows and back with
 * parameterized commands. Each product carries a ProductCategoryId, and besides the name search a
 * second list method selects by that id. Each public method opens and closes its own connection
 * from the stored string, so calls are independent of one another. Inserts and updates validate,
 * timestamp and bind through the same helper, and every read builds objects with MapProduct.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SalesManagement.BusinessLibrary;

namespace SalesManagement.DataLibrary
{
    public class ProductDC
    {
        private readonly string _connectionString;

        public ProductDC(string connectionString)
        {
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        /// <summary>
        /// Returns the new ProductId. ProductName and CreatedBy must be non-blank. When CreatedOn
        /// is blank it is filled with the current UTC time in round-trip format, which changes the
        /// caller's object. ProductCategoryId is passed through without a check here.
        /// </summary>
        public int Add(ProductBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (string.IsNullOrWhiteSpace(c.ProductName))
                throw new ArgumentException("ProductName is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedBy))
                throw new ArgumentException("CreatedBy is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedOn))
                c.CreatedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                const string sql = @"
INSERT INTO Product
(ProductName, ProductCategoryId, UnitRetailPrice, VatPercentage, VatInclusive, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, Status)
VALUES
(@ProductName, @ProductCategoryId, @UnitRetailPrice, @VatPercentage, @VatInclusive, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Status);
SELECT last_insert_rowid();";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindProductParameters(cmd, c);
                    // The SELECT after the INSERT shares this connection, which last_insert_rowid
                    // needs. Its 64-bit result is narrowed by Convert.ToInt32, which throws if it
                    // exceeds int.MaxValue.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Writes every column of the product with the given ProductId, creation fields included,
        /// so pass an object whose CreatedOn and CreatedBy hold the stored values, e.g. one from
        /// GetById. Returns true only when a row matched.
        /// </summary>
        public bool Update(ProductBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (c.ProductId <= 0)
                throw new ArgumentException("ProductId must be set for update.");
            if (string.IsNullOrWhiteSpace(c.ProductName))
                throw new ArgumentException("ProductName is required.");
            // The object's ModifiedOn is set to the current UTC time.
            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                const string sql = @"
UPDATE Product SET
  ProductName = @ProductName,
  ProductCategoryId = @ProductCategoryId,
  UnitRetailPrice = @UnitRetailPrice,
  VatPercentage = @VatPercentage,
  VatInclusive = @VatInclusive,
  CreatedOn = @CreatedOn,
  CreatedBy = @CreatedBy,
  ModifiedOn = @ModifiedOn,
  ModifiedBy = @ModifiedBy,
  Status = @Status
WHERE ProductId = @ProductId;";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindProductParameters(cmd, c);
                    cmd.Parameters.AddWithValue("@ProductId", c.ProductId);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// False when no product has this id.
        /// </summary>
        public bool Delete(int ProductId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "DELETE FROM Product WHERE ProductId = @ProductId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ProductId", ProductId);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }

        // helper used by Add/Update
        private static void BindProductParameters(SQLiteCommand cmd, ProductBC c)
        {
            // Placeholders bound here serve both the INSERT and the UPDATE, so a renamed column
            // must change in both statements and here. Price and VAT values go in as they are;
            // only ModifiedOn and ModifiedBy switch null to DBNull.Value.
            cmd.Parameters.AddWithValue("@ProductName", c.ProductName);
            cmd.Parameters.AddWithValue("@ProductCategoryId", c.ProductCategoryId);
            cmd.Parameters.AddWithValue("@UnitRetailPrice", c.UnitRetailPrice);
            cmd.Parameters.AddWithValue("@VatPercentage", c.VatPercentage);
            cmd.Parameters.AddWithValue("@VatInclusive", c.VatInclusive);
            cmd.Parameters.AddWithValue("@CreatedOn", c.CreatedOn);
            cmd.Parameters.AddWithValue("@CreatedBy", c.CreatedBy);
            cmd.Parameters.AddWithValue("@ModifiedOn", (object)c.ModifiedOn ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", (object)c.ModifiedBy ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Status", c.Status);
        }

        public ProductBC GetById(int ProductId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "SELECT * FROM Product WHERE ProductId = @ProductId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ProductId", ProductId);
                    // Null when nothing matches; at most one row is read.
                    using (var r = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                    {
                        if (!r.Read()) return null;
                        return MapProduct(r);
                    }
                }
            }
        }
        /// <summary>
        /// Returns products sorted by ProductName. A blank or null name returns all of them, and
        /// any other name returns only those containing it, e.g. "pen" becomes "%pen%" and matches
        /// "ballpoint pens".
        /// </summary>
        public List<ProductBC> GetAll(string name)
        {
            string sql = @"SELECT * FROM Product ";

            bool filterByName = !string.IsNullOrWhiteSpace(name);

            if (filterByName)
            {
                sql += @"WHERE ProductName LIKE @Name ";
                name = "%" + name + "%"; // add wildcards here
            }

            sql += "ORDER BY ProductName;";

            var list = new List<ProductBC>();
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    // Bound only alongside the WHERE clause added above.
                    if (filterByName)
                    cmd.Parameters.AddWithValue("@Name", name);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read()) list.Add(MapProduct(r));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Returns all products in one category, sorted by ProductName. An unknown id gives an
        /// empty list, not null.
        /// </summary>
        public List<ProductBC> GetAllByProductCategoryId(int ProductCategoryId)
        {
            string sql = @"SELECT * FROM Product WHERE ProductCategoryId = @ProductCategoryId ";

            sql += "ORDER BY ProductName;";

            var list = new List<ProductBC>();
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ProductCategoryId", ProductCategoryId);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read()) list.Add(MapProduct(r));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Columns are found by name, so the SELECT * column order does not matter. UnitRetailPrice
        /// and VatPercentage are read with GetDecimal and VatInclusive as an int, and only
        /// ModifiedOn and ModifiedBy are checked for NULL.
        /// </summary>
        private static ProductBC MapProduct(SQLiteDataReader r)
        {
            return new ProductBC
            {
                ProductId = r.GetInt32(r.GetOrdinal("ProductId")),
                ProductName = r.GetString(r.GetOrdinal("ProductName")),
                ProductCategoryId = r.GetInt32(r.GetOrdinal("ProductCategoryId")),
                UnitRetailPrice = r.GetDecimal(r.GetOrdinal("UnitRetailPrice")),
                VatPercentage = r.GetDecimal(r.GetOrdinal("VatPercentage")),
                VatInclusive = r.GetInt32(r.GetOrdinal("VatInclusive")),
                CreatedOn = r.GetString(r.GetOrdinal("CreatedOn")),
                CreatedBy = r.GetString(r.GetOrdinal("CreatedBy")),
                ModifiedOn = GetNullableString(r, "ModifiedOn"),
                ModifiedBy = GetNullableString(r, "ModifiedBy"),
                Status = r.GetInt32(r.GetOrdinal("Status"))
            };
        }

        /// <summary>
        /// A NULL column becomes null, pairing with the DBNull.Value used when binding.
        /// </summary>
        private static string GetNullableString(SQLiteDataReader r, string col)
        {
            var i = r.GetOrdinal(col);
            return r.IsDBNull(i) ? null : r.GetString(i);
        }
    }
}
