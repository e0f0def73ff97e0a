/*
 * Loads polygon features from a GeoJSON file, keeps them in memory and mirrors them into a local
 * SQLite table that can then be queried by a latitude/longitude box. readOSMGeoJson parses the
 * file, stores the result in the shared polygons field and calls manage_DB. manage_DB starts a
 * BackgroundWorker whose handler runs ParseDataSetToDataBase, which drops, recreates and refills
 * the table with one row per vertex. ReadRecords later turns those rows back into whole polygons
 * grouped by id. Every database helper opens and closes its own connection, and callers reach the
 * single instance through Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Newtonsoft.Json;
using GMap.NET;
using System.Data.SQLite;
using Newtonsoft.Json.Linq;
using System.ComponentModel;

namespace PathPlanningPlugin
{
    public class OSM_Provider
    {
        /// <summary>
        /// Every connection opens this relative file name, so the database lives in the process's
        /// current directory. A connection waits up to 5 s for another's lock, as a read does while
        /// a rewrite commits its rows.
        /// </summary>
        private const string DB_CONNECTION_STRING = "Data Source=osm_paderborn_1km.db;Version=3;New=True;Compress=True;BusyTimeout=5000;";
        /// <summary>
        /// Read only by TableExists; the other statements spell the same table name inline.
        /// </summary>
        private const string DB_TABLE_NAME = "osm_paderborn_1km";
        /// <summary>
        /// Last list a successful readOSMGeoJson stored; the background rewrite reads it on another
        /// thread. Null until a load reaches that assignment.
        /// </summary>
        List<DataEntry> polygons;
        /// <summary>Guards the one database file, so rewrites run one at a time.</summary>
        private static readonly object rewriteLock = new object();
        private static OSM_Provider _osmProvider;

        /// <summary>
        /// Private, so objects come only through Instance, which creates one on first use and
        /// returns that same one afterwards.
        /// </summary>
        private OSM_Provider()
        { }

        public static OSM_Provider Instance
        {
            get
            {
                if (_osmProvider == null)
                {
                    _osmProvider = new OSM_Provider();
                }
                return _osmProvider;
            }
        }

        /// <summary>
        /// Returns the polygons parsed from the file, keeping only features whose id contains "way"
        /// and whose geometry type is "Polygon". A bad feature is skipped by the inner catches. A
        /// missing file or a missing "features" key returns an empty list without touching the
        /// field or the database. Other failures, such as malformed JSON, propagate to the caller.
        /// </summary>
        public List<DataEntry> readOSMGeoJson(string full_path)
        {
            // Filled here and handed to the field the background writer reads only when whole.
            List<DataEntry> polygons = new List<DataEntry>();
            try
            {
                String contents = File.ReadAllText(full_path);
                // A missing "features" key makes the indexer return null; like a missing file, it
                // gives an empty list.
                foreach (JToken token in JObject.Parse(contents)["features"].Children().ToList())
                {
                    try
                    {
                        // Binding only the Element first is enough to reject a token by id. A
                        // token without an id makes Contains throw, and the empty catch below
                        // skips that token.
                        Element element = token.ToObject<Element>();
                        // Substring test: an id "way/42" passes, "node/42" does not.
                        if (element.id.Contains("way"))
                        {
                            Feature feature = token.ToObject<Feature>();
                            // Other geometry types, such as Point or LineString, are dropped
                            // without notice; a feature with no geometry throws here and is
                            // skipped.
                            if (feature.Geometry.type == "Polygon")
                            {
                                try
                                {
                                    DataEntry data = new DataEntry()
                                    {
                                        id = element.id,
                                        Polygon = new List<PointLatLng>()
                                    };
                                    // Only ring 0, the outer boundary in GeoJSON, is read, so
                                    // holes are ignored. Each position is [lng, lat], so index 1
                                    // becomes the latitude: [8.7, 51.7] gives PointLatLng(51.7,
                                    // 8.7). The closing position, which GeoJSON repeats from the
                                    // first, is copied as well.
                                    for (int i = 0; i < feature.Geometry.Coordinates[0].Count(); i++)
                                    {
                                        data.Polygon.Add(new PointLatLng(
                                        feature.Geometry.Coordinates[0][i][1],
                                        feature.Geometry.Coordinates[0][i][0]));
                                    }

                                    // Added only after every vertex converted, so a failure
                                    // partway through a ring leaves no partial polygon in the
                                    // list.
                                    polygons.Add(data);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                this.polygons = polygons;
                // Returns before the rewrite finishes; the table is rebuilt on a thread-pool
                // thread while the caller already has the list.
                manage_DB();

                return polygons;
            }
            catch (Exception ex) when (ex is FileNotFoundException || ex is NullReferenceException)
            {
            }
            // Reached only through the catch; the field and the database keep whatever an earlier
            // load left there.
            return polygons;
        }

        /// <summary>
        /// Starts the rewrite and returns at once. No completion handler is attached, so callers
        /// get no notice when it ends or fails.
        /// </summary>
        public void manage_DB()
        {
            BackgroundWorker myWorker = new BackgroundWorker();
            myWorker.DoWork += DataParsingAsync_DoWork;
            myWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread and discards the rewrite's result.
        /// </summary>
        void DataParsingAsync_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            ParseDataSetToDataBase(worker);
        }

        /// <summary>
        /// Drops and rebuilds the whole table from the current polygons, so each load fully
        /// replaces earlier data; the worker argument is not used. Rewrites run one at a time.
        /// </summary>
        public bool ParseDataSetToDataBase(BackgroundWorker worker)
        {
            bool isDone = false;
            lock (rewriteLock)
            {
                // Takes the list the last readOSMGeoJson call left in the shared field, so the last
                // rewrite to run writes the last file loaded.
                List<DataEntry> polygons = this.polygons;
                if (TableExists())
                {
                    // Drop, create and each insert use separate connections and take effect one by
                    // one. ReadRecords does not take rewriteLock, so a call made meanwhile can
                    // find no table, or a partly filled one, and return fewer polygons.
                    DropTable();
                }
                CreateTable();
                // Each WriteRecord call opens its own connection, and each vertex insert commits
                // on its own.
                for (int i = 0; i < polygons.Count(); i++)
                {
                    WriteRecord(polygons[i]);
                }
            }
            return isDone;
        }

        /// <summary>
        /// Looks for a row in sqlite_master with this table name; any row means the table exists.
        /// </summary>
        public bool TableExists()
        {
            using (SQLiteConnection _conn = new SQLiteConnection(DB_CONNECTION_STRING))
            {
                _conn.Open();

                bool isExisting = false;
                using (SQLiteCommand cmd = new SQLiteCommand(_conn))
                {
                    cmd.CommandText = "SELECT * FROM sqlite_master WHERE type='table' AND name='"+ DB_TABLE_NAME + "'";
                    using (SQLiteDataReader SqlReader = cmd.ExecuteReader())
                    {
                        isExisting = SqlReader.HasRows;
                    }
                }
                _conn.Close();
                return isExisting;
            }
        }

        public bool CreateTable()
        {
            using (SQLiteConnection _conn = new SQLiteConnection(DB_CONNECTION_STRING))
            {
                _conn.Open();

                bool isExisting = false;
                using (SQLiteCommand cmd = new SQLiteCommand(_conn))
                {
                    // One row per vertex: RecordID numbers rows in insertion order, and id groups
                    // the rows of one polygon.
                    cmd.CommandText = "CREATE TABLE IF NOT EXISTS 'osm_paderborn_1km' " +
                                   "(RecordID INTEGER PRIMARY KEY AUTOINCREMENT, id VARCHAR(50), Latitude REAL, Longitude REAL);";
                    isExisting = cmd.ExecuteNonQuery() > 0;
                }
                _conn.Close();
                return isExisting;
            }
        }

        /// <summary>
        /// Inserts one row per vertex, all carrying the entry's id, and reuses one command for
        /// every row. Returns whether the last insert added a row, and false for an empty polygon.
        /// </summary>
        public bool WriteRecord(DataEntry dataEntry)
        {
            using (SQLiteConnection _conn = new SQLiteConnection(DB_CONNECTION_STRING))
            {
                _conn.Open();

                bool isWritten = false;
                using (SQLiteCommand cmd = new SQLiteCommand(_conn))
                {
                    for (int i = 0; i < dataEntry.Polygon.Count(); i++)
                    {
                        cmd.CommandText = "INSERT INTO 'osm_paderborn_1km' " +
                                       "(id,  Latitude, Longitude) VALUES " +
                                       "(@id, @lat, @lng);";
                        // Clearing first leaves exactly the three current values bound on each
                        // pass.
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@id", dataEntry.id);
                        cmd.Parameters.AddWithValue("@lat", dataEntry.Polygon[i].Lat);
                        cmd.Parameters.AddWithValue("@lng", dataEntry.Polygon[i].Lng);
                        isWritten = cmd.ExecuteNonQuery() > 0;
                    }
                }
                _conn.Close();
                return isWritten;
            }
        }

        /// <summary>
        /// Finds every polygon with at least one vertex inside the box and returns it whole. The
        /// box query only supplies ids, and a second query per new id loads all that polygon's
        /// vertices, including those outside the box. Returns an empty list when the table doesn't
        /// exist.
        /// </summary>
        public List<DataEntry> ReadRecords(float latMin, float latMax, float lngMin, float lngMax)
        {
            if (!TableExists())
            {
                return new List<DataEntry>();
            }
            using (SQLiteConnection _conn = new SQLiteConnection(DB_CONNECTION_STRING))
            {
                _conn.Open();
                List<DataEntry> dataEntry = new List<DataEntry>();

                using (SQLiteCommand cmd = new SQLiteCommand(_conn))
                {
                    // Bounds may come in either order: latMin 52 and latMax 51 give latMin2 = 51
                    // and latMax2 = 52.
                    float latMin2 = (latMin > latMax) ? latMax : latMin;
                    float latMax2 = (latMax < latMin) ? latMin : latMax;
                    float lngMin2 = (lngMin > lngMax) ? lngMax : lngMin;
                    float lngMax2 = (lngMax < lngMin) ? lngMin : lngMax;

                    // Written with '.' as the decimal mark even under a culture that uses ','. The
                    // REAL affinity of the columns turns these strings back into numbers for the
                    // comparison.
                    string ltm = latMin2.ToString().Replace(',', '.');
                    string ltma = latMax2.ToString().Replace(',', '.');
                    string lnm = lngMin2.ToString().Replace(',', '.');
                    string lnmx = lngMax2.ToString().Replace(',', '.');

                    cmd.CommandText = "SELECT * FROM 'osm_paderborn_1km' WHERE Latitude BETWEEN @ltm AND @ltma AND Longitude BETWEEN @lnm AND @lnmx";
                    cmd.Parameters.AddWithValue("@ltm", ltm);
                    cmd.Parameters.AddWithValue("@ltma", ltma);
                    cmd.Parameters.AddWithValue("@lnm", lnm);
                    cmd.Parameters.AddWithValue("@lnmx", lnmx);
                    using (SQLiteDataReader SqlReader = cmd.ExecuteReader())
                    {
                        while (SqlReader.Read())
                        {
                            string id = SqlReader["id"].ToString();
                            // The box query returns one row per matching vertex, so this check
                            // loads each polygon once, however many of its vertices fall inside
                            // the box.
                            if (dataEntry.Exists(x => x.id.Equals(id)) == false)
                            {
                                DataEntry data = new DataEntry
                                {
                                    id = id,
                                    Polygon = new List<PointLatLng>()
                                };

                                // Runs on the same connection while the outer reader is still
                                // open.
                                using (SQLiteCommand cmd2 = new SQLiteCommand(_conn))
                                {
                                    cmd2.CommandText = "SELECT * FROM 'osm_paderborn_1km' WHERE id=@id;";
                                    cmd2.Parameters.AddWithValue("@id", id);
                                    using (SQLiteDataReader SqlReader2 = cmd2.ExecuteReader())
                                    {
                                        while (SqlReader2.Read())
                                        {
                                            data.Polygon.Add(new PointLatLng(Convert.ToDouble(SqlReader2["Latitude"]), Convert.ToDouble(SqlReader2["Longitude"])));
                                        }
                                    }
                                }
                                dataEntry.Add(data);
                            }
                        }
                    }

                }
                _conn.Close();
                return dataEntry;
            }
        }

        /// <summary>
        /// Has no IF EXISTS, so it throws when the table is missing; ParseDataSetToDataBase calls
        /// TableExists first.
        /// </summary>
        public bool DropTable()
        {
            using (SQLiteConnection _conn = new SQLiteConnection(DB_CONNECTION_STRING))
            {
                _conn.Open();

                bool isDropped = false;
                using (SQLiteCommand cmd = new SQLiteCommand(_conn))
                {
                    cmd.CommandText = "DROP TABLE 'osm_paderborn_1km';";
                    isDropped = cmd.ExecuteNonQuery() > 0;
                }
                _conn.Close();
                return isDropped;
            }
        }
    }
}
