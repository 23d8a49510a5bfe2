/*
 * Exposes PictureItem rows as a mobile-service table and prepares blob storage when a picture is
 * inserted. The insert reads the storage account settings and makes sure the named container
 * exists with public blob reads. It then writes a short-lived, write-only shared access signature
 * and the blob address into the item before saving it. The other actions go straight to the
 * TableController base through the domain manager built in Initialize.
 */
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.OData;
using Microsoft.WindowsAzure.Mobile.Service;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Auth;
using eyeofdroneService.DataObjects;
using eyeofdroneService.Models;
			
namespace eyeofdroneService.Controllers
{
    public class PictureItemController : TableController<PictureItem>
    {
        protected override void Initialize(System.Web.Http.Controllers.HttpControllerContext controllerContext)
        {
            base.Initialize(controllerContext);
            eyeofdroneContext context = new eyeofdroneContext();
            DomainManager = new EntityDomainManager<PictureItem>(context, Request, Services);
        }

        // GET tables/PictureItem
        public IQueryable<PictureItem> GetAllPictureItems()
        {
            return Query();
        }

        // GET tables/PictureItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public SingleResult<PictureItem> GetPictureItem(string id)
        {
            return Lookup(id);
        }

        // PATCH tables/PictureItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
        public Task<PictureItem> PatchPictureItem(string id, Delta<PictureItem> patch)
        {
            return UpdateAsync(id, patch);
        }

        // POST tables/PictureItem
        public async Task<IHttpActionResult> PostPictureItem(PictureItem item)
        {
            string accountName, accountKey;
            // Both lookups run, and if either setting is missing the request fails with 500 before
            // anything is stored, even when the item names no container.
            if (!Services.Settings.TryGetValue("STORAGE_ACCOUNT_NAME", out accountName) | !Services.Settings.TryGetValue("STORAGE_ACCOUNT_ACCESS_KEY", out accountKey))
            {
                Services.Log.Error("Could not retrieve storage account settings.", null, "PostPictureItem");
                return InternalServerError();
            }
        
            // Create the container and give it public blob access; an existing private one is refused.
            string blobEndpoint;
            if (!Services.Settings.TryGetValue("STORAGE_BLOB_ENDPOINT", out blobEndpoint))
            {
                blobEndpoint = "https://{0}.blob.core.windows.net";
            }
            var imageUri = new System.Uri(string.Format(blobEndpoint, accountName));

            var storageClient = new CloudBlobClient(imageUri, new StorageCredentials(accountName, accountKey));
        
            if (item.containerName != null)
            {
                // Blob container names must be lower case, and the lowered name is also the one
                // saved with the item.
                item.containerName = item.containerName.ToLower();
                var container = storageClient.GetContainerReference(item.containerName);

                // CreateIfNotExistsAsync returns false when the container already existed, and
                // only then is its access checked; an existing container with access Off gets a
                // 400 response and no row is inserted.
                if (!await container.CreateIfNotExistsAsync(BlobContainerPublicAccessType.Blob, null, null) && container.GetPermissions().PublicAccess == BlobContainerPublicAccessType.Off)
                {
                    return BadRequest("Container " + item.containerName + " is private.");
                }

                var permissions = new BlobContainerPermissions();
                permissions.PublicAccess = BlobContainerPublicAccessType.Blob;
                // New containers and accepted existing ones both end up with blob-level public
                // access, which replaces container-level access on an existing container.
                container.SetPermissions(permissions);

                // Set the access policy.
                var accessPolicy = new SharedAccessBlobPolicy();
                accessPolicy.SharedAccessStartTime = System.DateTime.UtcNow;
                accessPolicy.SharedAccessExpiryTime = System.DateTime.UtcNow.AddMinutes(5);
                accessPolicy.Permissions = SharedAccessBlobPermissions.Write;

                // The signature covers the whole container, allows writes only, and expires five
                // minutes after the request.
                item.sasQueryString = container.GetSharedAccessSignature(accessPolicy);
                item.imageUri = string.Format("{0}{1}/{2}", imageUri.ToString(), item.containerName, item.resourceName);
            }
        
            PictureItem current = await InsertAsync(item);
            return CreatedAtRoute("Tables", new { id = current.Id }, current);
        }

        // DELETE tables/PictureItem/48D68C86-6EA6-4C25-AA33-223FC9A27959
         public Task DeletePictureItem(string id)
         {
             return DeleteAsync(id);
         }
    }
}
