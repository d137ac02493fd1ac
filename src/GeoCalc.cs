using System;

namespace RenteLix
{
    public static class GeoCalc
    {
        /// <summary>
        /// Mean earth radius, 6,371,008.8 m, in feet.
        /// </summary>
        static readonly double EarthRadiusFeet = 6371008.8 / MainDialog.FeetInMeters;

        /// <summary>
        /// Great-circle distance in feet (haversine formula).
        /// </summary>
        public static double distanceFeet(GeoLocation a, GeoLocation b)
        {
            double dLat = DegreesToRadians(b.Latitude - a.Latitude);
            double dLon = DegreesToRadians(b.Longitude - a.Longitude);
            double h = Math.Pow(Math.Sin(dLat / 2), 2) +
                       Math.Cos(DegreesToRadians(a.Latitude)) * Math.Cos(DegreesToRadians(b.Latitude)) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * EarthRadiusFeet * Math.Asin(Math.Min(1.0, Math.Sqrt(h)));
        }

        /// <summary>
        /// Initial true bearing from one point to another, in degrees from 0 to 360.
        /// </summary>
        public static double degreeBearing(GeoLocation from, GeoLocation to)
        {
            double lat1 = DegreesToRadians(from.Latitude);
            double lat2 = DegreesToRadians(to.Latitude);
            double dLon = DegreesToRadians(to.Longitude - from.Longitude);
            double y = Math.Sin(dLon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            return (RadiansToDegrees(Math.Atan2(y, x)) + 360.0) % 360.0;
        }

        /// <summary>
        /// Signed difference from heading to bearing in degrees, folded into -180 to 180:
        /// 350 against 10 gives 20.
        /// </summary>
        public static double GetAngleBetween(double heading, double bearing)
        {
            double angle = (bearing - heading) % 360.0;
            if (angle > 180.0) angle -= 360.0;
            if (angle < -180.0) angle += 360.0;
            return angle;
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * 180.0 / Math.PI;
        }

        static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
