/*
 * Migrations configuration for the plugin's database context. Automatic migrations are off, so
 * only explicit migrations change the schema, and the context key ties the recorded migration
 * history to that context.
 */
using JetBrains.Annotations;

using Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages;

using System.Data.Entity.Migrations;

namespace Resto.Front.Api.CustomInvoicesGeneratorPlugin.Migrations
{
    [UsedImplicitly]
    internal sealed class Configuration : DbMigrationsConfiguration<PluginDbContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            ContextKey = "Resto.Front.Api.CustomInvoicesGeneratorPlugin.Service.Storages.PluginDbContext";
        }

        protected override void Seed(PluginDbContext context)
        {
        }

    }
}
