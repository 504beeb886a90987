/*
 * Stores, reads and removes invoice line rows in a SQLite SalesInvoiceDetail table, and builds a
 * joined header-and-line report filtered by invoice date. Every public method opens its own
 * short-lived connection from the stored connection string, so no connection or transaction spans
 * two calls. Add and Update share one parameter binder, and all reads that return line objects
 * share one row mapper. That pairing means a column added to the SQL must be bound in the binder
 * and read in the mapper. Add and Update also write timestamps back onto the object the caller
 * passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using SalesManagement.BusinessLibrary;

namespace SalesManagement.DataLibrary
{
    public class SalesInvoiceDetailDC
    {
        /// <summary>
        /// The only state the instance holds; each call opens a fresh connection from it, so one
        /// instance can serve calls one after another without keeping a connection open.
        /// </summary>
        private readonly string _connectionString;

        /// <summary>
        /// A null string is rejected here, but an empty or malformed one fails only when a method
        /// first opens a connection.
        /// </summary>
        public SalesInvoiceDetailDC(string connectionString)
        {
            _connectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
        }

        // ─── CREATE ───
        public int Add(SalesInvoiceDetailBC c)
        {
            // These checks cover the key columns and CreatedBy before any connection is opened, so
            // bad input throws ArgumentException without touching the database.
            if (c == null) throw new ArgumentNullException(nameof(c));
            if (c.SalesInvoiceHeaderId <= 0) throw new ArgumentException("SalesInvoiceHeaderId is required.");
            if (c.ProductId <= 0) throw new ArgumentException("ProductId is required.");
            if (string.IsNullOrWhiteSpace(c.ProductName)) throw new ArgumentException("ProductName is required.");
            if (string.IsNullOrWhiteSpace(c.CreatedBy)) throw new ArgumentException("CreatedBy is required.");

            // A blank CreatedOn is filled with the current UTC time in round-trip ISO 8601 form,
            // and the caller's object keeps that value after the call.
            if (string.IsNullOrWhiteSpace(c.CreatedOn))
                c.CreatedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                // Both statements run in one command on the same connection, so last_insert_rowid
                // returns the id this INSERT produced. The detail id is not bound; SQLite assigns
                // it.
                const string sql = @"
INSERT INTO SalesInvoiceDetail
(SalesInvoiceHeaderId, ProductCategoryId, ProductCategoryName, ProductId, ProductName, Qty, RetailUnitPrice, VatPercentage, VatInclusive, VatUnitPrice, RetailPriceLineTotal, VatAmountLineTotal, CreatedOn, CreatedBy, ModifiedOn, ModifiedBy)
VALUES
(@SalesInvoiceHeaderId, @ProductCategoryId, @ProductCategoryName, @ProductId, @ProductName, @Qty, @RetailUnitPrice, @VatPercentage, @VatInclusive, @VatUnitPrice, @RetailPriceLineTotal, @VatAmountLineTotal, @CreatedOn, @CreatedBy, @ModifiedOn, @ModifiedBy);
SELECT last_insert_rowid();";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    // The scalar comes back as a 64-bit integer and is narrowed with
                    // Convert.ToInt32, which throws OverflowException if the rowid exceeds Int32
                    // range.
                    BindSalesInvoiceDetailParameters(cmd, c);

                    // return the new rowid
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        // ─── UPDATE ───
        public bool Update(SalesInvoiceDetailBC c)
        {
            if (c == null) throw new ArgumentNullException(nameof(c));
            // Update needs the row id as well as the header and product ids, but it does not
            // recheck ProductName or CreatedBy as Add does.
            if (c.SalesInvoiceDetailId <= 0) throw new ArgumentException("SalesInvoiceDetailId must be set for update.");
            if (c.SalesInvoiceHeaderId <= 0) throw new ArgumentException("SalesInvoiceHeaderId is required.");
            if (c.ProductId <= 0) throw new ArgumentException("ProductId is required.");

            // ModifiedOn is always overwritten with UTC now on the caller's object, whatever value
            // it held.
            c.ModifiedOn = DateTime.UtcNow.ToString("o");

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                // Every column is rewritten, including CreatedOn and CreatedBy, so the object must
                // carry the values originally stored or they are replaced.
                const string sql = @"
UPDATE SalesInvoiceDetail SET
  SalesInvoiceHeaderId = @SalesInvoiceHeaderId,
  ProductCategoryId = @ProductCategoryId,
  ProductCategoryName = @ProductCategoryName,
  ProductId = @ProductId,
  ProductName = @ProductName,
  Qty = @Qty,
  RetailUnitPrice = @RetailUnitPrice,
  VatPercentage = @VatPercentage,
  VatInclusive = @VatInclusive,
  VatUnitPrice = @VatUnitPrice,
  RetailPriceLineTotal = @RetailPriceLineTotal,
  VatAmountLineTotal = @VatAmountLineTotal,
  CreatedOn = @CreatedOn,
  CreatedBy = @CreatedBy,
  ModifiedOn = @ModifiedOn,
  ModifiedBy = @ModifiedBy
WHERE SalesInvoiceDetailId = @SalesInvoiceDetailId;";

                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    BindSalesInvoiceDetailParameters(cmd, c);
                    // The binder does not add the id, so it is added here for the WHERE clause
                    // only.
                    cmd.Parameters.AddWithValue("@SalesInvoiceDetailId", c.SalesInvoiceDetailId);
                    var rows = cmd.ExecuteNonQuery();
                    // False means no row had this id; nothing is inserted in that case.
                    return rows > 0;
                }
            }
        }

        // ─── DELETE ───
        public bool Delete(int SalesInvoiceDetailId)
        {
            // Returns false when no row matched, so deleting an absent id is not an error.
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "DELETE FROM SalesInvoiceDetail WHERE SalesInvoiceDetailId = @SalesInvoiceDetailId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@SalesInvoiceDetailId", SalesInvoiceDetailId);
                    var rows = cmd.ExecuteNonQuery();
                    return rows > 0;
                }
            }
        }

        /// <summary>
        /// Removes every line belonging to one header in a single statement, and returns false when
        /// the header had no lines.
        /// </summary>
        public bool DeleteByHeaderId(int SalesInvoiceHeaderId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = "DELETE FROM SalesInvoiceDetail WHERE SalesInvoiceHeaderId = @SalesInvoiceHeaderId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", SalesInvoiceHeaderId);
                    var rows = cmd.ExecuteNonQuery();
                    return rows > 0;
                }
            }
        }

        // ─── READ ONE ───
        public SalesInvoiceDetailBC GetById(int SalesInvoiceDetailId)
        {
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = @"SELECT * FROM SalesInvoiceDetail WHERE SalesInvoiceDetailId = @SalesInvoiceDetailId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@SalesInvoiceDetailId", SalesInvoiceDetailId);
                    // SingleRow limits the reader to the first match; the id column is expected to
                    // be unique, and a missing row yields null rather than an exception.
                    using (var r = cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow))
                    {
                        if (!r.Read()) return null;
                        return MapSalesInvoiceDetail(r);
                    }
                }
            }
        }

        // ─── READ ALL ───
        public List<SalesInvoiceDetailBC> GetAll()
        {
            // An empty table gives an empty list, not null; rows come back in ascending id order.
            var list = new List<SalesInvoiceDetailBC>();
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = @"SELECT * FROM SalesInvoiceDetail ORDER BY SalesInvoiceDetailId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        list.Add(MapSalesInvoiceDetail(r));
                    }
                }
            }
            return list;
        }

        // ─── READ ALL BY HEADER ───
        public List<SalesInvoiceDetailBC> GetAllForHeader(int salesInvoiceHeaderId)
        {
            var list = new List<SalesInvoiceDetailBC>();
            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                const string sql = @"SELECT * FROM SalesInvoiceDetail WHERE SalesInvoiceHeaderId = @SalesInvoiceHeaderId ORDER BY SalesInvoiceDetailId;";
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", salesInvoiceHeaderId);
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            list.Add(MapSalesInvoiceDetail(r));
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Both arguments are optional yyyy-MM-dd strings; the WHERE clause is added only when both
        /// are non-blank, otherwise every joined row is returned.
        /// </summary>
        public DataTable GetAllDataTable(string dateFrom, string dateTo)
        {
            // The trailing space after the last JOIN lets the WHERE and ORDER BY text be appended
            // directly.
            string sql = @"
                SELECT 
                    a.InvoiceNo, 
                    a.InvoiceDate, 
                    a.InvoiceRef, 
                    a.CustomerName, 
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
                    b.VatAmountLineTotal 
                FROM SalesInvoiceHeader a 
                INNER JOIN SalesInvoiceDetail b ON a.SalesInvoiceHeaderId = b.SalesInvoiceHeaderId 
                INNER JOIN Customer d ON a.CustomerId = d.CustomerId 
            ";

            bool hasFromDate = !string.IsNullOrWhiteSpace(dateFrom);
            bool hasToDate = !string.IsNullOrWhiteSpace(dateTo);

            if (hasFromDate && hasToDate)
            {
                // InvoiceDate is read as text laid out DD?MM?YYYY: characters 7 to 10 give the
                // year, 4 to 5 the month and 1 to 2 the day, rebuilt as YYYY-MM-DD so plain string
                // comparison matches date order. For example, "31/12/2023" becomes "2023-12-31".
                sql += "WHERE (substr(InvoiceDate, 7, 4) || '-' || substr(InvoiceDate, 4, 2) || '-' || substr(InvoiceDate, 1, 2)) BETWEEN @FromDate AND @ToDate ";
            }

            // Sorting uses the same rebuilt string, so the order is chronological even though the
            // stored text starts with the day.
            sql += "ORDER BY (substr(InvoiceDate, 7, 4) || '-' || substr(InvoiceDate, 4, 2) || '-' || substr(InvoiceDate, 1, 2)) ASC;";

            DataTable dt = new DataTable();

            using (var conn = new SQLiteConnection(_connectionString))
            {
                conn.Open();
                using (var cmd = new SQLiteCommand(sql, conn))
                {
                    if (hasFromDate)
                    {
                        DateTime fromDate;
                        // ParseExact with the invariant culture rejects any other layout with
                        // ArgumentException, and it does so even when only this one date was
                        // supplied.
                        if (!DateTime.TryParseExact(dateFrom.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out fromDate))
                        {
                            throw new ArgumentException("dateFrom must be in yyyy-MM-dd format");
                        }

                        cmd.Parameters.Add(new SQLiteParameter("@FromDate", DbType.String) { Value = fromDate.ToString("yyyy-MM-dd") });
                    }

                    if (hasToDate)
                    {
                        DateTime toDate;
                        if (!DateTime.TryParseExact(dateTo.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out toDate))
                        {
                            throw new ArgumentException("dateTo must be in yyyy-MM-dd format");
                        }

                        // The end date becomes the last tick of that day, formatted as "yyyy-MM-dd
                        // 23:59:59". A rebuilt date equal to the end day is a prefix of that
                        // string, so it sorts below it and rows on the end day fall inside
                        // BETWEEN.
                        DateTime toDateEnd = toDate.Date.AddDays(1).AddTicks(-1);
                        cmd.Parameters.Add(new SQLiteParameter("@ToDate", DbType.String) { Value = toDateEnd.ToString("yyyy-MM-dd HH:mm:ss") });
                    }

                    // The adapter fills the table using the already open connection; column names
                    // in the result are those selected above.
                    using (var adapter = new SQLiteDataAdapter(cmd))
                    {
                        adapter.Fill(dt);
                    }
                }
            }
            return dt;
        }


        // ───  Helpers ───
        private static void BindSalesInvoiceDetailParameters(SQLiteCommand cmd, SalesInvoiceDetailBC c)
        {
            // Shared by Add and Update, so both write the same column set. Null category and
            // product names are stored as empty strings rather than NULL.
            cmd.Parameters.AddWithValue("@SalesInvoiceHeaderId", c.SalesInvoiceHeaderId);
            cmd.Parameters.AddWithValue("@ProductCategoryId", c.ProductCategoryId);
            cmd.Parameters.AddWithValue("@ProductCategoryName", c.ProductCategoryName ?? string.Empty);
            cmd.Parameters.AddWithValue("@ProductId", c.ProductId);
            cmd.Parameters.AddWithValue("@ProductName", c.ProductName ?? string.Empty);
            cmd.Parameters.AddWithValue("@Qty", c.Qty);
            cmd.Parameters.AddWithValue("@RetailUnitPrice", c.RetailUnitPrice);
            cmd.Parameters.AddWithValue("@VatPercentage", c.VatPercentage);
            cmd.Parameters.AddWithValue("@VatInclusive", c.VatInclusive);
            cmd.Parameters.AddWithValue("@VatUnitPrice", c.VatUnitPrice);
            cmd.Parameters.AddWithValue("@RetailPriceLineTotal", c.RetailPriceLineTotal);
            cmd.Parameters.AddWithValue("@VatAmountLineTotal", c.VatAmountLineTotal);
            cmd.Parameters.AddWithValue("@CreatedOn", c.CreatedOn);
            cmd.Parameters.AddWithValue("@CreatedBy", c.CreatedBy);
            // Only the two modification columns may be NULL; they are stored as DBNull and read
            // back as null by GetNullableString.
            cmd.Parameters.AddWithValue("@ModifiedOn", (object)c.ModifiedOn ?? System.DBNull.Value);
            cmd.Parameters.AddWithValue("@ModifiedBy", (object)c.ModifiedBy ?? System.DBNull.Value);
        }

        /// <summary>
        /// Reads the current row by column name, so the SELECT * column order does not matter.
        /// Every column except ModifiedOn and ModifiedBy is read with a non-null getter, so a NULL
        /// in any of them throws.
        /// </summary>
        private static SalesInvoiceDetailBC MapSalesInvoiceDetail(SQLiteDataReader r)
        {
            return new SalesInvoiceDetailBC
            {
                SalesInvoiceDetailId = r.GetInt32(r.GetOrdinal("SalesInvoiceDetailId")),
                SalesInvoiceHeaderId = r.GetInt32(r.GetOrdinal("SalesInvoiceHeaderId")),
                ProductCategoryId = r.GetInt32(r.GetOrdinal("ProductCategoryId")),
                ProductCategoryName = r.GetString(r.GetOrdinal("ProductCategoryName")),
                ProductId = r.GetInt32(r.GetOrdinal("ProductId")),
                ProductName = r.GetString(r.GetOrdinal("ProductName")),
                Qty = r.GetDecimal(r.GetOrdinal("Qty")),
                RetailUnitPrice = r.GetDecimal(r.GetOrdinal("RetailUnitPrice")),
                VatPercentage = r.GetDecimal(r.GetOrdinal("VatPercentage")),
                VatInclusive = r.GetInt32(r.GetOrdinal("VatInclusive")),
                VatUnitPrice = r.GetDecimal(r.GetOrdinal("VatUnitPrice")),
                RetailPriceLineTotal = r.GetDecimal(r.GetOrdinal("RetailPriceLineTotal")),
                VatAmountLineTotal = r.GetDecimal(r.GetOrdinal("VatAmountLineTotal")),
                CreatedOn = r.GetString(r.GetOrdinal("CreatedOn")),
                CreatedBy = r.GetString(r.GetOrdinal("CreatedBy")),
                ModifiedOn = GetNullableString(r, "ModifiedOn"),
                ModifiedBy = GetNullableString(r, "ModifiedBy")
            };
        }

        /// <summary>
        /// Turns a database NULL into a C# null so that unmodified rows map cleanly.
        /// </summary>
        private static string GetNullableString(SQLiteDataReader r, string col)
        {
            int idx = r.GetOrdinal(col);
            return r.IsDBNull(idx) ? null : r.GetString(idx);
        }
    }
}
