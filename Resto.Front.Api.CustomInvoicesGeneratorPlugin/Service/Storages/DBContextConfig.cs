/*
 * Entity Framework code-based configuration that registers the SQL Server Compact provider
 * services and provider factory under one invariant name and makes its connection factory the
 * default. PluginDbContext selects it through its DbConfigurationType attribute.
 */
using JetBrains.Annotations;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages
{
    [UsedImplicitly]
    internal class DBContextConfig : System.Data.Entity.DbConfiguration
    {
        [UsedImplicitly]
        public DBContextConfig()
        {
            SetProviderServices("System.Data.SqlServerCe.4.0", System.Data.Entity.SqlServerCompact.SqlCeProviderServices.Instance);
            SetProviderFactory("System.Data.SqlServerCe.4.0", System.Data.SqlServerCe.SqlCeProviderFactory.Instance);
            SetDefaultConnectionFactory(new System.Data.Entity.Infrastructure.SqlCeConnectionFactory("System.Data.SqlServerCe.4.0"));
        }
    }
}
