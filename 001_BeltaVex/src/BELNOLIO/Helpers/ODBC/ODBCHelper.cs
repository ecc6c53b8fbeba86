/*
 * Builds SELECT statements from model types by reflection and runs queries over an OLE DB
 * connection into DataTables. ToSQL takes the table from the type's AdminDBTableNameAttribute and
 * the columns from each property's AdminDBNameAttribute, aliasing every column to its property
 * name so rows come back keyed by property. ODBCHelper owns one connection, opened in its
 * constructor by default and disposed with the helper. Each GetAsTable call creates and disposes
 * its own command and adapter, and the caller owns the returned table.
 */
using BELNOLIO.Adk;
using BELNOLIO.Adk.Models;
using log4net;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BELNOLIO.Helpers.ODBC
{
	/// <summary>
	/// Helper-extensions for building SQL from model types
	/// </summary>
	public static class ODBCHelperExtension
	{
		/// <summary>
		/// To SQL 
		/// </summary>
		/// <param name="t"></param>
		/// <param name="cond"></param>
		/// <param name="projection"></param>
		/// <param name="join"></param>
		/// <returns></returns>
		public static string ToSQL(this Type t, string cond = null, Tuple<string, string>[] projection = null, string join = null, bool projectionly = false)
		{
			// Only AdkModel subclasses are accepted; AdkModel itself is rejected because
			// IsSubclassOf is false for the type itself.
			if (!(t.IsSubclassOf(typeof(AdkModel))))
			{
				throw new NotSupportedException("The class must inherit from AdkModel");
			}
			var methods = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);
			string[] projs = Projection(t, projection, projectionly);
			string tableName = TableName(t);
			if (tableName == null)
			{
				throw new MissingFieldException(string.Format("Tablename is not mapped for type {0}", t));
			}
			StringBuilder sb = new StringBuilder();
			sb.Append("select ");
			sb.Append(string.Join(", ", projs) + " ");
			sb.Append("from " + tableName);
			if (!string.IsNullOrEmpty(join))
			{
				sb.Append(" " + join + " ");
			}
			// The always-true clause lets the caller's condition and the document-type filter each
			// be appended with a leading "and", whether or not cond is given; cond and join are
			// inserted as raw SQL text.
			sb.Append(" where 1=1 ");
			if (cond != null)
			{
				sb.Append(" and " + cond + " ");
			}
			// Invoice, Order and Offer get a fixed doktyp filter ('F', 'O' and 'OF'); other types
			// get none.
			if (t == typeof(Invoice))
			{
				sb.Append(" and doktyp = 'F'");
			}
			else if (t == typeof(Order))
			{
				sb.Append(" and doktyp = 'O'");
			}
			else if (t == typeof(Offer))
			{
				sb.Append(" and doktyp = 'OF'");
			}

			return sb.ToString();
		}

		internal static string[] Projection(this Type t, Tuple<string, string>[] extra = null, bool projectiononly = false)
		{
			var list = new System.Collections.Generic.List<string>();

			// With projectiononly the attribute columns are skipped and only the extra pairs are
			// emitted, so the missing-attribute check below does not run.
			if(projectiononly)
			{
				if (extra != null)
				{
					list.AddRange(extra.Select(x => x.Item1 + " AS [" + x.Item2 + "]"));
				}

				return list.ToArray();
			}

			// A property Customer_number mapped to kundnr becomes "kundnr AS [Customer_number]";
			// extra pairs follow the same form as (expression, alias).
			list = GetAdminDBNameAttribute(t).Select(x => x.Value + " AS [" + x.Key + "]").ToList();
			if (list.Count == 0)
			{
				throw new NotImplementedException
					("The model does not have any dbname attributes");
			}

			if (extra != null)
			{
				list.AddRange(extra.Select(x => x.Item1 + " AS [" + x.Item2 + "]"));
			}

			return list.ToArray();
		}
		internal static string TableName(this Type t)
		{
			return GetTableName(t);
		}
		static System.Collections.Generic.Dictionary<string, string> GetAdminDBNameAttribute(Type t)
		{
			var res = new System.Collections.Generic.Dictionary<string, string>();
			foreach (var prop in t.GetProperties())
			{
				foreach (var att in prop.GetCustomAttributes(true))
				{
					if (att is Adk.Attributes.AdminDBNameAttribute)
					{
						string key = prop.Name;	// projection
						string value = ((Adk.Attributes.AdminDBNameAttribute)att).DbName;
						// A property carrying the attribute more than once makes Add throw, since
						// the property name is the key.
						res.Add(key, value);
					}
				}
			}
			return res;
		}

		private static string GetTableName(Type t)
		{
			foreach (var att in t.GetCustomAttributes(true))
			{
				if (att is Adk.Attributes.AdminDBTableNameAttribute)
				{
					// The first AdminDBTableNameAttribute found is used; null means no mapping and
					// makes ToSQL throw.
					return ((Adk.Attributes.AdminDBTableNameAttribute)att).TableName;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Helper class for working with a SQL and Access ODBC connection (OLEDB)
	/// </summary>
	public class ODBCHelper : IDisposable
	{

		public static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		OleDbConnection thesqlconnection;

		/// <summary>
		/// Create a new SQLServerHelper
		/// </summary>
		/// <param name="connectionstring"></param>
		/// <param name="connect"></param>
		public ODBCHelper(string connectionstring, bool connect = true)
		{
			// When connect is false the connection stays closed; DataAdapter.Fill then opens and
			// closes it around each query.
			thesqlconnection = new OleDbConnection(connectionstring);
			if (connect)
				this.Connect();
		}

		/// <summary>
		/// Internal connection object
		/// </summary>
		public OleDbConnection Connection
		{
			get
			{
				return thesqlconnection;
			}
		}

		public void Dispose(bool nested)
		{
			if (thesqlconnection != null)
				thesqlconnection.Dispose();
			// For clarity. Will be destroyed by gc by now.
			thesqlconnection = null;
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Connect to database
		/// </summary>
		/// <param name="constring">(Optional: New connectionstring)</param>
		void Connect(string constring = null)
		{
			thesqlconnection.Open();
		}

		/// <summary>
		/// Execute a SQL-statement with parameter values and get a DataTable as a DataTable object
		/// </summary>
		/// <param name="query">SQL</param>
		/// <returns>DataTable -> DataTable object</returns>
		public System.Data.DataTable GetAsTable(string query,
			params object[] p)
		{
			// Null or empty arguments fall back to the plain overload. Values bind by position to
			// ? placeholders in the order given, since OLE DB parameters are positional.
			if (p == null || p.Count() == 0) return GetAsTable(query);
			using (var command = new OleDbCommand(query, Connection))
			using (var adapter = new OleDbDataAdapter(command))
			{
				var dt = new System.Data.DataTable("Name");
				var parameters = p.Select(q => new OleDbParameter() { Value = q }).ToArray();
				command.Parameters.AddRange(parameters);
				try
				{
					adapter.Fill(dt);
					return dt;
				}
				catch (Exception ex)
				{
					logger.Error("Misslyckades\r\n " + query, ex);
					dt.Dispose();
					throw;
				}
			}
		}
		public System.Data.DataTable GetAsTable(string query,
			OleDbParameter[] p)
		{
			// Ready-made parameters let the caller set types and sizes; they still bind by
			// position.
			if (p == null || p.Count() == 0) return GetAsTable(query);
			using (var command = new OleDbCommand(query, Connection))
			using (var adapter = new OleDbDataAdapter(command))
			{
				var dt = new System.Data.DataTable("Name");
				
				command.Parameters.AddRange(p);
				try
				{
					adapter.Fill(dt);
					return dt;
				}
				catch (Exception ex)
				{
					logger.Error("Misslyckades\r\n " + query, ex);
					dt.Dispose();
					throw;
				}
			}
		}
		/// <summary>
		/// Execute a ODBC-statement and get a DataTable as a DataTable object (No supported dynamic parameters)
		/// </summary>
		/// <param name="query">SQL</param>
		/// <returns>DataTable -> DataTable object</returns>
		public System.Data.DataTable GetAsTable(string query)
		{
			using (var command = new OleDbCommand(query, Connection))
			using (var adapter = new OleDbDataAdapter(command))
			{
				var dt = new System.Data.DataTable("Name");
				try
				{
					adapter.Fill(dt);
					return dt;
				}
				catch (Exception ex)
				{
					// On failure the query text is logged with the exception, the partly filled
					// table is disposed and the original exception is rethrown unchanged.
					logger.Error("Misslyckades\r\n " + query, ex);
					dt.Dispose();
					throw;
				}
			}
		}

	}
}
