/*
 * Entity Framework context over the five data objects; each DbSet property becomes one table.
 */
using System.Data.Entity;
using eyeofdroneService.DataObjects;

namespace eyeofdroneService.Models
{
    public class eyeofdroneContext : DbContext
    {
        /// <summary>
        /// The Name= form requires this entry in the config file; EF throws instead of picking a
        /// default.
        /// </summary>
        public eyeofdroneContext() : base("Name=MS_TableConnectionString")
        {
        }

        public DbSet<TodoItem> TodoItems { get; set; }

        public DbSet<UserProfile> UserProfiles { get; set; }

        public DbSet<SessionItem> SessionItems { get; set; }

        public DbSet<LocationItem> LocationItems { get; set; }

        public DbSet<PictureItem> PictureItems { get; set; }
    }
}
