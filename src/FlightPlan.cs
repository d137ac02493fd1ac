using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace RenteLix
{
    /// <summary>
    /// The waypoints of a simulator flight plan file (.PLN), in file order.
    /// </summary>
    public class FlightPlan
    {
        public List<GeoLocation> waypoints = new List<GeoLocation>();

        public FlightPlan(string path)
        {
            foreach (XElement position in XDocument.Load(path).Descendants("ATCWaypoint").Elements("WorldPosition"))
            {
                // N47° 26' 56.99",W122° 18' 33.00",+000433.00
                string[] parts = position.Value.Split(',');
                GeoLocation waypoint = new GeoLocation(parseAngle(parts[0]), parseAngle(parts[1]));
                waypoint.Altitude = double.Parse(parts[2], CultureInfo.InvariantCulture);
                waypoints.Add(waypoint);
            }
        }

        /// <summary>
        /// Degrees, minutes and seconds after a hemisphere letter; S and W are negative.
        /// </summary>
        static double parseAngle(string text)
        {
            double[] dms = Regex.Matches(text, @"[\d.]+").Cast<Match>().Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
            double degrees = dms[0] + dms[1] / 60.0 + dms[2] / 3600.0;
            char hemisphere = text.Trim()[0];
            return (hemisphere == 'S' || hemisphere == 'W') ? -degrees : degrees;
        }
    }
}
