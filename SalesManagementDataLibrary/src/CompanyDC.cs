/*
 * Reads and writes rows of an SQLite Company table as CompanyBC objects. Each public method opens
 * its own connection from the stored connection string, runs one parameterized command, and
 * disposes both when the method returns, so nothing is shared between calls. Add and Update first
 * check their input and write a UTC timestamp onto the caller's object. Both then bind the same 23
 * column parameters through BindCompanyParameters, and Update also adds @CompanyId. GetById and
 * GetAll turn reader rows back into CompanyBC through MapCompany and its null-aware column
 * readers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SalesManagement.BusinessLibrary;

namespace SalesManagement.DataLibrary
{
    public class CompanyDC
    {
        /// <summary>
        /// Only the connection string is kept; every call builds a fresh SQLiteConnection from it.
        /// </summary>
        private readonly string _connectionString;

        public CompanyDC(string connectionString)
        {
            // A null string is rejected here, at construction, rather than on the first query.
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        /// <summary>
        /// Validation runs before any connection is opened, so bad input never reaches the
        /// database.
        /// </summary>
        public int Add(CompanyBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (string.IsNullOrWhiteSpace(c.CompanyName)) throw new ArgumentException("CompanyName is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedBy)) throw new ArgumentException("CreatedBy is required.");

            // ensure CreatedOn is set if not provided (UTC ISO)
            if (string.IsNullOrWhiteSpace(c.CreatedOn))
                c.CreatedOn = DateTime.UtcNow.ToString("o");

            // The filled-in CreatedOn is written back onto the caller's object, so the caller sees
            // the stored timestamp; the "o" format is ISO 8601 round-trip text ending in Z for
            // UTC.
            using var conn = new SQLiteConnection(_connectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(@"
INSERT INTO Company
(CompanyName, Address1, Address2, Address3, Address4, PostCode, Tel, Email, Website,
 CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, Status, SalesInvoiceNo, InvoiceFooter, InvoiceLogoPath, InvoiceReport, InvoiceExportPath, SmtpServer, Port, FromEmail, Password)
VALUES
(@CompanyName, @Address1, @Address2, @Address3, @Address4, @PostCode, @Tel, @Email, @Website,
 @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Status, @SalesInvoiceNo, @InvoiceFooter, @InvoiceLogoPath, @InvoiceReport, @InvoiceExportPath, @SmtpServer, @Port, @FromEmail, @Password);
SELECT last_insert_rowid();", conn);

            BindCompanyParameters(cmd, c);
            // The batch runs the INSERT and then SELECT last_insert_rowid() on the same
            // connection, and ExecuteScalar returns that new rowid; Convert.ToInt32 throws
            // OverflowException if the rowid exceeds int.MaxValue.
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        /// <summary>
        /// Requires a positive CompanyId and a non-blank CompanyName; ModifiedOn on the caller's
        /// object is overwritten with the current UTC time whatever it held before.
        /// </summary>
        public bool Update(CompanyBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (c.CompanyId <= 0) throw new ArgumentException("CompanyId must be set for update.");
            if (string.IsNullOrWhiteSpace(c.CompanyName)) throw new ArgumentException("CompanyName is required.");

            // set ModifiedOn to now
            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            using var conn = new SQLiteConnection(_connectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(@"
UPDATE Company SET
  CompanyName = @CompanyName,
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
  Status = @Status,
  SalesInvoiceNo = @SalesInvoiceNo,
  InvoiceFooter = @InvoiceFooter,
  InvoiceLogoPath = @InvoiceLogoPath,
  InvoiceReport = @InvoiceReport,
  InvoiceExportPath = @InvoiceExportPath,
  SmtpServer = @SmtpServer,
  Port = @Port,
  FromEmail = @FromEmail,
  Password = @Password
WHERE CompanyId = @CompanyId;", conn);

            BindCompanyParameters(cmd, c);
            // BindCompanyParameters does not bind the key, so it is added here for the WHERE
            // clause.
            cmd.Parameters.AddWithValue("@CompanyId", c.CompanyId);

            var rows = cmd.ExecuteNonQuery();
            // False means no row had that CompanyId; more than one match would still give true.
            return rows > 0;
        }

        /// <summary>
        /// No argument check: zero, a negative or an unknown id simply deletes nothing and returns
        /// false.
        /// </summary>
        public bool Delete(int companyId)
        {
            using var conn = new SQLiteConnection(_connectionString);
            conn.Open();
            using var cmd = new SQLiteCommand("DELETE FROM Company WHERE CompanyId = @CompanyId;", conn);
            cmd.Parameters.AddWithValue("@CompanyId", companyId);
            return cmd.ExecuteNonQuery() > 0;
        }

        // ---------- helpers ----------

        private static void BindCompanyParameters(SQLiteCommand cmd, CompanyBC c)
        {
            // Shared by Add and Update, so both statements must keep exactly these parameter
            // names. CreatedOn and CreatedBy are bound without a null fallback; Add guarantees
            // both are non-blank before binding.
            cmd.Parameters.AddWithValue("@CompanyName", c.CompanyName);
            // The (object?) cast lets ?? mix a string with DBNull, so a null C# value is stored as
            // SQL NULL.
            cmd.Parameters.AddWithValue("@Address1", (object?)c.Address1 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Address2", (object?)c.Address2 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Address3", (object?)c.Address3 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Address4", (object?)c.Address4 ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@PostCode", (object?)c.PostCode ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Tel", (object?)c.Tel ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Email", (object?)c.Email ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Website", (object?)c.Website ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@CreatedOn", c.CreatedOn);
            cmd.Parameters.AddWithValue("@CreatedBy", c.CreatedBy);
            cmd.Parameters.AddWithValue("@ModifiedOn", (object?)c.ModifiedOn ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", (object?)c.ModifiedBy ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Status", c.Status);
            cmd.Parameters.AddWithValue("@SalesInvoiceNo", c.SalesInvoiceNo);
            // Invoice and SMTP strings are stored as empty text rather than NULL, so after a round
            // trip through GetById they come back as "" instead of null.
            cmd.Parameters.AddWithValue("@InvoiceFooter", c.InvoiceFooter ?? "");
            cmd.Parameters.AddWithValue("@InvoiceLogoPath", c.InvoiceLogoPath ?? "");
            cmd.Parameters.AddWithValue("@InvoiceReport", c.InvoiceReport ?? "");
            cmd.Parameters.AddWithValue("@InvoiceExportPath", c.InvoiceExportPath ?? "");
            cmd.Parameters.AddWithValue("@SmtpServer", c.SmtpServer ?? "");
            cmd.Parameters.AddWithValue("@Port", c.Port);
            cmd.Parameters.AddWithValue("@FromEmail", c.FromEmail ?? "");
            cmd.Parameters.AddWithValue("@Password", c.Password ?? "");

        }

        // Get a single Company by ID (or null if not found)
        public CompanyBC? GetById(int companyId)
        {
            using var conn = new SQLiteConnection(_connectionString);
            conn.Open();
            using var cmd = new SQLiteCommand("SELECT * FROM Company WHERE CompanyId = @CompanyId;", conn);
            cmd.Parameters.AddWithValue("@CompanyId", companyId);
            // SingleRow lets the provider stop after one row; only the first match is read, and
            // null is returned when there is none.
            using var r = cmd.ExecuteReader(CommandBehavior.SingleRow);
            if (!r.Read()) return null;
            return MapCompany(r);
        }

        // Get all companies, optionally filter by name
        public List<CompanyBC> GetAll(string name)
        {
            var sql = "SELECT * FROM Company ";
            // A null, empty or whitespace name skips the filter and returns every company.
            bool hasName = !string.IsNullOrWhiteSpace(name);
            if (hasName)
            {
                sql += "WHERE CompanyName LIKE @Name ";
                // The name is wrapped for a substring match, so "acme" becomes "%acme%"; SQLite's
                // LIKE ignores ASCII case by default.
                name = "%" + name + "%";
            }
            // Results are always ordered by CompanyName, filtered or not.
            sql += "ORDER BY CompanyName;";

            var list = new List<CompanyBC>();
            using var conn = new SQLiteConnection(_connectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(sql, conn);
            if (hasName) cmd.Parameters.AddWithValue("@Name", name);
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                list.Add(MapCompany(r));
            }
            return list;
        }

        // Map a SQLiteDataReader row into CompanyBC
        private static CompanyBC MapCompany(SQLiteDataReader r)
        {
            // Each ordinal is looked up by column name, so the column order of SELECT * does not
            // matter, but every named column must exist. CompanyId, CompanyName, CreatedOn,
            // CreatedBy, Status and SalesInvoiceNo use non-null getters, so a NULL in any of them
            // throws.
            return new CompanyBC
            {
                CompanyId = r.GetInt32(r.GetOrdinal("CompanyId")),
                CompanyName = r.GetString(r.GetOrdinal("CompanyName")),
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
                Status = r.GetInt32(r.GetOrdinal("Status")),
                SalesInvoiceNo = r.GetInt32(r.GetOrdinal("SalesInvoiceNo")),
                InvoiceFooter = GetNullableString(r, "InvoiceFooter"),
                InvoiceLogoPath = GetNullableString(r, "InvoiceLogoPath"),
                InvoiceReport = GetNullableString(r, "InvoiceReport"),
                InvoiceExportPath = GetNullableString(r, "InvoiceExportPath"),
                SmtpServer = GetNullableString(r, "SmtpServer"),
                Port = GetNullableInt(r, "Port"),
                FromEmail = GetNullableString(r, "FromEmail"),
                Password = GetNullableString(r, "Password")
            };
        }


        /// <summary>
        /// Turns SQL NULL into a C# null instead of letting GetString throw.
        /// </summary>
        private static string? GetNullableString(SQLiteDataReader r, string col)
        {
            var ord = r.GetOrdinal(col);
            return r.IsDBNull(ord) ? null : r.GetString(ord);
        }

        /// <summary>
        /// Same pattern for Port, which is int? on CompanyBC, so a NULL port maps to null rather
        /// than 0.
        /// </summary>
        private static int? GetNullableInt(SQLiteDataReader r, string col)
        {
            var ord = r.GetOrdinal(col);
            return r.IsDBNull(ord) ? (int?)null : r.GetInt32(ord);
        }

        
    }
}
