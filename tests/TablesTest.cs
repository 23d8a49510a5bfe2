/*
 * End-to-end checks of the table endpoints on the running service. One test expects the seeded
 * start-up data: two users, one session per user and two locations in one of those sessions. A
 * theory drives each of four tables through create, read, patch and delete, then expects 404 for
 * every verb on the deleted id.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using static eyeofdroneService.Tests.Service;

namespace eyeofdroneService.Tests
{
    public class TablesTest
    {
        [Fact]
        public void StartServesTheSeededRows()
        {
            JToken users = Read(Send("GET", "UserProfile"));
            JToken sessions = Read(Send("GET", "SessionItem"));
            JToken locations = Read(Send("GET", "LocationItem"));

            // Ordinal order puts upper case first: 'J' (74) precedes 'a' (97), so JRambo comes
            // before asmith.
            Assert.Equal(new[] { "JRambo", "asmith" }, users.Select(user => (string)user["UserName"]).OrderBy(name => name, System.StringComparer.Ordinal));
            // Equal sorted id lists mean each seeded user owns exactly one session and every
            // session belongs to a seeded user.
            Assert.Equal(users.Select(user => (string)user["Id"]).OrderBy(id => id), sessions.Select(session => (string)session["UserId"]).OrderBy(id => id));
            Assert.Equal(2, locations.Count());
            Assert.Single(locations.Select(location => (string)location["SessionId"]).Distinct());
            Assert.Contains((string)locations[0]["SessionId"], sessions.Select(session => (string)session["Id"]));
        }

        /// <summary>
        /// Each row gives a table, a JSON body to post and a JSON patch changing one property.
        /// </summary>
        [Theory]
        [InlineData("UserProfile", "{'UserName':'jdoe','Service':0}", "{'Service':1}")]
        [InlineData("SessionItem", "{'UserId':'u1','StartTime':'2026-01-01T10:00:00'}", "{'EndTime':'2026-01-01T11:00:00'}")]
        [InlineData("LocationItem", "{'SessionId':'s1','Latitude':1.5}", "{'altitude':12.5}")]
        [InlineData("PictureItem", "{'resourceName':'a.jpg','imageUri':'x'}", "{'resourceName':'b.jpg'}")]
        public void ItemIsCreatedReadPatchedAndDeleted(string table, string item, string patch)
        {
            HttpResponseMessage created = Send("POST", table, item);
            JToken posted = Read(created);
            string path = table + "/" + posted["Id"];
            Assert.Equal(HttpStatusCode.Created, created.StatusCode);
            // The Location header must be the base address followed by table and id.
            Assert.Equal(Client.BaseAddress + path, created.Headers.Location.ToString());
            // The GET reply must equal the POST reply, compared as serialized text.
            Assert.Equal(posted.ToString(), Read(Send("GET", path)).ToString());

            JObject changes = JObject.Parse(patch);
            JToken patched = Read(Send("PATCH", path, patch));
            foreach (JProperty property in posted.Children<JProperty>())
            {
                // Patch keys match case-insensitively, so 'altitude' in the LocationItem row
                // changes Altitude.
                JProperty change = changes.Properties().SingleOrDefault(p => string.Equals(p.Name, property.Name, System.StringComparison.OrdinalIgnoreCase));
                // Each property takes the patched value if sent, else keeps its posted one; for
                // UserProfile, Service goes from 0 to 1 while UserName stays jdoe.
                Assert.Equal((change ?? property).Value.ToString(), patched[property.Name].ToString());
            }
            Assert.Equal(HttpStatusCode.NoContent, Send("DELETE", path).StatusCode);

            // Once the row is gone, GET, PATCH and DELETE on its id must all give 404.
            Assert.Equal(HttpStatusCode.NotFound, Send("GET", path).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, Send("PATCH", path, patch).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, Send("DELETE", path).StatusCode);
        }
    }
}
