/*
 * Checks the geometry helpers and the plan reader against hand-worked values. One degree of
 * latitude comes out near sixty nautical miles. Bearings due north, east and west from the origin
 * give 0, 90 and 270. Folding the heading difference works in both directions across north. A
 * two-waypoint plan file parses with the hemisphere signs applied.
 */
using System.IO;
using Xunit;

namespace RenteLix.Tests
{
    public class GeoTests
    {
        [Fact]
        public void DistanceAndBearingBetweenKnownPoints()
        {
            GeoLocation origin = new GeoLocation(0, 0);
            Assert.InRange(GeoCalc.distanceFeet(new GeoLocation(47, -122), new GeoLocation(48, -122)) / MainDialog.NmInFeet, 59.9, 60.2);
            Assert.Equal(0.0, GeoCalc.degreeBearing(origin, new GeoLocation(1, 0)), 6);
            Assert.Equal(90.0, GeoCalc.degreeBearing(origin, new GeoLocation(0, 1)), 6);
            Assert.Equal(270.0, GeoCalc.degreeBearing(origin, new GeoLocation(0, -1)), 6);
        }

        [Fact]
        public void AngleBetweenFoldsAcrossNorth()
        {
            // (10 - 350) % 360 is -340 in C#, which is below -180, so adding 360 gives 20; the
            // next case gives 340 minus 360, which is -20.
            Assert.Equal(20.0, GeoCalc.GetAngleBetween(350, 10), 6);
            Assert.Equal(-20.0, GeoCalc.GetAngleBetween(10, 350), 6);
            Assert.Equal(180.0, GeoCalc.RadiansToDegrees(System.Math.PI), 6);
        }

        [Fact]
        public void ReadsTheWaypointsOfAPlanFile()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SimBase.Document><FlightPlan.FlightPlan>" +
                "<ATCWaypoint id=\"KSEA\"><WorldPosition>N47° 26' 56.99\",W122° 18' 33.00\",+000433.00</WorldPosition></ATCWaypoint>" +
                "<ATCWaypoint id=\"YSSY\"><WorldPosition>S33° 56' 48.00\",E151° 10' 37.00\",+000021.00</WorldPosition></ATCWaypoint>" +
                "</FlightPlan.FlightPlan></SimBase.Document>");

            FlightPlan plan = new FlightPlan(path);

            Assert.Equal(2, plan.waypoints.Count);
            // 47 + 26/60 + 56.99/3600 = 47 + 0.433333 + 0.015831 = 47.449164; the longitude is 122
            // + 18/60 + 33/3600 = 122.309167, negated for W.
            Assert.Equal(47.449164, plan.waypoints[0].Latitude, 5);
            Assert.Equal(-122.309167, plan.waypoints[0].Longitude, 5);
            Assert.Equal(433.0, plan.waypoints[0].Altitude, 6);
            // 33 + 56/60 + 48/3600 = 33.946667, negated for S; E151° 10' 37" gives 151 + 0.166667
            // + 0.010278 = 151.176944.
            Assert.Equal(-33.946667, plan.waypoints[1].Latitude, 5);
            Assert.Equal(151.176944, plan.waypoints[1].Longitude, 5);
        }
    }
}
