// Stand-in for the mobile-backend runtime, which no registry serves.
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Microsoft.WindowsAzure.Mobile.Service
{
    public class ApiServices
    {
        public ApiServices()
        {
            Settings = ConfigurationManager.AppSettings.AllKeys.ToDictionary(key => key, key => ConfigurationManager.AppSettings[key]);
            Log = new ApiLog();
        }

        public IDictionary<string, string> Settings { get; private set; }

        public ApiLog Log { get; private set; }
    }
}
