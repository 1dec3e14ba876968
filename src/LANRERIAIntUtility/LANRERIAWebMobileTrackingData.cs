/*
 * Two shapes of one location report plus their helper types. LANRERIAWebMobileTrackingData is
 * flat, with Latitude, Longitude and TimeStamp on the object; LANRERIAWebMobileTrackingDataNew
 * nests them as location.coords.latitude, location.coords.longitude and location.timestamp and
 * holds the address text in Address instead of Location. Both constructors fill every IDName
 * property, so those are never null on a fresh instance.
 */
using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One GPS point sent by a field-staff phone: who, where (coordinates and address), when, and whom they visited.
    /// </summary>
    public class LANRERIAWebMobileTrackingData
    {
        public IDName Emp { get; set; }
        public IDName Party { get; set; }
        public IDName SubParty { get; set; }
        public IDName Project { get; set; }
        public IDName Site { get; set; }
        /// <summary>
        /// These string properties have no initializer, so DeviceID, ImageData, Location, TimeStamp
        /// and Remark are null until set, unlike the empty-string defaults of the data contract
        /// classes.
        /// </summary>
        public string DeviceID { get; set; }
        public string ImageData { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Latitude and Longitude start at 0, so the point 0,0 is both the unset value and a real
        /// coordinate.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string TimeStamp { get; set; }
        public string Remark { get; set; }

        public LANRERIAWebMobileTrackingData()
        {
            Emp = new IDName();
            Party = new IDName();
            SubParty = new IDName();
            Project = new IDName();
            Site = new IDName();
        }
    }

    /// <summary>
    /// The same point as the phone's location service reports it: a location with coordinates and a timestamp.
    /// </summary>
    public class LANRERIAWebMobileTrackingDataNew
    {
        public IDName Emp { get; set; }
        public IDName Party { get; set; }
        public IDName SubParty { get; set; }
        public IDName Project { get; set; }
        public IDName Site { get; set; }
        public string DeviceID { get; set; }
        public string ImageData { get; set; }
        public string Address { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// The lowercase names location, coords, latitude, longitude and timestamp let a serializer
        /// that matches names exactly read a payload that uses those keys.
        /// </summary>
        public LANRERIAWebMobileLocation location { get; set; }

        public LANRERIAWebMobileTrackingDataNew()
        {
            Emp = new IDName();
            Party = new IDName();
            SubParty = new IDName();
            Project = new IDName();
            Site = new IDName();
            // location is built together with its own coords, so location.coords.latitude can be
            // read on a fresh instance without a null check and yields 0.
            location = new LANRERIAWebMobileLocation();
        }
    }

    public class LANRERIAWebMobileLocation
    {
        public LANRERIAWebMobileCoords coords { get; set; }
        public string timestamp { get; set; }

        public LANRERIAWebMobileLocation()
        {
            coords = new LANRERIAWebMobileCoords();
            // timestamp starts empty rather than null, unlike the flat class's TimeStamp.
            timestamp = string.Empty;
        }
    }

    /// <summary>
    /// Has no constructor, so both coordinates default to 0.
    /// </summary>
    public class LANRERIAWebMobileCoords
    {
        public double latitude { get; set; }
        public double longitude { get; set; }
    }
}
