// Stand-in for the mobile-backend runtime's database set-up: EF6 on SQLite, whose factory Mono does not report.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    public class SQLiteConfiguration : DbConfiguration, IDbProviderFactoryResolver
    {
        public SQLiteConfiguration()
        {
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(this);
        }

        public DbProviderFactory ResolveProviderFactory(DbConnection connection)
        {
            return connection is SQLiteConnection ? SQLiteFactory.Instance : DbProviderFactories.GetFactory(connection);
        }
    }
}
