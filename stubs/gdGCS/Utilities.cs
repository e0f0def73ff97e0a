// Stand-in for the host's Utilities: mission items, geographic points with UTM (handed to ProjNET),
// great-circle distance, bearing and offset, MAVLink's command and frame numbers, the plug-ins
// folder, and a flat terrain in place of the host's terrain database.
using System;
using System.Drawing;
using System.IO;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace Utilities
{
    public enum MAV_CMD : ushort
    {
        WAYPOINT = 16,
        LOITER_UNLIM = 17,
        LAND = 21,
        TAKEOFF = 22,
        VTOL_TAKEOFF = 84,
        VTOL_LAND = 85,
    }

    public enum MAV_FRAME : byte
    {
        GLOBAL_RELATIVE_ALT = 3,
    }

    public struct Locationwp
    {
        public ushort id;
        public float p1;
        public float p2;
        public float p3;
        public float p4;
        public double lat;
        public double lng;
        public float alt;
        public byte frame;

        public PointLatLngAlt toLatLonAlt()
        {
            return new PointLatLngAlt(lat, lng, alt);
        }
    }

    public class PointLatLngAlt
    {
        private const double EarthRadius = 6371008.8; // WGS84 mean radius, metres

        public double Lat { get; set; }
        public double Lng { get; set; }
        public double Alt { get; set; }
        public Color color { get; set; } = Color.White;

        public PointLatLngAlt() { }

        public PointLatLngAlt(double lat, double lng, double alt = 0)
        {
            Lat = lat;
            Lng = lng;
            Alt = alt;
        }

        public PointLatLngAlt(utmpos utm)
        {
            double[] lngLat = utmpos.Transform(Math.Abs(utm.zone), utm.zone > 0).Inverse().Transform(new[] { utm.x, utm.y });
            Lat = lngLat[1];
            Lng = lngLat[0];
        }

        /// <summary>{easting, northing} in this point's own UTM zone.</summary>
        public double[] ToUTM()
        {
            var utm = new utmpos(this);
            return new[] { utm.x, utm.y };
        }

        public GMap.NET.PointLatLng ToPointLatLng()
        {
            return new GMap.NET.PointLatLng(Lat, Lng);
        }

        /// <summary>Great-circle distance in metres.</summary>
        public double GetDistance(PointLatLngAlt other)
        {
            double lat1 = Rad(Lat), lat2 = Rad(other.Lat);
            double dLat = lat2 - lat1, dLng = Rad(other.Lng - Lng);
            double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLng / 2), 2);
            return 2 * EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }

        /// <summary>Initial bearing to other, in degrees clockwise from north (0 to 360).</summary>
        public double GetBearing(PointLatLngAlt other)
        {
            double lat1 = Rad(Lat), lat2 = Rad(other.Lat), dLng = Rad(other.Lng - Lng);
            double y = Math.Sin(dLng) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLng);
            return (Math.Atan2(y, x) * 180 / Math.PI + 360) % 360;
        }

        /// <summary>The point distance metres away along bearing (degrees), at this altitude.</summary>
        public PointLatLngAlt newpos(double bearing, double distance)
        {
            double lat1 = Rad(Lat), lng1 = Rad(Lng), b = Rad(bearing), d = distance / EarthRadius;
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(b));
            double lng2 = lng1 + Math.Atan2(Math.Sin(b) * Math.Sin(d) * Math.Cos(lat1), Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));
            return new PointLatLngAlt(lat2 * 180 / Math.PI, lng2 * 180 / Math.PI, Alt);
        }

        private static double Rad(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }

    public class utmpos
    {
        public double x;
        public double y;
        /// <summary>UTM zone number, negative south of the equator.</summary>
        public int zone;

        public utmpos(double x, double y, int zone)
        {
            this.x = x;
            this.y = y;
            this.zone = zone;
        }

        public utmpos(PointLatLngAlt point)
        {
            int number = Math.Min(60, (int)Math.Floor((point.Lng + 180) / 6) + 1);
            zone = point.Lat < 0 ? -number : number;
            double[] xy = Transform(number, point.Lat >= 0).Transform(new[] { point.Lng, point.Lat });
            x = xy[0];
            y = xy[1];
        }

        internal static MathTransform Transform(int zone, bool north)
        {
            return new CoordinateTransformationFactory().CreateFromCoordinateSystems(
                GeographicCoordinateSystem.WGS84, ProjectedCoordinateSystem.WGS84_UTM(zone, north)).MathTransform;
        }
    }

    public static class srtm
    {
        public class TerrainAltitude
        {
            public double alt;
        }

        /// <summary>The terrain data folder, created under the host's data folder.</summary>
        public static string datadirectory { get; } = Directory.CreateDirectory(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal), "gdGCS", "srtm")).FullName;

        /// <summary>The terrain database is not rebuilt: the ground is flat at 0 m.</summary>
        public static TerrainAltitude getAltitude(double lat, double lng, double zoom = 16)
        {
            return new TerrainAltitude { alt = 0 };
        }
    }

    public static class Settings
    {
        /// <summary>The folder the host loads plug-ins from: the folder its program runs from.</summary>
        public static string GetUserPluginsDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
