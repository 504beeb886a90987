/*
 * Persists product categories in the SQLite ProductCategory table, each operation through
 * parameterized SQL: insert, update, delete, fetch by id and list with an optional name filter.
 * Every public method uses a short-lived connection built from the one stored string, so there is
 * no other shared state. Writes share BindProductCategoryParameters and reads share
 * MapProductCategory, keeping the six data columns consistent in both directions.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SalesManagement.BusinessLibrary;

namespace SalesManagement.DataLibrary
{
    public class ProductCategoryDC
    {
        private readonly string _connectionString;

        public ProductCategoryDC(string connectionString)
        {
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        /// <summary>
        /// Gives back the id SQLite assigned to the new category. ProductCategoryName and CreatedBy
        /// are required. A blank CreatedOn is set to the current UTC time on the caller's object
        /// before the row is written.
        /// </summary>
        public int Add(ProductCategoryBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (string.IsNullOrWhiteSpace(c.ProductCategoryName))
                throw new ArgumentException("ProductCategoryName is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedBy))
                throw new ArgumentException("CreatedBy is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedOn))
                c.CreatedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                const string sql = @"
INSERT INTO ProductCategory
(ProductCategoryName, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, Status)
VALUES
(@ProductCategoryName, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Status);
SELECT last_insert_rowid();";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindProductCategoryParameters(cmd, c);
                    // last_insert_rowid is tracked per connection, so it must run in this command
                    // on this connection to see the INSERT just made.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Replaces all stored columns, CreatedOn and CreatedBy too, for the row matching
        /// ProductCategoryId, which must be positive. Returns false if no such row exists.
        /// ModifiedOn on the object is set before the statement runs, so it changes either way.
        /// </summary>
        public bool Update(ProductCategoryBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (c.ProductCategoryId <= 0)
                throw new ArgumentException("ProductCategoryId must be set for update.");
            if (string.IsNullOrWhiteSpace(c.ProductCategoryName))
                throw new ArgumentException("ProductCategoryName is required.");
            // ModifiedOn is always set to the current UTC time.
            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                const string sql = @"
UPDATE ProductCategory SET
  ProductCategoryName = @ProductCategoryName,
  CreatedOn = @CreatedOn,
  CreatedBy = @CreatedBy,
  ModifiedOn = @ModifiedOn,
  ModifiedBy = @ModifiedBy,
  Status = @Status
WHERE ProductCategoryId = @ProductCategoryId;";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindProductCategoryParameters(cmd, c);
                    // Only the WHERE clause needs the id, so it is bound here rather than in the
                    // shared helper.
                    cmd.Parameters.AddWithValue("@ProductCategoryId", c.ProductCategoryId);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// Reports whether a row was deleted; an unknown id returns false rather than throwing.
        /// </summary>
        public bool Delete(int ProductCategoryId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "DELETE FROM ProductCategory WHERE ProductCategoryId = @ProductCategoryId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ProductCategoryId", ProductCategoryId);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }

        // helper used by Add/Update
        private static void BindProductCategoryParameters(SQLiteCommand cmd, ProductCategoryBC c)
        {
            // Each name here pairs with a placeholder in both Add's and Update's SQL. ModifiedOn
            // and ModifiedBy go in as SQL NULL when unset.
            cmd.Parameters.AddWithValue("@ProductCategoryName", c.ProductCategoryName);
            cmd.Parameters.AddWithValue("@CreatedOn", c.CreatedOn);
            cmd.Parameters.AddWithValue("@CreatedBy", c.CreatedBy);
            cmd.Parameters.AddWithValue("@ModifiedOn", (object)c.ModifiedOn ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", (object)c.ModifiedBy ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Status", c.Status);
        }

        public ProductCategoryBC GetById(int ProductCategoryId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "SELECT * FROM ProductCategory WHERE ProductCategoryId = @ProductCategoryId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@ProductCategoryId", ProductCategoryId);
                    // No match yields null; only one row is read.
                    using (var r = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                    {
                        if (!r.Read()) return null;
                        return MapProductCategory(r);
                    }
                }
            }
        }
        /// <summary>
        /// Results are ordered by ProductCategoryName. A blank or null name lists every category,
        /// and any other name lists only those containing it, e.g. "tool" is sent as "%tool%" and
        /// matches "garden tools".
        /// </summary>
        public List<ProductCategoryBC> GetAll(string name)
        {
            string sql = @"SELECT * FROM ProductCategory ";

            bool filterByName = !string.IsNullOrWhiteSpace(name);

            if (filterByName)
            {
                sql += @"WHERE ProductCategoryName LIKE @Name ";
                name = "%" + name + "%"; // add wildcards here
            }

            sql += "ORDER BY ProductCategoryName;";

            var list = new List<ProductCategoryBC>();
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    // The parameter exists only when the filter does, matching the SQL built
                    // above.
                    if (filterByName)
                    cmd.Parameters.AddWithValue("@Name", name);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read()) list.Add(MapProductCategory(r));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Maps by column name, so the SELECT * column order is irrelevant. Only ModifiedOn and
        /// ModifiedBy are checked for NULL before reading.
        /// </summary>
        private static ProductCategoryBC MapProductCategory(SQLiteDataReader r)
        {
            return new ProductCategoryBC
            {
                ProductCategoryId = r.GetInt32(r.GetOrdinal("ProductCategoryId")),
                ProductCategoryName = r.GetString(r.GetOrdinal("ProductCategoryName")),
                CreatedOn = r.GetString(r.GetOrdinal("CreatedOn")),
                CreatedBy = r.GetString(r.GetOrdinal("CreatedBy")),
                ModifiedOn = GetNullableString(r, "ModifiedOn"),
                ModifiedBy = GetNullableString(r, "ModifiedBy"),
                Status = r.GetInt32(r.GetOrdinal("Status"))
            };
        }

        /// <summary>
        /// Returns null for a NULL column and the string otherwise.
        /// </summary>
        private static string GetNullableString(SQLiteDataReader r, string col)
        {
            var i = r.GetOrdinal(col);
            return r.IsDBNull(i) ? null : r.GetString(i);
        }
    }
}
