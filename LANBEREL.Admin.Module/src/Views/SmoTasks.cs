/*
 * Finds SQL Server instances on the network and lists one server's databases. Server names come
 * from SqlDataSourceEnumerator and are returned sorted; database names come from sys.databases.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Linq;
using System.Data.SqlClient;

namespace LANBEREL.Admin.Module.Views
{
	public class SmoTasks : ISmoTasks
	{
		public IEnumerable<string> SqlServers
		{
			get
			{
				List<string> servers = new List<string>();
				foreach (DataRow row in SqlDataSourceEnumerator.Instance.GetDataSources().AsEnumerable())
				{
					string result = row["ServerName"].ToString();
					string instanceName = row["InstanceName"].ToString();

					if (!string.IsNullOrEmpty(instanceName))
					{
						// A named instance becomes SERVER\INSTANCE, e.g. DB1 with SQLEXPRESS gives
						// DB1\SQLEXPRESS; a default instance keeps the bare server name.
						result = string.Format("{0}\\{1}", result, instanceName);
					}
					servers.Add(result);
				}

				return servers.OrderBy(s => s);
			}
		}

		public IEnumerable<string> GetDatabases(SqlConnectionString connectionString)
		{
			List<string> dataBases = new List<string>();

			// Any exception in this block is discarded, so callers get the names read so far,
			// often none.
			try
			{

				using (var cn = new SqlConnection(connectionString.ToString()))
				{
					cn.Open();

					using (var com = new SqlCommand("SELECT name from sys.databases", cn))
					{
						using (var reader = com.ExecuteReader())
						{
							while (reader.Read())
							{
								dataBases.Add(reader[0].ToString());
							}
						}
					}

				}
			}
			catch { }

			return dataBases;
		}
	}
}
