namespace RenteLix
{
    /// <summary>
    /// A point on the earth: latitude and longitude in degrees (south and west negative),
    /// altitude in feet.
    /// </summary>
    public class GeoLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }

        public GeoLocation(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
