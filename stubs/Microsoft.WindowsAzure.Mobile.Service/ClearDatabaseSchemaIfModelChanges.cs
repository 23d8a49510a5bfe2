// Stand-in for the mobile-backend runtime, which no registry serves.
// On SQLite: the tables are made from the model's store metadata.
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    public class ClearDatabaseSchemaIfModelChanges<TContext> : IDatabaseInitializer<TContext> where TContext : DbContext
    {
        public void InitializeDatabase(TContext context)
        {
            EntityContainer container = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
            List<string> tables = container.EntitySets.Select(set => string.Format("CREATE TABLE \"{0}\" ({1}, PRIMARY KEY ({2}))", set.Table,
                string.Join(", ", set.ElementType.Properties.Select(property => "\"" + property.Name + "\" " + property.TypeUsage.EdmType.Name)),
                string.Join(", ", set.ElementType.KeyMembers.Select(key => "\"" + key.Name + "\"")))).ToList();
            if (new HashSet<string>(context.Database.SqlQuery<string>("SELECT sql FROM sqlite_master WHERE type = 'table'")).SetEquals(tables))
            {
                return;
            }
            foreach (string name in context.Database.SqlQuery<string>("SELECT name FROM sqlite_master WHERE type = 'table'").ToList())
            {
                context.Database.ExecuteSqlCommand("DROP TABLE \"" + name + "\"");
            }
            foreach (string table in tables)
            {
                context.Database.ExecuteSqlCommand(table);
            }
            Seed(context);
            context.SaveChanges();
        }

        protected virtual void Seed(TContext context)
        {
        }
    }
}
