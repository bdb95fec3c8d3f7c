using System;
using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace LanleRia.DAL
{
    /// <summary>
    /// Runs parameterised SQL on the SQLite database named by ConnectionString. Each call opens
    /// and closes its own connection.
    /// </summary>
    public static class DBHelper
    {
        /// <summary>
        /// Set by the caller at start to point the library at its database.
        /// </summary>
        public static string ConnectionString { get; set; } = "Data Source=LanleRia.db";

        private static T Execute<T>(string sql, SqliteParameter[] parameters, Func<SqliteCommand, T> run)
        {
            using (SqliteConnection connection = new SqliteConnection(ConnectionString))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                foreach (SqliteParameter parameter in parameters)
                {
                    // SQLite refuses a parameter whose value is null; DBNull stores NULL.
                    command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value ?? DBNull.Value));
                }
                connection.Open();
                return run(command);
            }
        }

        /// <summary>
        /// Every result set of the command, as the tables of one DataSet in their order.
        /// Constraints are not enforced, so joined rows load as they come.
        /// </summary>
        public static DataSet ExecuteDataSet(string sql, params SqliteParameter[] parameters)
        {
            return Execute(sql, parameters, command =>
            {
                DataSet ds = new DataSet { EnforceConstraints = false };
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (!reader.IsClosed)
                    {
                        DataTable dt = ds.Tables.Add();
                        dt.Load(reader);
                    }
                }
                return ds;
            });
        }

        public static DataTable ExecuteDataTable(string sql, params SqliteParameter[] parameters)
        {
            return ExecuteDataSet(sql, parameters).Tables[0];
        }

        public static object ExecuteScalar(string sql, params SqliteParameter[] parameters)
        {
            return Execute(sql, parameters, command => command.ExecuteScalar());
        }

        public static int ExecuteNonQuery(string sql, params SqliteParameter[] parameters)
        {
            return Execute(sql, parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// As ExecuteDataSet, but status is set to SP_Success once the query has run, and to
        /// SP_Failed with an empty DataSet when the database raised an error.
        /// </summary>
        public static DataSet ExecuteDataSet(ref int status, string sql, params SqliteParameter[] parameters)
        {
            try
            {
                DataSet ds = ExecuteDataSet(sql, parameters);
                status = (int)SPLogStatus.SP_Success;
                return ds;
            }
            catch (SqliteException)
            {
                status = (int)SPLogStatus.SP_Failed;
                return new DataSet();
            }
        }

        public static DataTable ExecuteDataTable(ref int status, string sql, params SqliteParameter[] parameters)
        {
            DataSet ds = ExecuteDataSet(ref status, sql, parameters);
            return ds.Tables.Count != 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>
        /// One page of the rows that rowsSql selects, sorted, with RId the row's 1-based position
        /// in the whole sorted list; total is set to the number of rows. sort names one column of
        /// those rows, optionally followed by ASC or DESC; anything else gives defaultOrder. The
        /// column name is checked against the rows' own columns before it goes into ORDER BY.
        /// </summary>
        public static DataTable ExecutePage(string rowsSql, string sort, string defaultOrder, int pageNo, int items, ref int total, params SqliteParameter[] parameters)
        {
            string with = "WITH PageRows AS (" + rowsSql + ") ";
            DataColumnCollection columns = ExecuteDataTable(with + "SELECT * FROM PageRows LIMIT 0", parameters).Columns;
            string[] words = (sort ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string direction = words.Length == 2 ? words[1].ToUpperInvariant() : "ASC";
            string order = defaultOrder;
            if (words.Length >= 1 && words.Length <= 2 && columns.Contains(words[0]) && (direction == "ASC" || direction == "DESC"))
            {
                order = "\"" + columns[words[0]].ColumnName + "\" " + direction + ", " + defaultOrder;
            }

            DataSet ds = ExecuteDataSet(with + "SELECT COUNT(*) FROM PageRows; "
                + with + "SELECT ROW_NUMBER() OVER (ORDER BY " + order + ") AS RId, PageRows.* FROM PageRows ORDER BY RId LIMIT @PageItems OFFSET @PageOffset",
                parameters.Concat(new[] { new SqliteParameter("@PageItems", items), new SqliteParameter("@PageOffset", (long)pageNo * items) }).ToArray());
            total = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            return ds.Tables[1];
        }
    }
}
