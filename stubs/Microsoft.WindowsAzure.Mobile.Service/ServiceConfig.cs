// Stand-in for the mobile-backend runtime, which no registry serves.
using System.Web.Http;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    /// <summary>
    /// Ignores its builder, unlike the real runtime, and maps one tables route.
    /// </summary>
    public static class ServiceConfig
    {
        public static HttpConfiguration Initialize(ConfigBuilder builder)
        {
            HttpConfiguration config = GlobalConfiguration.Configuration;
            config.Routes.MapHttpRoute("Tables", "tables/{controller}/{id}", new { id = RouteParameter.Optional });
            return config;
        }
    }
}
