/*
 * Backs up and restores the SQL Server database named by the Initial Catalog of the configured
 * connection string, always through a connection to master. CanRestore reads a backup's header and
 * sets NeedRestoreWithRenameBD, which RestoreFrom later reads to decide whether the backup's files
 * are moved onto the current database's files. RestoreFrom forces single-user mode, runs RESTORE
 * with REPLACE and any MOVE clauses, and returns the database to multi-user mode even when the
 * restore fails.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LANBEREL.Infrastructure.DAL.Bacup;

namespace LANBEREL.Infrastructure.DAL.Implementation
{
    /// <summary>
    /// Резервное копирование и восстановление базы SQL Server, к которой подключен контекст
    /// инфраструктуры.
    /// </summary>
    public class DalBackupManager : IDalBackupManager
    {
        private readonly string _connectionString;

        public DalBackupManager()
        {
            _connectionString = Implimentation.Properties.Settings.Default.SPS_Client3_DBConnectionString;
        }

        /// <summary>
        /// Копия сделана из базы с другим именем: при восстановлении ее файлы переносятся на
        /// место файлов текущей базы.
        /// </summary>
        public bool NeedRestoreWithRenameBD { get; set; }

        public bool CanRestore(string path, bool restoreWithrename = false)
        {
            string backupDbName = null;
            using (var connection = OpenMaster())
            using (var command = new SqlCommand("RESTORE HEADERONLY FROM DISK = @path", connection))
            {
                command.Parameters.AddWithValue("@path", path);
                using (var reader = command.ExecuteReader())
                {
                    // Only the first backup set in the file is read; if there is none, or its name
                    // is null, the method returns false and leaves the flag as it was. Server
                    // errors, such as an unreadable file, propagate as exceptions.
                    if (reader.Read())
                    {
                        backupDbName = reader["DatabaseName"] as string;
                    }
                }
            }
            if (backupDbName == null)
            {
                return false;
            }
            // Example: a copy of Client_Old checked against catalog Client3 sets the flag to true;
            // names that differ only in letter case count as equal.
            NeedRestoreWithRenameBD = restoreWithrename
                || !string.Equals(backupDbName, DatabaseName, StringComparison.OrdinalIgnoreCase);
            return true;
        }

        public void RestoreFrom(string parametr)
        {
            // The restore recorded as pending is the copy's path, followed by "?" and a suffix when the
            // copy was made under another database name.
            var parts = parametr.Split('?');
            var path = parts[0];
            // The flag is only ever raised here, never cleared, so a value set earlier by
            // CanRestore still applies when there is no suffix.
            if (parts.Length > 1)
            {
                NeedRestoreWithRenameBD = true;
            }
            // ALTER DATABASE and RESTORE DATABASE cannot take the database name as a parameter, so
            // the name is bracket-quoted into the SQL text.
            var db = QuoteName(DatabaseName);
            using (var connection = OpenMaster())
            {
                var moves = new List<string>();
                var parameters = new List<SqlParameter> { new SqlParameter("@path", path) };
                if (NeedRestoreWithRenameBD)
                {
                    var targetFiles = GetDatabaseFiles(connection);
                    using (var command = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @path", connection))
                    {
                        command.Parameters.AddWithValue("@path", path);
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string target;
                                // Each backup file whose type has a current counterpart gets a
                                // numbered MOVE; the first match yields MOVE @logical0 TO
                                // @physical0, bound to the backup's logical name and the current
                                // physical path.
                                if (targetFiles.TryGetValue((string)reader["Type"], out target))
                                {
                                    var index = moves.Count;
                                    moves.Add(string.Format("MOVE @logical{0} TO @physical{0}", index));
                                    parameters.Add(new SqlParameter("@logical" + index, (string)reader["LogicalName"]));
                                    parameters.Add(new SqlParameter("@physical" + index, target));
                                }
                            }
                        }
                    }
                }

                // Disconnects other sessions and rolls back their work so RESTORE gets exclusive
                // access; the DB_ID guard skips this when the database does not exist yet.
                Execute(connection, string.Format("IF DB_ID(@db) IS NOT NULL ALTER DATABASE {0} SET SINGLE_USER WITH ROLLBACK IMMEDIATE", db),
                    new SqlParameter("@db", DatabaseName));
                try
                {
                    var with = moves.Count == 0 ? "REPLACE" : "REPLACE, " + string.Join(", ", moves);
                    Execute(connection, string.Format("RESTORE DATABASE {0} FROM DISK = @path WITH {1}", db, with), parameters.ToArray());
                }
                finally
                {
                    // Runs in finally so a failed restore does not leave the database limited to a
                    // single user.
                    Execute(connection, string.Format("IF DB_ID(@db) IS NOT NULL ALTER DATABASE {0} SET MULTI_USER", db),
                        new SqlParameter("@db", DatabaseName));
                }
            }
            // The single-user switch cut pooled connections to the database, so all pools are
            // cleared to keep them from being reused.
            SqlConnection.ClearAllPools();
        }

        public void BackupTo(string path)
        {
            using (var connection = OpenMaster())
            {
                // WITH INIT overwrites any backup sets already in the file.
                Execute(connection, string.Format("BACKUP DATABASE {0} TO DISK = @path WITH INIT", QuoteName(DatabaseName)),
                    new SqlParameter("@path", path));
            }
        }

        private string DatabaseName
        {
            get { return new SqlConnectionStringBuilder(_connectionString).InitialCatalog; }
        }

        private SqlConnection OpenMaster()
        {
            var builder = new SqlConnectionStringBuilder(_connectionString) { InitialCatalog = "master" };
            var connection = new SqlConnection(builder.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Physical files of the current database by the RESTORE FILELISTONLY type: D for data, L for log.
        /// </summary>
        private Dictionary<string, string> GetDatabaseFiles(SqlConnection connection)
        {
            // Maps sys.master_files type 1 to L and every other type to D, the codes RESTORE
            // FILELISTONLY uses; rows come in file_id order and only the first path per code is
            // kept.
            var files = new Dictionary<string, string>();
            using (var command = new SqlCommand(
                "SELECT CASE type WHEN 1 THEN 'L' ELSE 'D' END, physical_name FROM sys.master_files WHERE database_id = DB_ID(@db) ORDER BY file_id", connection))
            {
                command.Parameters.AddWithValue("@db", DatabaseName);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!files.ContainsKey(reader.GetString(0)))
                        {
                            files.Add(reader.GetString(0), reader.GetString(1));
                        }
                    }
                }
            }
            return files;
        }

        private static void Execute(SqlConnection connection, string sql, params SqlParameter[] parameters)
        {
            // A CommandTimeout of 0 removes the time limit, since backing up or restoring a large
            // database can take long.
            using (var command = new SqlCommand(sql, connection) { CommandTimeout = 0 })
            {
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }

        private static string QuoteName(string name)
        {
            // Doubles each closing bracket, e.g. a]b becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
