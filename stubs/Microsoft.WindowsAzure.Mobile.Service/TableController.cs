// Stand-in for the mobile-backend runtime, which no registry serves.
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.OData;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    public abstract class TableController<TData> : ApiController where TData : EntityData
    {
        public ApiServices Services { get; private set; }

        protected EntityDomainManager<TData> DomainManager { get; set; }

        protected override void Initialize(HttpControllerContext controllerContext)
        {
            base.Initialize(controllerContext);
            Services = new ApiServices();
        }

        protected IQueryable<TData> Query()
        {
            return DomainManager.Query();
        }

        protected SingleResult<TData> Lookup(string id)
        {
            return DomainManager.Lookup(id);
        }

        protected Task<TData> InsertAsync(TData item)
        {
            return DomainManager.InsertAsync(item);
        }

        protected Task<TData> UpdateAsync(string id, Delta<TData> patch)
        {
            return DomainManager.UpdateAsync(id, patch);
        }

        protected Task DeleteAsync(string id)
        {
            return DomainManager.DeleteAsync(id);
        }

        // A SingleResult is answered with its one item, or 404 when there is none.
        public override async Task<HttpResponseMessage> ExecuteAsync(HttpControllerContext controllerContext, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await base.ExecuteAsync(controllerContext, cancellationToken);
            ObjectContent content = response.Content as ObjectContent;
            SingleResult result = content == null ? null : content.Value as SingleResult;
            if (result == null)
            {
                return response;
            }
            object item = Enumerable.Cast<object>(result.Queryable).FirstOrDefault();
            return item == null ? Request.CreateResponse(HttpStatusCode.NotFound) : Request.CreateResponse(HttpStatusCode.OK, item);
        }
    }
}
