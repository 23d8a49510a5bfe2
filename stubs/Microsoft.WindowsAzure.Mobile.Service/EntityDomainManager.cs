// Stand-in for the mobile-backend runtime, which no registry serves.
using System;
using System.Data.Entity;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.OData;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    public class EntityDomainManager<TData> where TData : EntityData
    {
        private readonly DbContext context;

        public EntityDomainManager(DbContext context, HttpRequestMessage request, ApiServices services)
        {
            // Only the context is kept; request and services are ignored in this stub, while the
            // library class keeps the request to build its error replies.
            this.context = context;
        }

        public IQueryable<TData> Query()
        {
            return context.Set<TData>();
        }

        public SingleResult<TData> Lookup(string id)
        {
            return SingleResult.Create(Query().Where(item => item.Id == id));
        }

        public async Task<TData> InsertAsync(TData item)
        {
            if (item.Id == null)
            {
                item.Id = Guid.NewGuid().ToString();
            }
            context.Set<TData>().Add(item);
            await context.SaveChangesAsync();
            return item;
        }

        public async Task<TData> UpdateAsync(string id, Delta<TData> patch)
        {
            TData current = await FindAsync(id);
            patch.Patch(current);
            await context.SaveChangesAsync();
            return current;
        }

        public async Task DeleteAsync(string id)
        {
            context.Set<TData>().Remove(await FindAsync(id));
            await context.SaveChangesAsync();
        }

        private async Task<TData> FindAsync(string id)
        {
            TData current = await context.Set<TData>().FindAsync(id);
            if (current == null)
            {
                throw new HttpResponseException(HttpStatusCode.NotFound);
            }
            return current;
        }
    }
}
