/*
 * Application_Start runs once at start and hands set-up to WebApiConfig.Register.
 */
using System.Web;

namespace eyeofdroneService
{
    public class WebApiApplication : HttpApplication
    {
        protected void Application_Start()
        {
            WebApiConfig.Register();
        }
    }
}
