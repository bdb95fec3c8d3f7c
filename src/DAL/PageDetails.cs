using System.Data;
using Microsoft.Data.Sqlite;

namespace LanleRia.DAL
{
    /// <summary>
    /// Data access for the PageDetails table.
    /// </summary>
    public class PageDetails
    {
        /// <summary>
        /// The page whose PageName is the value of the named parameter.
        /// </summary>
        internal static string PageQuery(string pageNameParameter)
        {
            return "SELECT PageDetailId, Heading, Description FROM PageDetails WHERE PageName = " + pageNameParameter + ";\n";
        }

        public DataTable FEGetCustomersPatners(ref int status)
        {
            return DBHelper.ExecuteDataTable(ref status, PageQuery("@PageName"), new SqliteParameter("@PageName", "CustomersPatners"));
        }
    }
}
