using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace SalesManagement.DataLibrary
{
    /// <summary>
    /// Compare source DB schema (TableName list) with destination DB and:
    ///  - create missing tables (using source CREATE TABLE SQL) when CreateMissingTables is set
    ///  - add missing columns (with ALTER TABLE ADD COLUMN) preserving basic constraints
    /// Usage: new SchemaComparer().SyncSchemas(sourceDb, destinationDb).
    /// </summary>
    public class SchemaComparer
    {
        /// <summary>If true, don't actually execute DDL — only log what would happen.</summary>
        public bool DryRun { get; set; } = false;

        public bool CreateMissingTables { get; set; }

        /// <summary>Callback for logging (UI can subscribe).</summary>
        public event Action<string> Log = _ => { };

        /// <summary>
        /// All changes go through one transaction on the destination; with DryRun nothing is
        /// committed and disposing the transaction rolls back.
        /// </summary>
        public void SyncSchemas(string sourceFile, string destinationFile)
        {
            if (string.IsNullOrEmpty(sourceFile)) throw new ArgumentNullException(nameof(sourceFile));
            if (string.IsNullOrEmpty(destinationFile)) throw new ArgumentNullException(nameof(destinationFile));

            // Open connections with ReadOnly for source
            using var srcConn = new SQLiteConnection($"Data Source={sourceFile};Version=3;Read Only=True;");
            using var dstConn = new SQLiteConnection($"Data Source={destinationFile};Version=3;");

            srcConn.Open();
            dstConn.Open();

            // Get lists of user tables
            var srcTables = GetUserTables(srcConn);
            // Case-insensitive because SQLite table names are case-insensitive; "Company" and
            // "company" count as the same table.
            var dstTables = new HashSet<string>(GetUserTables(dstConn), StringComparer.OrdinalIgnoreCase);

            // Use transaction to keep destination consistent while making many ALTERs/creates
            using var tx = dstConn.BeginTransaction();
            foreach (var table in srcTables)
            {
                Log($"Checking table: {table}");
                // A missing table is created only when CreateMissingTables is set, and then not
                // executed when DryRun is set; otherwise it is left missing.
                if (!dstTables.Contains(table) && CreateMissingTables)
                {
                    Log($"Table '{table}' missing in destination.");

                    // Try to obtain original CREATE TABLE SQL from source sqlite_master
                    var createSql = GetCreateTableSql(srcConn, table);
                    if (!string.IsNullOrEmpty(createSql))
                    {
                        Log($"CREATE TABLE SQL: {createSql}");
                        if (!DryRun)
                        {
                            using var cmd = dstConn.CreateCommand();
                            cmd.CommandText = createSql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        Log($"Could not retrieve CREATE TABLE SQL for '{table}', skipping creation.");
                    }

                    // assume after creation, it's present
                    dstTables.Add(table);
                }

                // If exists now, synchronize columns
                if (dstTables.Contains(table))
                {
                    var srcCols = GetTableColumns(srcConn, table);
                    // In DryRun a table not really created returns no destination columns, so all
                    // source columns are reported as missing.
                    var dstCols = GetTableColumns(dstConn, table);

                    // find columns in src not present in dst
                    var missingCols = srcCols.Where(sc => !dstCols.Exists(dc => string.Equals(dc.Name, sc.Name, StringComparison.OrdinalIgnoreCase))).ToList();

                    foreach (var col in missingCols)
                    {
                        // skip primary-key column additions (not allowed via ALTER TABLE)
                        if (col.IsPrimaryKey)
                        {
                            // Primary-key columns arrive with the table's CREATE statement, so
                            // they are only missing in tables that already exist.
                            Log($"Skipping primary-key column '{col.Name}' in table '{table}' (can't add PK via ALTER TABLE).");
                            continue;
                        }

                        var alter = BuildAddColumnSql(table, col);
                        Log($"Will execute: {alter}");

                        if (!DryRun)
                        {
                            using var cmd = dstConn.CreateCommand();
                            cmd.CommandText = alter;
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
            }

            if (!DryRun)
            {
                tx.Commit();
            }
            else
            {
                Log("DryRun enabled - no changes were committed.");
            }
        }

        // --- helpers -------------------------------------------------------

        private static string QuoteIdent(string ident)
        {
            // Doubles embedded quotes, e.g. my"tab becomes "my""tab", so names with spaces or
            // quotes stay one identifier.
            return "\"" + ident.Replace("\"", "\"\"") + "\"";
        }

        private static List<string> GetUserTables(SQLiteConnection conn)
        {
            var list = new List<string>();
            using var cmd = conn.CreateCommand();
            // Excludes SQLite internal tables such as sqlite_sequence, which the engine maintains
            // itself.
            cmd.CommandText = "SELECT name FROM sqlite_master WHERE type='table' AND name NOT LIKE 'sqlite_%' ORDER BY name;";
            using var r = cmd.ExecuteReader();
            while (r.Read())
                list.Add(r.GetString(0));
            return list;
        }

        private static string GetCreateTableSql(SQLiteConnection src, string table)
        {
            using var cmd = src.CreateCommand();
            cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type='table' AND name=@t LIMIT 1";
            cmd.Parameters.AddWithValue("@t", table);
            // Returns null when the row is absent or the sql column is NULL; the caller treats
            // both as "cannot create".
            return cmd.ExecuteScalar() as string;
        }

        // Columns: name, type, notnull, dflt_value, pk
        private static List<ColumnInfo> GetTableColumns(SQLiteConnection conn, string table)
        {
            var list = new List<ColumnInfo>();
            using var cmd = conn.CreateCommand();
            // PRAGMA table_info returns rows with columns: cid, name, type, notnull, dflt_value, pk
            cmd.CommandText = $"PRAGMA table_info({QuoteIdent(table)});";
            using var r = cmd.ExecuteReader();
            while (r.Read())
            {
                var name = r[1]?.ToString();    // column name at index 1
                var type = r[2]?.ToString();    // type at index 2
                var notNull = Convert.ToInt32(r[3]) != 0; // notnull at index 3
                // dflt_value is the default's SQL text, e.g. 'abc' with its quotes or 0, so it can
                // be pasted back into DDL as is.
                var dflt = r.IsDBNull(4) ? null : r[4]?.ToString(); // default value at index 4
                var pk = Convert.ToInt32(r[5]) != 0; // pk at index 5

                list.Add(new ColumnInfo
                {
                    Name = name,
                    Type = type,
                    NotNull = notNull,
                    DefaultValue = dflt,
                    IsPrimaryKey = pk
                });
            }
            return list;
        }

        /// <summary>
        /// Build ALTER TABLE statement preserving NOT NULL and DEFAULT when possible.
        /// SQLite limitation: can't create column with NOT NULL unless it also has a DEFAULT.
        /// If source column is NOT NULL but has no default, we'll provide a sensible default for that type.
        /// </summary>
        private static string BuildAddColumnSql(string table, ColumnInfo col)
        {
            var sb = new StringBuilder();
            sb.Append("ALTER TABLE ");
            sb.Append(QuoteIdent(table));
            sb.Append(" ADD COLUMN ");
            sb.Append(QuoteIdent(col.Name));

            // Type (if provided)
            if (!string.IsNullOrWhiteSpace(col.Type))
            {
                sb.Append(' ');
                sb.Append(col.Type);
            }

            // If we have a default in the source, include it
            bool hasDefault = !string.IsNullOrEmpty(col.DefaultValue);
            // ALTER TABLE ADD COLUMN with NOT NULL needs a non-null default, otherwise SQLite
            // rejects the statement.
            if (col.NotNull && !hasDefault)
            {
                // SQLite requires a default when adding a NOT NULL column to a populated table.
                // Choose a neutral default based on declared type.
                var defaultVal = InferDefaultForType(col.Type);
                sb.Append(" DEFAULT ");
                sb.Append(defaultVal);
                hasDefault = true;
            }

            if (col.NotNull)
            {
                // apply NOT NULL once we have/are about to have a default
                sb.Append(" NOT NULL");
            }

            // If the source col had a DEFAULT value and it's not part of "notnull default applied" branch
            if (hasDefault && !string.IsNullOrEmpty(col.DefaultValue))
            {
                // We need to insert "DEFAULT <value>" before NOT NULL, so construct accordingly:
                // Build: ALTER TABLE table ADD COLUMN "col" type DEFAULT <val> [NOT NULL]
                sb.Clear();
                var sb2 = new StringBuilder();
                sb2.Append("ALTER TABLE ");
                sb2.Append(QuoteIdent(table));
                sb2.Append(" ADD COLUMN ");
                sb2.Append(QuoteIdent(col.Name));
                if (!string.IsNullOrWhiteSpace(col.Type))
                {
                    sb2.Append(' ');
                    sb2.Append(col.Type);
                }
                sb2.Append(" DEFAULT ");
                sb2.Append(col.DefaultValue);
                if (col.NotNull)
                {
                    sb2.Append(" NOT NULL");
                }
                sb.Append(sb2.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Infer a safe default for SQLite type names when the column is NOT NULL in source
        /// but there is no default (SQLite requires a default when adding NOT NULL to existing table).
        /// </summary>
        private static string InferDefaultForType(string? type)
        {
            if (string.IsNullOrWhiteSpace(type))
                return "''"; // fallback - text

            // Matches by substring, so INTEGER, BIGINT, REAL and DECIMAL(10,2) get 0; TEXT, BLOB
            // and unknown types get an empty string.
            var t = type.ToUpperInvariant();
            if (t.Contains("INT") || t.Contains("REAL") || t.Contains("NUMERIC") || t.Contains("DECIMAL") || t.Contains("DOUBLE") || t.Contains("FLOAT"))
                return "0";
            // strings / blob / others
            return "''"; // empty string for text types
        }

        private class ColumnInfo
        {
            public string Name { get; set; }
            public string Type { get; set; }
            public bool NotNull { get; set; }
            public string DefaultValue { get; set; }
            public bool IsPrimaryKey { get; set; }
        }
    }
}
