// Stand-in for the mobile-backend runtime, which no registry serves.
namespace Microsoft.WindowsAzure.Mobile.Service
{
    public abstract class EntityData
    {
        public string Id { get; set; }
    }
}
