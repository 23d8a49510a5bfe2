// Stand-in for the mobile-backend runtime, which no registry serves.
namespace Microsoft.WindowsAzure.Mobile.Service
{
    public class ConfigBuilder
    {
        public ConfigBuilder(ConfigOptions options)
        {
        }
    }
}
