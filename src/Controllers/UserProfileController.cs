/*
 * Exposes UserProfile rows as a mobile-service table with get-all, get-one, patch, insert and
 * delete actions. Each one forwards to the TableController base, which uses the Entity Framework
 * domain manager built in Initialize, so that setup has to come before any action runs.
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
    public class UserProfileController : TableController<UserProfile>
    {
        protected override void Initialize(System.Web.Http.Controllers.HttpControllerContext controllerContext)
        {
            base.Initialize(controllerContext);
            eyeofdroneContext context = new eyeofdroneContext();
            // Each controller instance builds its own context, so database work is not shared
            // between requests.
            DomainManager = new EntityDomainManager<UserProfile>(context, Request, Services);
        }

        // GET tables/UserProfile
        public IQueryable<UserProfile> GetAllUserProfiles()
        {
            // Returns a query that has not run yet, so OData query options are turned into the
            // database query.
            return Query();
        }

        // GET tables/UserProfile/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public SingleResult<UserProfile> GetUserProfile(string id)
        {
            return Lookup(id);
        }

        // PATCH tables/UserProfile/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public Task<UserProfile> PatchUserProfile(string id, Delta<UserProfile> patch)
        {
            return UpdateAsync(id, patch);
        }

        // POST tables/UserProfile
        public async Task<IHttpActionResult> PostUserProfile(UserProfile item)
        {
            UserProfile current = await InsertAsync(item);
            // Answers 201 Created with a location built from the "Tables" route and the stored id.
            return CreatedAtRoute("Tables", new { id = current.Id }, current);
        }

        // DELETE tables/UserProfile/48D68C86-6EA6-4C25-AA33-223FC9A27959
         public Task DeleteUserProfile(string id)
         {
             return DeleteAsync(id);
         }
    }
}
