/*
 * Table row for a picture: container and resource names, plus a SAS query string and image URI.
 */
using Microsoft.WindowsAzure.Mobile.Service;

namespace eyeofdroneService.DataObjects
{
    public class PictureItem : EntityData
    {
        public string containerName { get; set; }

        public string resourceName { get; set; }

        public string sasQueryString { get; set; }

        public string imageUri { get; set; }
    }
}
