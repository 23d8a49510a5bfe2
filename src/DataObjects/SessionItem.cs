/*
 * Table row for a session: a user id and its start and end times.
 */
using System;
using Microsoft.WindowsAzure.Mobile.Service;

namespace eyeofdroneService.DataObjects
{
    public class SessionItem : EntityData
    {
        public string UserId { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }
    }
}
