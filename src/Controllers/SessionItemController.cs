/*
 * Exposes SessionItem rows as a mobile-service table with get-all, get-one, patch, insert and
 * delete actions. Each action forwards to the TableController base, which works through the Entity
 * Framework domain manager set up in Initialize, so every action depends on that setup.
 */
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.OData;
using Microsoft.WindowsAzure.Mobile.Service;
using eyeofdroneService.DataObjects;
using eyeofdroneService.Models;

namespace eyeofdroneService.Controllers
{
    public class SessionItemController : TableController<SessionItem>
    {
        protected override void Initialize(System.Web.Http.Controllers.HttpControllerContext controllerContext)
        {
            base.Initialize(controllerContext);
            eyeofdroneContext context = new eyeofdroneContext();
            // Each controller instance gets its own new context, so database work is not shared
            // across requests.
            DomainManager = new EntityDomainManager<SessionItem>(context, Request, Services);
        }

        // GET tables/SessionItem
        public IQueryable<SessionItem> GetAllSessionItems()
        {
            // The query is returned unexecuted, so OData filter, order and paging options are
            // applied in the database.
            return Query();
        }

        // GET tables/SessionItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public SingleResult<SessionItem> GetSessionItem(string id)
        {
            // SingleResult lets the framework answer with not found when no row has this id.
            return Lookup(id);
        }

        // PATCH tables/SessionItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public Task<SessionItem> PatchSessionItem(string id, Delta<SessionItem> patch)
        {
            return UpdateAsync(id, patch);
        }

        // POST tables/SessionItem
        public async Task<IHttpActionResult> PostSessionItem(SessionItem item)
        {
            SessionItem current = await InsertAsync(item);
            return CreatedAtRoute("Tables", new { id = current.Id }, current);
        }

        // DELETE tables/SessionItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
         public Task DeleteSessionItem(string id)
         {
             return DeleteAsync(id);
         }
    }
}
