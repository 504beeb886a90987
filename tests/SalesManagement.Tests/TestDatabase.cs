using System;
using System.Data.SQLite;
using System.IO;

namespace SalesManagement.Tests
{
    /// <summary>
    /// A fresh database file built from the shipped schema script, deleted on dispose.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public string FilePath { get; } = Path.Combine(Path.GetTempPath(), "sm-test-" + Guid.NewGuid().ToString("N") + ".db");
        public string ConnectionString => $"Data Source={FilePath};Version=3;";

        public TestDatabase(bool withSchema = true)
        {
            if (!withSchema) return;
            using var conn = new SQLiteConnection(ConnectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")), conn);
            cmd.ExecuteNonQuery();
        }

        public object Scalar(string sql)
        {
            using var conn = new SQLiteConnection(ConnectionString);
            conn.Open();
            using var cmd = new SQLiteCommand(sql, conn);
            return cmd.ExecuteScalar();
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(FilePath);
        }
    }
}
