/*
 * Entity Framework context over a SQL Server Compact file that stores Receipt rows. The file sits
 * in a folder named after this assembly inside the host's data storage directory, named after the
 * executing assembly with an .sdf extension. Each construction builds the connection string from
 * that path, sets the migrate-to-latest initializer and creates the database if missing.
 */
using System.Data.Entity;
using System.IO;
using System.Reflection;
using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Migrations;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages
{

    [DbConfigurationType(typeof(DBContextConfig))]
    internal class PluginDbContext : DbContext
    {
        public DbSet<Receipt> Receipts { get; set; }
        private const string ConnectionStringFormat = "Persist Security Info = False; Data Source = {0}; File Mode = 'Read Write'; Max Database Size = 2048; SSCE:Default Lock Timeout=300000; Flush interval = 1";

        private static string _storageFolderPath;

        private static string ConnectionString => string.Format(ConnectionStringFormat, DatabaseFileFullPath);

        private static string DatabaseFileFullPath => Path.Combine(StorageFolderPath, DbFileName);

        private static string StorageFolderPath
        {
            get
            {
                if (string.IsNullOrEmpty(_storageFolderPath))
                {
                    _storageFolderPath = Path.Combine(RootFolderName, SubFolderName);
                }

                // Runs on every access, not just when the path is first computed, so a deleted
                // folder is recreated; CreateDirectory does nothing if it exists.
                Directory.CreateDirectory(_storageFolderPath);

                return _storageFolderPath;
            }
        }

        private static string SubFolderName => typeof(PluginDbContext).Assembly.GetName().Name;

        private static string DbFileName => Assembly.GetExecutingAssembly().GetName().Name + ".sdf";

        private static string RootFolderName => PluginContext.Integration.GetDataStorageDirectoryPath();

        public PluginDbContext() : base(ConnectionString)
        {
            Database.SetInitializer(new MigrateDatabaseToLatestVersion<PluginDbContext, Configuration>());
            Database.CreateIfNotExists();
        }

    }
}
