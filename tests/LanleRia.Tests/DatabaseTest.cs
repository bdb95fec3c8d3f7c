using System;
using System.IO;
using System.Linq;
using LanleRia.DAL;
using Microsoft.Data.Sqlite;
using Xunit;

// DBHelper.ConnectionString is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleRia.Tests
{
    /// <summary>
    /// Gives each test a fresh SQLite file made from Schema.sql and points the library at it.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        private readonly string _path = Path.Combine(Path.GetTempPath(), "lanleria-" + Guid.NewGuid() + ".db");

        protected DatabaseTest()
        {
            DBHelper.ConnectionString = "Data Source=" + _path;
            DBHelper.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database", "Schema.sql")));
        }

        /// <summary>
        /// Inserts one row into table, its columns and values taken from the properties of values.
        /// </summary>
        protected static void Row(string table, object values)
        {
            var properties = values.GetType().GetProperties();
            DBHelper.ExecuteNonQuery(
                $"INSERT INTO {table} ({string.Join(", ", properties.Select(p => p.Name))}) VALUES ({string.Join(", ", properties.Select(p => "@" + p.Name))})",
                properties.Select(p => new SqliteParameter("@" + p.Name, p.GetValue(values))).ToArray());
        }

        public void Dispose()
        {
            SqliteConnection.ClearAllPools();
            File.Delete(_path);
        }
    }
}
