/*
 * Reads and writes rows of a SQLite SalesInvoiceHeader table on behalf of a business object,
 * SalesInvoiceHeaderBC. Each public method opens its own connection from the stored connection
 * string, runs one parameterized statement, and disposes the connection, command and reader before
 * returning. Add and Update share one parameter binder, so both statements stay in step with one
 * column list. LockInvoice uses a narrower binder that touches only the lock and audit columns.
 * Every typed read goes through MapSalesInvoiceHeader. GetByIdDataTable instead returns a flat
 * joined table with one row per detail line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using SalesManagement.BusinessLibrary;

namespace SalesManagement.DataLibrary
{
    /// <summary>
    /// Keeps no connection open between calls. An instance carries only the connection string, and
    /// every method creates and disposes its own connection.
    /// </summary>
    public class SalesInvoiceHeaderDC
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards. An empty or malformed string is
        /// not checked here and only fails when a method calls Open.
        /// </summary>
        private readonly string _connectionString;

        public SalesInvoiceHeaderDC(string connectionString)
        {
            // A null connection string is rejected when the object is built, rather than on the
            // first database call.
            _connectionString = connectionString
                ?? throw new ArgumentNullException(nameof(connectionString));
        }

        // -----------------------------------------------------------------------
        // ADD
        // -----------------------------------------------------------------------
        public int Add(SalesInvoiceHeaderBC c)
        {
            // All argument checks run before any connection is opened, so invalid input never
            // reaches the database.
            if (c == null)
                throw new ArgumentNullException(nameof(c));

            if (string.IsNullOrWhiteSpace(c.InvoiceDate))
                throw new ArgumentException("Invoice Date is required.");

            if (string.IsNullOrWhiteSpace(c.CreatedBy))
                throw new ArgumentException("CreatedBy is required.");

            // Only a blank CreatedOn is defaulted, to the current UTC time in round-trip "o"
            // format. The caller's object is changed, so after Add it holds the stamp that was
            // actually written.
            if (string.IsNullOrWhiteSpace(c.CreatedOn))
                c.CreatedOn = DateTime.UtcNow.ToString("o");

            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                // SalesInvoiceHeaderId is absent from the column list, so SQLite assigns it. The
                // trailing SELECT runs on the same connection, so last_insert_rowid() returns this
                // insert's key. InvoiceNo is taken from the object as given.
                using (var cmd = new SQLiteCommand(@"
INSERT INTO SalesInvoiceHeader
(InvoiceNo, InvoiceDate, CompanyId, CustomerId, CustomerName, CustomerAddress1, CustomerAddress2, CustomerAddress3, CustomerAddress4, CustomerPostCode, InvoiceAmount, VatAmount, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy, Status, InvoiceRef, Locked, InvoiceSubAmount, CustomerRef, Note)
VALUES
(@InvoiceNo, @InvoiceDate, @CompanyId, @CustomerId, @CustomerName, @CustomerAddress1, @CustomerAddress2, @CustomerAddress3, @CustomerAddress4, @CustomerPostCode, @InvoiceAmount, @VatAmount, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy, @Status, @InvoiceRef, @Locked, @InvoiceSubAmount, @CustomerRef, @Note);
SELECT last_insert_rowid();", con))
                {
                    // Parameter names bound here must match every @placeholder in the INSERT text.
                    BindSalesInvoiceHeaderParameters(cmd, c);

                    // The INSERT yields no result set, so the scalar is the rowid from the SELECT.
                    // Convert.ToInt32 narrows it from long. Add does not write the new key back
                    // into c, so callers must use this return value.
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        // -----------------------------------------------------------------------
        // UPDATE
        // -----------------------------------------------------------------------
        public bool Update(SalesInvoiceHeaderBC c)
        {
            if (c == null)
                throw new ArgumentNullException(nameof(c));

            // Keys are positive. Zero or a negative id is rejected up front instead of silently
            // matching no row.
            if (c.SalesInvoiceHeaderId <= 0)
                throw new ArgumentException("SalesInvoiceHeaderId must be set for update.");

            // Unlike Add, CreatedBy is not checked and CreatedOn is not defaulted. Whatever the
            // object holds for them is written over the stored values.
            if (string.IsNullOrWhiteSpace(c.InvoiceDate))
                throw new ArgumentException("Invoice Date is required.");

            // ModifiedOn is stamped on the caller's object with the current UTC time.
            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            // The stamp set just above is bound as @ModifiedOn, so the stored row and the caller's
            // object end up with the same value.
            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                // Every column is overwritten, including CreatedOn and CreatedBy. The object must
                // therefore be a complete copy of the row, such as one loaded with GetById, or
                // blank fields will replace stored data.
                using (var cmd = new SQLiteCommand(@"
UPDATE SalesInvoiceHeader SET
  InvoiceNo = @InvoiceNo,
  InvoiceDate = @InvoiceDate,
  CompanyId = @CompanyId,
  CustomerId = @CustomerId,
  CustomerName = @CustomerName,
  CustomerAddress1 = @CustomerAddress1,
  CustomerAddress2 = @CustomerAddress2,
  CustomerAddress3 = @CustomerAddress3,
  CustomerAddress4 = @CustomerAddress4,
  CustomerPostCode = @CustomerPostCode,
  InvoiceAmount = @InvoiceAmount,
  VatAmount = @VatAmount,
  CreatedOn = @CreatedOn,
  CreatedBy = @CreatedBy,
  ModifiedOn = @ModifiedOn,
  ModifiedBy = @ModifiedBy,
  Status = @Status,
  InvoiceRef = @InvoiceRef,
  Locked = @Locked,
  InvoiceSubAmount = @InvoiceSubAmount,
  CustomerRef = @CustomerRef,
  Note = @Note 
WHERE SalesInvoiceHeaderId = @SalesInvoiceHeaderId;", con))
                {
                    BindSalesInvoiceHeaderParameters(cmd, c);
                    // The key is added after the shared binder because that binder covers only the
                    // SET columns. Add has no WHERE clause and never needs it.
                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", c.SalesInvoiceHeaderId);

                    int rows = cmd.ExecuteNonQuery();
                    // Returns false when no row has that id. The ModifiedOn stamp on c remains
                    // changed even then.
                    return rows > 0;
                }
            }
        }

        /// <summary>
        /// Writes only Locked, ModifiedOn and ModifiedBy and leaves all other columns untouched. An
        /// object carrying just the id, Locked and ModifiedBy is therefore enough. The same path
        /// clears the lock, because Locked is written exactly as supplied.
        /// </summary>
        public bool LockInvoice(SalesInvoiceHeaderBC c)
        {
            if (c == null)
                throw new ArgumentNullException(nameof(c));

            // The same positive-key rule as Update applies, but there is no InvoiceDate check,
            // since the date is not written here.
            if (c.SalesInvoiceHeaderId <= 0)
                throw new ArgumentException("SalesInvoiceHeaderId must be set for update.");

            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(@"
UPDATE SalesInvoiceHeader SET
  ModifiedOn = @ModifiedOn,
  ModifiedBy = @ModifiedBy,
  Locked = @Locked 
WHERE SalesInvoiceHeaderId = @SalesInvoiceHeaderId;", con))
                {
                    // Uses the lock binder, whose three parameters match the three SET
                    // placeholders of this statement.
                    BindSalesInvoiceHeaderLockParameters(cmd, c);
                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", c.SalesInvoiceHeaderId);

                    int rows = cmd.ExecuteNonQuery();
                    // True means a row with that key existed and was updated. False means nothing
                    // matched.
                    return rows > 0;
                }
            }
        }

        // -----------------------------------------------------------------------
        // DELETE
        // -----------------------------------------------------------------------
        public bool Delete(int SalesInvoiceHeaderId)
        {
            // There is no guard on the id. A zero or unknown key simply deletes nothing and
            // returns false. The statement removes only the header row.
            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(
                    "DELETE FROM SalesInvoiceHeader WHERE SalesInvoiceHeaderId = @SalesInvoiceHeaderId;",
                    con))
                {
                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", SalesInvoiceHeaderId);
                    int rows = cmd.ExecuteNonQuery();
                    return rows > 0;
                }
            }
        }

        // Private helper method to bind parameters from SalesInvoiceHeaderBC to SQLiteCommand
        private static void BindSalesInvoiceHeaderParameters(SQLiteCommand cmd, SalesInvoiceHeaderBC c)
        {
            // Shared by Add and Update. A column added to one SQL text needs its placeholder in
            // the other and a line here, or the unmatched placeholder is left unbound.
            cmd.Parameters.AddWithValue("@InvoiceNo", c.InvoiceNo);
            cmd.Parameters.AddWithValue("@InvoiceDate", c.InvoiceDate);
            cmd.Parameters.AddWithValue("@CompanyId", c.CompanyId);
            cmd.Parameters.AddWithValue("@CustomerId", c.CustomerId);
            cmd.Parameters.AddWithValue("@CustomerName", c.CustomerName);
            cmd.Parameters.AddWithValue("@CustomerAddress1", c.CustomerAddress1);
            cmd.Parameters.AddWithValue("@CustomerAddress2", c.CustomerAddress2);
            cmd.Parameters.AddWithValue("@CustomerAddress3", c.CustomerAddress3);
            cmd.Parameters.AddWithValue("@CustomerAddress4", c.CustomerAddress4);
            cmd.Parameters.AddWithValue("@CustomerPostCode", c.CustomerPostCode);
            cmd.Parameters.AddWithValue("@InvoiceAmount", c.InvoiceAmount);
            cmd.Parameters.AddWithValue("@VatAmount", c.VatAmount);
            cmd.Parameters.AddWithValue("@CreatedOn", c.CreatedOn);
            cmd.Parameters.AddWithValue("@CreatedBy", c.CreatedBy);
            // ModifiedOn, ModifiedBy and InvoiceRef are mapped explicitly from null to SQL NULL. A
            // fresh insert commonly has no modification stamp yet.
            cmd.Parameters.AddWithValue("@ModifiedOn", c.ModifiedOn ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", c.ModifiedBy ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Status", c.Status);
            cmd.Parameters.AddWithValue("@InvoiceRef", c.InvoiceRef ?? (object)DBNull.Value);
            // Locked is read back as a string by the mapper, so the value bound here round-trips
            // as text.
            cmd.Parameters.AddWithValue("@Locked", c.Locked);
            cmd.Parameters.AddWithValue("@InvoiceSubAmount", c.InvoiceSubAmount);
            cmd.Parameters.AddWithValue("@CustomerRef", c.CustomerRef);
            cmd.Parameters.AddWithValue("@Note", c.Note);
        }
        // Private helper method to bind parameters from SalesInvoiceHeaderBC to SQLiteCommand
        private static void BindSalesInvoiceHeaderLockParameters(SQLiteCommand cmd, SalesInvoiceHeaderBC c)
        {
            // Binds only the three placeholders used by LockInvoice. Binding the full set there
            // would add parameters the statement never uses.
            cmd.Parameters.AddWithValue("@ModifiedOn", c.ModifiedOn ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", c.ModifiedBy ?? (object)DBNull.Value);
            cmd.Parameters.AddWithValue("@Locked", c.Locked);
        }

        // -----------------------------------------------------------------------
        // GET BY ID
        // -----------------------------------------------------------------------
        public SalesInvoiceHeaderBC GetById(int SalesInvoiceHeaderId)
        {
            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(
                    "SELECT * FROM SalesInvoiceHeader WHERE SalesInvoiceHeaderId = @SalesInvoiceHeaderId;",
                    con))
                {
                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", SalesInvoiceHeaderId);

                    // SingleRow lets the provider stop after one row. The key is unique, so at
                    // most one row can match anyway.
                    using (var r = cmd.ExecuteReader(CommandBehavior.SingleRow))
                    {
                        // A missing id yields null rather than an exception, so callers must check
                        // for null.
                        if (!r.Read()) return null;
                        return MapSalesInvoiceHeader(r);
                    }
                }
            }
        }

        public long TotalInvoices()
        {
            long total = 0;

            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(
                    "SELECT COUNT(*) FROM SalesInvoiceHeader;",
                    con))
                {
                    // COUNT(*) always returns exactly one non-null row, and SQLite integers arrive
                    // as long, so the direct cast holds even for an empty table.
                    total = (long)cmd.ExecuteScalar();
                }
            }

            return total;
        }

        public DataTable GetByIdDataTable(int SalesInvoiceHeaderId)
        {
            var dt = new DataTable();
            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                // The inner joins mean an invoice without detail lines, or whose company or
                // customer row is missing, produces an empty table. Otherwise each detail line
                // becomes one row, with the header, company and customer columns repeated on every
                // row. Company mail settings are included alongside the invoice data.
                const string sql = @"
                SELECT 
                    c.CompanyName, 
                    c.Address1 AS CompanyAddress1, 
                    c.Address2 AS CompanyAddress2, 
                    c.Address3 AS CompanyAddress3, 
                    c.Address4 AS CompanyAddress4, 
                    c.PostCode AS CompanyPostCode, 
                    c.Tel AS CompanyTelephone, 
                    c.Email AS CompanyEmail, 
                    c.Website AS CompanyWebsite, 
                    c.InvoiceFooter, 
                    a.InvoiceNo, 
                    a.InvoiceDate, 
                    a.InvoiceRef, 
                    a.CustomerName, 
                    a.CustomerAddress1, 
                    a.CustomerAddress2, 
                    a.CustomerAddress3, 
                    a.CustomerAddress4, 
                    a.CustomerPostCode, 
                    d.Tel AS CustomerTel, 
                    d.Email AS CustomerEmail, 
                    d.Website AS CustomerWebsite, 
                    a.InvoiceAmount, 
                    a.VatAmount, 
                    a.InvoiceSubAmount, 
                    b.ProductCategoryName, 
                    b.ProductName, 
                    b.Qty, 
                    b.RetailUnitPrice, 
                    b.VatPercentage, 
                    b.VatInclusive, 
                    b.VatUnitPrice, 
                    b.RetailPriceLineTotal, 
                    b.VatAmountLineTotal,
                    a.Locked,
                    c.InvoiceLogoPath,
                    c.InvoiceReport,
                    c.InvoiceExportPath,
                    c.SmtpServer,
                    c.Port,
                    c.FromEmail,
                    c.Password ,
                    a.CustomerRef,
                    a.Note
                FROM SalesInvoiceHeader a 
                INNER JOIN SalesInvoiceDetail b ON a.SalesInvoiceHeaderId = b.SalesInvoiceHeaderId 
                INNER JOIN Company c ON a.CompanyId = c.CompanyId 
                INNER JOIN Customer d ON a.CustomerId = d.CustomerId 
                WHERE a.SalesInvoiceHeaderId = @SalesInvoiceHeaderId;
            ";
                using (var cmd = new SQLiteCommand(sql, con))
                {

                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", SalesInvoiceHeaderId);

                    using (var da = new SQLiteDataAdapter(cmd))
                    {
                        // Fill creates the table's columns from the result set, using the aliases
                        // above as column names, and adds one DataRow per result row.
                        da.Fill(dt);
                    }
                }
            }

            return dt;
        }

        // -----------------------------------------------------------------------
        // GET ALL
        // -----------------------------------------------------------------------
       public List<SalesInvoiceHeaderBC> GetAll(string name)
        {
            var list = new List<SalesInvoiceHeaderBC>();

            string sql = "SELECT * FROM SalesInvoiceHeader ";

            // A null, empty or whitespace name means no filter, so every invoice is returned.
            bool hasName = !string.IsNullOrWhiteSpace(name);

            if (hasName)
            {
                sql += "WHERE CustomerName LIKE @Name ";
                // The name is wrapped in % wildcards for a substring match; for example, "smi"
                // becomes "%smi%" and matches "Smith", since SQLite's LIKE ignores ASCII case. Any
                // % or _ typed by the user also acts as a wildcard.
                name = "%" + name + "%";
            }

            // Newest rows come first, by descending key.
            sql += "ORDER BY SalesInvoiceHeaderId DESC;";

            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    // The parameter is added only when the WHERE placeholder was appended to the
                    // SQL.
                    if (hasName)
                    {
                        cmd.Parameters.AddWithValue("@Name", name);
                    }

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            list.Add(MapSalesInvoiceHeader(r));
                        }
                    }
                }
            }

            return list;
        }

        public List<SalesInvoiceHeaderBC> GetAllByCustomerId(int customerId)
        {
            var list = new List<SalesInvoiceHeaderBC>();

            string sql = "SELECT * FROM SalesInvoiceHeader ";
            sql += "WHERE CustomerId = @CustomerId ";
            sql += "ORDER BY SalesInvoiceHeaderId DESC;";

            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    // An unknown customer id returns an empty list, not null.
                    cmd.Parameters.AddWithValue("@CustomerId", customerId);

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            list.Add(MapSalesInvoiceHeader(r));
                        }
                    }
                }
            }

            return list;
        }

        public List<SalesInvoiceHeaderBC> GetAllByDates(string dateFrom, string dateTo)
        {
            var list = new List<SalesInvoiceHeaderBC>();

            string sql = "SELECT * FROM SalesInvoiceHeader ";

            bool hasFromDate = !string.IsNullOrWhiteSpace(dateFrom);
            bool hasToDate = !string.IsNullOrWhiteSpace(dateTo);

            // The filter applies only when both bounds are given. With one bound, every invoice is
            // returned, although the supplied bound is still parsed below and can still throw.
            if (hasFromDate && hasToDate)
            {
                // InvoiceDate is stored as text with the day at characters 1–2, the month at 4–5
                // and the year at 7–10. The substr calls rebuild it as yyyy-MM-dd so that plain
                // string comparison follows calendar order.
                sql += "WHERE " + "(substr(InvoiceDate, 7, 4) || '-' || substr(InvoiceDate, 4, 2) || '-' || substr(InvoiceDate, 1, 2))" +
               " BETWEEN @FromDate AND @ToDate ";
            }

            // Results are always sorted oldest first by the rebuilt date, whether or not a range
            // was applied.
            sql += "ORDER BY (substr(InvoiceDate, 7, 4) || '-' || substr(InvoiceDate, 4, 2) || '-' || substr(InvoiceDate, 1, 2)) ASC;";
            using (var con = new SQLiteConnection(_connectionString))
            {
                con.Open();

                using (var cmd = new SQLiteCommand(sql, con))
                {
                    // Parsing happens after the command is built but before it runs. A bad format
                    // throws while the using blocks dispose the connection, so no query executes.
                    if (hasFromDate)
                    {
                        // parse input yyyy-MM-dd -> set to start of day
                        if (!DateTime.TryParseExact(dateFrom.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedFrom))
                            throw new ArgumentException("dateFrom must be in yyyy-MM-dd format");

                        // The lower bound is compared as the bare "yyyy-MM-dd" text, so a stored
                        // date equal to dateFrom satisfies BETWEEN.
                        var start = parsedFrom.Date; // yyyy-MM-dd 00:00:00.0000000
                        cmd.Parameters.Add(new SQLiteParameter("@FromDate", DbType.String)
                        {
                            Value = start.ToString("yyyy-MM-dd")
                        });
                    }

                    if (hasToDate)
                    {
                        // parse input yyyy-MM-dd -> set to end of day
                        if (!DateTime.TryParseExact(dateTo.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedTo))
                            throw new ArgumentException("dateTo must be in yyyy-MM-dd format");

                        // end = next day minus 1 tick => yyyy-MM-dd 23:59:59.9999999
                        var end = parsedTo.Date.AddDays(1).AddTicks(-1);
                        // The bound becomes "yyyy-MM-dd 23:59:59". A rebuilt ten-character date
                        // equal to dateTo is a prefix of that string and sorts before it, so
                        // invoices on the end day are included.
                        cmd.Parameters.Add(new SQLiteParameter("@ToDate", DbType.String)
                        {
                            Value = end.ToString("yyyy-MM-dd HH:mm:ss")
                        });
                    }

                    // Rows are mapped in the ORDER BY sequence, so the list is already
                    // date-sorted.
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            list.Add(MapSalesInvoiceHeader(r));
                        }
                    }
                }
            }

            return list;
        }


        public int LatestInvoiceNo()
        {
            try
            {
                using (var con = new SQLiteConnection(_connectionString))
                {
                    con.Open();

                    // MAX over an empty table returns one row containing NULL, not zero rows. That
                    // is why the DBNull check below matters.
                    using (var cmd = new SQLiteCommand("SELECT MAX(InvoiceNo) FROM SalesInvoiceHeader", con))
                    {
                        object result = cmd.ExecuteScalar();

                        if (result == null || result == DBNull.Value)
                            return 0;

                        // Returns the largest stored InvoiceNo, or 0 when the table has no rows.
                        // The SQLite long is narrowed with Convert.ToInt32.
                        return Convert.ToInt32(result);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        // -----------------------------------------------------------------------
        // MAPPER
        // -----------------------------------------------------------------------
        private static SalesInvoiceHeaderBC MapSalesInvoiceHeader(SQLiteDataReader r)
        {
            // Columns are found by name, so this works with any column order from SELECT *. The
            // plain GetString, GetInt32 and GetDecimal reads require those columns to be non-null,
            // and a NULL there makes the read throw. The nullable helpers cover the columns
            // allowed to be empty.
            return new SalesInvoiceHeaderBC
            {
                SalesInvoiceHeaderId = r.GetInt32(r.GetOrdinal("SalesInvoiceHeaderId")),
                InvoiceNo = r.GetInt32(r.GetOrdinal("InvoiceNo")),
                InvoiceDate = r.GetString(r.GetOrdinal("InvoiceDate")),
                CompanyId = r.GetInt32(r.GetOrdinal("CompanyId")),
                CustomerId = r.GetInt32(r.GetOrdinal("CustomerId")),
                CustomerName = r.GetString(r.GetOrdinal("CustomerName")),
                CustomerAddress1 = r.GetString(r.GetOrdinal("CustomerAddress1")),
                CustomerAddress2 = r.GetString(r.GetOrdinal("CustomerAddress2")),
                CustomerAddress3 = r.GetString(r.GetOrdinal("CustomerAddress3")),
                CustomerAddress4 = r.GetString(r.GetOrdinal("CustomerAddress4")),
                CustomerPostCode = r.GetString(r.GetOrdinal("CustomerPostCode")),
                InvoiceAmount = r.GetDecimal(r.GetOrdinal("InvoiceAmount")),
                VatAmount = r.GetDecimal(r.GetOrdinal("VatAmount")),
                CreatedOn = r.GetString(r.GetOrdinal("CreatedOn")),
                CreatedBy = r.GetString(r.GetOrdinal("CreatedBy")),
                ModifiedOn = GetNullableString(r, "ModifiedOn"),
                ModifiedBy = GetNullableString(r, "ModifiedBy"),
                Status = r.GetInt32(r.GetOrdinal("Status")),
                InvoiceRef = GetNullableString(r, "InvoiceRef"),
                Locked = GetNullableString(r, "Locked"),
                InvoiceSubAmount = GetNullableDecimal(r, "InvoiceSubAmount"),
                CustomerRef = GetNullableString(r, "CustomerRef"),
                Note = GetNullableString(r, "Note")
            };
        }

        /// <summary>
        /// Turns SQL NULL into a null decimal? instead of letting GetDecimal throw.
        /// InvoiceSubAmount uses this.
        /// </summary>
        private static decimal? GetNullableDecimal(SQLiteDataReader r, string columnName)
        {
            int ordinal = r.GetOrdinal(columnName);
            return r.IsDBNull(ordinal) ? (decimal?)null : r.GetDecimal(ordinal);

        }

        /// <summary>
        /// Returns null for SQL NULL, otherwise the column's text. The mapper uses it for the
        /// optional text columns and for Locked.
        /// </summary>
        private static string GetNullableString(SQLiteDataReader r, string col)
        {
            var ordinal = r.GetOrdinal(col);
            return r.IsDBNull(ordinal) ? null : r.GetString(ordinal);
        }
    }
}
