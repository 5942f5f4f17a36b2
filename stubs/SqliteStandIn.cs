// Stand-in for SQL Server: SQL Server can't run on these machines, so this configuration points
// JALNORELContext at a SQLite file made afresh from schema.sql. Not part of the library.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.IO;
using JALNOREL.Common.Models.DbModels;

namespace JALNOREL.Stubs
{
    /// <summary>
    /// Install with DbConfiguration.SetConfiguration(new SqliteStandIn(path)) before the first BSO.
    /// </summary>
    public class SqliteStandIn : DbConfiguration, IDbConnectionFactory
    {
        private readonly string connectionString;

        public SqliteStandIn(string path)
        {
            // BinaryGUID=False stores Guids as text, as LINQ's parameters compare them.
            connectionString = new SQLiteConnectionStringBuilder { DataSource = path, BinaryGUID = false }.ConnectionString;
            File.Delete(path);
            using (var connection = new SQLiteConnection(connectionString))
            using (var schema = new StreamReader(typeof(SqliteStandIn).Assembly.GetManifestResourceStream("schema.sql")))
            using (var command = new SQLiteCommand(schema.ReadToEnd(), connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetDefaultConnectionFactory(this);
            SetDatabaseInitializer<JALNORELContext>(null);
        }

        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            return new SQLiteConnection(connectionString);
        }
    }
}
