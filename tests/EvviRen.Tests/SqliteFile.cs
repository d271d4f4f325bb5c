/*
 * Creates a uniquely named SQLite database file in the temp folder through the provider factory
 * registered as Mono.Data.Sqlite, runs each given statement in order on one connection, and closes
 * that connection before the constructor returns. Dispose deletes the file.
 */
using System;
using System.Data.Common;
using System.IO;

namespace EvviRen.Tests
{
    /// <summary>A SQLite file in the temp folder, made through Mono's registered provider.</summary>
    sealed class SqliteFile : IDisposable
    {
        public const string Provider = "Mono.Data.Sqlite";
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, and the path is fixed once per
        /// instance, so ConnectionString always names the same file.
        /// </summary>
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "evviren_" + Guid.NewGuid().ToString("N") + ".db");
        public string ConnectionString => "Data Source=" + Path;

        public SqliteFile(params string[] statements)
        {
            // GetFactory throws if no provider is registered under this invariant name.
            DbProviderFactory factory = DbProviderFactories.GetFactory(Provider);
            using (DbConnection con = factory.CreateConnection())
            {
                con.ConnectionString = ConnectionString;
                con.Open();
                foreach (string sql in statements)
                    using (DbCommand cmd = con.CreateCommand())
                    {
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
            }
        }

        /// <summary>
        /// IOException from the delete is swallowed.
        /// </summary>
        public void Dispose() { try { File.Delete(Path); } catch (IOException) { } }
    }
}
