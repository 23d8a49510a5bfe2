/*
 * A stored position report: latitude, longitude, altitude and time for a session, keyed by the
 * inherited Id.
 */
using System;
using Microsoft.WindowsAzure.Mobile.Service;

namespace eyeofdroneService.DataObjects
{
    public class LocationItem : EntityData
    {
        public string SessionId { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public DateTime Time { get; set; }
    }
}
