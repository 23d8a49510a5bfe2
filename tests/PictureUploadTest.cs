/*
 * Checks picture rows against blob storage through the running service and the local storage
 * emulator. A post with a container name must come back with that name lower-cased, a URI in the
 * emulator and a SAS query that allows an upload; without a container name no SAS or URI is
 * stored. An existing container without public access must make the post fail and stay private.
 */
using System.Net;
using System.Net.Http;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Newtonsoft.Json.Linq;
using Xunit;
using static eyeofdroneService.Tests.Service;

namespace eyeofdroneService.Tests
{
    public class PictureUploadTest
    {
        [Fact]
        public void ContainerIsCreatedWithAWriteSasAndPublicRead()
        {
            HttpResponseMessage created = Send("POST", "PictureItem", "{'containerName':'Flight42','resourceName':'photo.jpg'}");
            JToken item = Read(created);
            string imageUri = (string)item["imageUri"];
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);
            Assert.Equal("flight42", (string)item["containerName"]);
            Assert.Equal("http://127.0.0.1:10000/devstoreaccount1/flight42/photo.jpg", imageUri);

            byte[] picture = { 1, 2, 3, 4 };
            // The write URL is imageUri followed by sasQueryString, so the query string must start
            // with '?'.
            HttpRequestMessage upload = new HttpRequestMessage(HttpMethod.Put, imageUri + (string)item["sasQueryString"]) { Content = new ByteArrayContent(picture) };
            // The blob service requires x-ms-blob-type on a Put Blob; BlockBlob stores the bytes
            // as one blob.
            upload.Headers.Add("x-ms-blob-type", "BlockBlob");
            Assert.Equal(HttpStatusCode.Created, Client.SendAsync(upload).Result.StatusCode);
            // Reading the bytes without the SAS shows that the container allows public read.
            Assert.Equal(picture, Client.GetByteArrayAsync(imageUri).Result);

            JToken plain = Read(Send("POST", "PictureItem", "{'resourceName':'photo.jpg'}"));
            // Reading back by GET checks what was stored, not just what the POST replied.
            plain = Read(Send("GET", "PictureItem/" + plain["Id"]));
            Assert.Equal(JTokenType.Null, plain["sasQueryString"].Type);
            Assert.Equal(JTokenType.Null, plain["imageUri"].Type);
        }

        [Fact]
        public void ExistingPrivateContainerIsRefused()
        {
            CloudBlobContainer container = CloudStorageAccount.DevelopmentStorageAccount.CreateCloudBlobClient().GetContainerReference("private42");
            // CreateIfNotExists leaves public access off by default, so this container is private.
            container.CreateIfNotExists();
            Assert.Equal(HttpStatusCode.BadRequest, Send("POST", "PictureItem", "{'containerName':'Private42'}").StatusCode);
            // Access still Off shows the refused request did not open the container.
            Assert.Equal(BlobContainerPublicAccessType.Off, container.GetPermissions().PublicAccess);
        }
    }
}
