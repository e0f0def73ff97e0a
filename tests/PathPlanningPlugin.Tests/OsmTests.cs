/*
 * Tests the OSM provider's building store: reading a GeoJSON file, which returns the buildings at
 * once and writes them in the background, and reading them back by a latitude/longitude box. Each
 * test runs in a fresh temporary current folder, so the relative file names here start from
 * nothing. Tests wait on the background write by polling reads through Until, treating the
 * no-such-table error during a rewrite as an empty result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GMap.NET;
using Xunit;

namespace PathPlanningPlugin.Tests
{
    public class OsmTests : IDisposable
    {
        /// <summary>
        /// Only the two Polygon features come back as buildings; the Point and LineString are left
        /// out. Coordinates are GeoJSON [lng, lat]. way/101 is a triangle whose ring closes on its
        /// first vertex (4 entries), and way/102 is a square with 5.
        /// </summary>
        const string GeoJson = @"{ ""type"": ""FeatureCollection"", ""features"": [
  { ""type"": ""Feature"", ""id"": ""way/101"", ""properties"": { ""building"": ""yes"" },
    ""geometry"": { ""type"": ""Polygon"", ""coordinates"": [[[8.7500, 51.7100], [8.7510, 51.7100], [8.7510, 51.7106], [8.7500, 51.7100]]] } },
  { ""type"": ""Feature"", ""id"": ""way/102"", ""properties"": { ""building"": ""house"" },
    ""geometry"": { ""type"": ""Polygon"", ""coordinates"": [[[8.7600, 51.7200], [8.7605, 51.7200], [8.7605, 51.7204], [8.7600, 51.7204], [8.7600, 51.7200]]] } },
  { ""type"": ""Feature"", ""id"": ""node/7"", ""properties"": { ""amenity"": ""bench"" },
    ""geometry"": { ""type"": ""Point"", ""coordinates"": [8.7550, 51.7150] } },
  { ""type"": ""Feature"", ""id"": ""way/103"", ""properties"": { ""highway"": ""path"" },
    ""geometry"": { ""type"": ""LineString"", ""coordinates"": [[8.7500, 51.7150], [8.7600, 51.7150]] } }
] }";

        readonly string previous = Directory.GetCurrentDirectory();
        /// <summary>
        /// The folder name carries a Guid, so each test instance gets its own folder.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "osm-" + Guid.NewGuid().ToString("N"))).FullName;

        public OsmTests()
        {
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            // Finalizers run before the delete, so objects still holding files in the folder
            // release them; otherwise the recursive delete can fail on a file in use.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A read in the moment the rewrite has dropped the table and not yet made it again fails
        /// with "no such table"; while waiting for the rewrite, that read counts as not written.
        /// </summary>
        static List<DataEntry> ReadDuringRewrite(float latMin, float latMax, float lngMin, float lngMax)
        {
            try
            {
                return OSM_Provider.Instance.ReadRecords(latMin, latMax, lngMin, lngMax);
            }
            catch (System.Data.SQLite.SQLiteException)
            {
                return new List<DataEntry>();
            }
        }

        static List<DataEntry> ReadWhenWritten(float latMin, float latMax, float lngMin, float lngMax)
        {
            // The last building is written last: once it reads back whole, the write is done.
            bool LastIsWhole()
            {
                // This box holds only the corner (51.7204, 8.7605) of way/102. One entry with all
                // 5 vertices means the write has finished.
                List<DataEntry> last = ReadDuringRewrite(51.7203f, 51.7205f, 8.7604f, 8.7606f);
                return last.Count == 1 && last[0].Polygon.Count == 5;
            }
            if (!Until(LastIsWhole))
                throw new TimeoutException("the buildings were not written");
            return OSM_Provider.Instance.ReadRecords(latMin, latMax, lngMin, lngMax);
        }

        [Fact]
        public void BuildingsAreReadStoredAndFoundWholeByBox()
        {
            File.WriteAllText("buildings.geojson", GeoJson);

            List<DataEntry> read = OSM_Provider.Instance.readOSMGeoJson("buildings.geojson");

            Assert.Equal(new[] { "way/101", "way/102" }, read.Select(d => d.id));
            // The third entry [8.7510, 51.7106] comes back with latitude and longitude swapped
            // into PointLatLng order. The closing vertex is kept, giving 4 entries.
            Assert.Equal(new PointLatLng(51.7106, 8.7510), read[0].Polygon[2]);
            Assert.Equal(4, read[0].Polygon.Count);

            // The box around (51.7106, 8.7510) touches way/101 only.
            List<DataEntry> found = ReadWhenWritten(51.7105f, 51.7107f, 8.7509f, 8.7511f);
            Assert.Equal("way/101", Assert.Single(found).id);
            // Stored coordinates are compared to within 1e-5 degrees rather than exactly.
            Assert.Equal(read[0].Polygon.Select(p => p.Lat), found[0].Polygon.Select(p => p.Lat), new Near());
            Assert.Equal(read[0].Polygon.Select(p => p.Lng), found[0].Polygon.Select(p => p.Lng), new Near());

            // Minimum and maximum given in the wrong order still find the same building.
            List<DataEntry> swapped = OSM_Provider.Instance.ReadRecords(51.7107f, 51.7105f, 8.7511f, 8.7509f);
            Assert.Equal("way/101", Assert.Single(swapped).id);
        }

        [Fact]
        public void AnEmptyBoxOrNoTableGivesNoBuildings()
        {
            // Before any load, the fresh folder has no store, and a read gives an empty list
            // rather than throwing.
            Assert.Empty(OSM_Provider.Instance.ReadRecords(51.0f, 52.0f, 8.0f, 9.0f));

            File.WriteAllText("buildings.geojson", GeoJson);
            OSM_Provider.Instance.readOSMGeoJson("buildings.geojson");
            // The box holds the bench node at (51.7150, 8.7550) and a stretch of the path, neither
            // of them a building, and no building.
            Assert.Empty(ReadWhenWritten(51.7150f, 51.7160f, 8.7540f, 8.7560f));
        }

        [Fact]
        public void ASecondLoadDuringTheRewriteLeavesOnlyItsBuildings()
        {
            // Enough buildings that the first rewrite is still running when the second load starts.
            string Squares(int first) => @"{ ""type"": ""FeatureCollection"", ""features"": [" + string.Join(",", Enumerable.Range(first, 150).Select(n =>
                $@"{{ ""type"": ""Feature"", ""id"": ""way/{n}"", ""geometry"": {{ ""type"": ""Polygon"", ""coordinates"": [[[8.{n:D4}, 51.7], [8.{n:D4}5, 51.7], [8.{n:D4}5, 51.70005], [8.{n:D4}, 51.7]]] }} }}")) + "] }";
            File.WriteAllText("first.geojson", Squares(1000));
            File.WriteAllText("second.geojson", Squares(2000));

            // Each of the second file's buildings once, with its 4 vertices, and nothing else.
            var expected = Enumerable.Range(2000, 150).Select(n => $"way/{n} 4");
            Func<bool> holdsTheSecondWhole = () => ReadDuringRewrite(51.0f, 52.0f, 8.0f, 9.0f)
                .OrderBy(d => d.id).Select(d => d.id + " " + d.Polygon.Count).SequenceEqual(expected);
            // How two rewrites at once go wrong varies from round to round, so a few rounds run.
            for (int round = 0; round < 3; round++)
            {
                OSM_Provider.Instance.readOSMGeoJson("first.geojson");
                // The box up to longitude 8.15 covers only the first file's buildings, so this
                // waits until the first rewrite has written something.
                Assert.True(Until(() => ReadDuringRewrite(51.0f, 52.0f, 8.0f, 8.15f).Count > 0));
                OSM_Provider.Instance.readOSMGeoJson("second.geojson");
                // Nothing from the first load may remain once the second is done.
                Assert.True(Until(holdsTheSecondWhole));
            }
        }

        /// <summary>
        /// Polls every 10 ms for up to 20 s and checks once more at the deadline.
        /// </summary>
        static bool Until(Func<bool> done)
        {
            DateTime deadline = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < deadline)
                System.Threading.Thread.Sleep(10);
            return done();
        }

        class Near : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => Math.Abs(a - b) < 1e-5;
            /// <summary>
            /// A constant hash keeps near values from being told apart by their hashes, so Equals
            /// alone decides.
            /// </summary>
            public int GetHashCode(double value) => 0;
        }
    }
}
