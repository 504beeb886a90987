/*
 * Stores and retrieves customers in the SQLite Customer table, mapping rows to and from CustomerBC
 * objects through parameterized commands. Each public method opens its own connection from the
 * stored connection string and disposes it before returning, so calls need no set order and share
 * nothing but that string. Add and Update validate the object, stamp a UTC time and share one
 * parameter binder. GetById and GetAll read rows back through MapCustomer, which turns database
 * NULLs into null strings.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SalesManagement.BusinessLibrary;

namespace SalesManagement.DataLibrary
{
    public class CustomerDC
    {
        /// <summary>
        /// Never null after construction; each call builds a new connection from it.
        /// </summary>
        private readonly string _connectionString;

        public CustomerDC(string connectionString)
        {
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        /// <summary>
        /// Returns the new CustomerId. CustomerName and CreatedBy must be non-blank. A blank
        /// CreatedOn is written back to the caller's object, so the caller sees the stored value.
        /// </summary>
        public int Add(CustomerBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (string.IsNullOrWhiteSpace(c.CustomerName))
                throw new ArgumentException("CustomerName is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedBy))
                throw new ArgumentException("CreatedBy is required.");
            // The "o" format gives an ISO 8601 round-trip string in UTC, ending in Z, which is
            // stored as text.
            if (string.IsNullOrWhiteSpace(c.CreatedOn))
                c.CreatedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                const string sql = @"
INSERT INTO Customer
(CustomerName, Address1, Address2, Address3, Address4, PostCode, Tel, Email, Website,
 CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, Status)
VALUES
(@CustomerName, @Address1, @Address2, @Address3, @Address4, @PostCode, @Tel, @Email, @Website,
 @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Status);
SELECT last_insert_rowid();";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindCustomerParameters(cmd, c);
                    // The trailing SELECT runs on the same connection as the INSERT, which is what
                    // makes last_insert_rowid return this row's id. Convert.ToInt32 throws
                    // OverflowException if that 64-bit id exceeds int.MaxValue.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        /// <summary>
        /// Rewrites every column of the matching row, CreatedOn and CreatedBy included, so the
        /// object should carry the stored values, such as one loaded by GetById. Returns false when
        /// no row has that id, and the object's ModifiedOn has been changed even then.
        /// </summary>
        public bool Update(CustomerBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (c.CustomerId <= 0)
                throw new ArgumentException("CustomerId must be set for update.");
            if (string.IsNullOrWhiteSpace(c.CustomerName))
                throw new ArgumentException("CustomerName is required.");
            // ModifiedOn is always set to the current UTC time.
            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                const string sql = @"
UPDATE Customer SET
  CustomerName = @CustomerName,
  Address1 = @Address1,
  Address2 = @Address2,
  Address3 = @Address3,
  Address4 = @Address4,
  PostCode = @PostCode,
  Tel = @Tel,
  Email = @Email,
  Website = @Website,
  CreatedOn = @CreatedOn,
  CreatedBy = @CreatedBy,
  ModifiedOn = @ModifiedOn,
  ModifiedBy = @ModifiedBy,
  Status = @Status
WHERE CustomerId = @CustomerId;";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindCustomerParameters(cmd, c);
                    // Added after the shared binding because only the WHERE clause uses it.
                    cmd.Parameters.AddWithValue("@CustomerId", c.CustomerId);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }

        /// <summary>
        /// True if a row was removed, false when the id matches nothing.
        /// </summary>
        public bool Delete(int customerId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "DELETE FROM Customer WHERE CustomerId = @CustomerId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@CustomerId", customerId);
                    return cmd.ExecuteNonQuery() > 0;
                }
            }
        }

        // helper used by Add/Update
        private static void BindCustomerParameters(SQLiteCommand cmd, CustomerBC c)
        {
            // Placeholder names must match both the INSERT and the UPDATE text. Null optional
            // fields become DBNull.Value so SQL NULL is stored, while the name, creation fields
            // and Status go in as they are.
            cmd.Parameters.AddWithValue("@CustomerName", c.CustomerName);
            cmd.Parameters.AddWithValue("@Address1", (object)c.Address1 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Address2", (object)c.Address2 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Address3", (object)c.Address3 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Address4", (object)c.Address4 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@PostCode", (object)c.PostCode ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Tel", (object)c.Tel ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Email", (object)c.Email ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Website", (object)c.Website ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CreatedOn", c.CreatedOn);
            cmd.Parameters.AddWithValue("@CreatedBy", c.CreatedBy);
            cmd.Parameters.AddWithValue("@ModifiedOn", (object)c.ModifiedOn ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", (object)c.ModifiedBy ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Status", c.Status);
        }

        public CustomerBC GetById(int customerId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "SELECT * FROM Customer WHERE CustomerId = @CustomerId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@CustomerId", customerId);
                    // Returns null when no row matches; only the first row is read.
                    using (var r = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                    {
                        if (!r.Read()) return null;
                        return MapCustomer(r);
                    }
                }
            }
        }
        /// <summary>
        /// Rows come back ordered by CustomerName, and a null, empty or whitespace name returns all
        /// of them. Otherwise the text is wrapped in % for a substring match, e.g. "smi" becomes
        /// "%smi%" and finds "Blacksmith". A % or _ in the input also acts as a wildcard.
        /// </summary>
        public List<CustomerBC> GetAll(string name)
        {
            string sql = @"SELECT * FROM Customer ";

            bool filterByName = !string.IsNullOrWhiteSpace(name);

            if (filterByName)
            {
                sql += @"WHERE CustomerName LIKE @Name ";
                name = "%" + name + "%"; // add wildcards here
            }

            sql += "ORDER BY CustomerName;";

            var list = new List<CustomerBC>();
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    // Bound only when the WHERE clause was added, keeping placeholders and
                    // parameters in step.
                    if (filterByName)
                    cmd.Parameters.AddWithValue("@Name", name);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read()) list.Add(MapCustomer(r));
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Looks columns up by name, so the order in which SELECT * returns them does not matter.
        /// Columns read with typed getters are expected to hold values, while optional ones are
        /// checked through GetNullableString.
        /// </summary>
        private static CustomerBC MapCustomer(SQLiteDataReader r)
        {
            return new CustomerBC
            {
                CustomerId = r.GetInt32(r.GetOrdinal("CustomerId")),
                CustomerName = r.GetString(r.GetOrdinal("CustomerName")),
                Address1 = GetNullableString(r, "Address1"),
                Address2 = GetNullableString(r, "Address2"),
                Address3 = GetNullableString(r, "Address3"),
                Address4 = GetNullableString(r, "Address4"),
                PostCode = GetNullableString(r, "PostCode"),
                Tel = GetNullableString(r, "Tel"),
                Email = GetNullableString(r, "Email"),
                Website = GetNullableString(r, "Website"),
                CreatedOn = r.GetString(r.GetOrdinal("CreatedOn")),
                CreatedBy = r.GetString(r.GetOrdinal("CreatedBy")),
                ModifiedOn = GetNullableString(r, "ModifiedOn"),
                ModifiedBy = GetNullableString(r, "ModifiedBy"),
                Status = r.GetInt32(r.GetOrdinal("Status"))
            };
        }

        /// <summary>
        /// Reverses the binder's DBNull.Value mapping: a database NULL comes back as null.
        /// </summary>
        private static string GetNullableString(SQLiteDataReader r, string col)
        {
            var i = r.GetOrdinal(col);
            return r.IsDBNull(i) ? null : r.GetString(i);
        }
    }
}
