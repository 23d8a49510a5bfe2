/*
 * Table row for a user: member id, user name, email and a UserService value.
 */
using Microsoft.WindowsAzure.Mobile.Service;

namespace eyeofdroneService.DataObjects
{
    public class UserProfile : EntityData
    {
        public string MemberId { get; set; }

        public string UserName { get; set; }

        public string Email { get; set; }

        public UserService Service { get; set; }
    }
}
