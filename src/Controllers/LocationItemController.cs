/*
 * Exposes LocationItem rows as a mobile-service table with get-all, get-one, patch, insert and
 * delete actions. Each action hands its work to the TableController base, which runs it through
 * the domain manager created in Initialize, so Initialize must run before any action.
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
    public class LocationItemController : TableController<LocationItem>
    {
        protected override void Initialize(System.Web.Http.Controllers.HttpControllerContext controllerContext)
        {
            base.Initialize(controllerContext);
            eyeofdroneContext context = new eyeofdroneContext();
            // Each controller instance builds its own context, so database work is not shared
            // between requests.
            DomainManager = new EntityDomainManager<LocationItem>(context, Request, Services);
        }

        // GET tables/LocationItem
        public IQueryable<LocationItem> GetAllLocationItems()
        {
            // Returns a query that has not run yet, so OData options such as filter and top are
            // applied before it reaches the database.
            return Query();
        }

        // GET tables/LocationItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public SingleResult<LocationItem> GetLocationItem(string id)
        {
            return Lookup(id);
        }

        // PATCH tables/LocationItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public Task<LocationItem> PatchLocationItem(string id, Delta<LocationItem> patch)
        {
            // Only the properties present in the Delta are changed; the others keep their stored
            // values.
            return UpdateAsync(id, patch);
        }

        // POST tables/LocationItem
        public async Task<IHttpActionResult> PostLocationItem(LocationItem item)
        {
            LocationItem current = await InsertAsync(item);
            return CreatedAtRoute("Tables", new { id = current.Id }, current);
        }

        // DELETE tables/LocationItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
         public Task DeleteLocationItem(string id)
         {
             return DeleteAsync(id);
         }
    }
}
