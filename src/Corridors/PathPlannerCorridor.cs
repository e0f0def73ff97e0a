/*
 * Holds a list of corridors, each an ID with an ordered list of latitude/longitude/altitude
 * points. It saves and loads them as JSON wrapped in a CorridorPlan carrying a file type and
 * version. Points are appended by corridor ID, creating the corridor on first use, while the color
 * and path lookups take a position in the list instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Utilities;

namespace PathPlanningPlugin.Corridors
{
    public sealed class PathPlannerCorridor
    {
        private List<Corridor> CorridorCollection;
        public int CorridorsCount { get { return CorridorCollection.Count; } }

        public PathPlannerCorridor()
        {
            CorridorCollection = new List<Corridor>();
        }

        public bool LoadCorridorsFromFile(string filename)
        {
            try
            {
                // Clearing first means a failed read leaves the collection empty rather than
                // holding the old corridors. Any exception, including a null plan or null
                // Corridors, returns false.
                Clear();
                var fileText = File.ReadAllText(filename);
                var loadedPlan = JsonConvert.DeserializeObject<CorridorPlan>(fileText);
                CorridorCollection = new List<Corridor>(loadedPlan.Corridors);

                return true;
            }
            catch { }
            return false;
        }
        public bool SaveCorridorsToFile(string filename)
        {
            CorridorPlan plan = new CorridorPlan();
            plan.fileType = "Corridors";
            plan.version = 1;
            // The plan refers to the live list, so the file reflects its contents at the moment of
            // serializing.
            plan.Corridors = CorridorCollection;
            try
            {
                var jsonData = JsonConvert.SerializeObject(plan, Newtonsoft.Json.Formatting.Indented);
                System.IO.File.WriteAllText(filename, jsonData);
                return true;
            }
            catch { }
            return false;
        }
        public void PushCorridorPointById(int id , PointLatLngAlt corridorPoint) 
        {
            if (CorridorCollection.Any(x => x.ID == id))
            {
                // Corridor is a struct, so Find returns a copy, but CorridorPoints is a shared
                // list reference, so the Add reaches the stored corridor.
                var corridor = CorridorCollection.Find(x => x.ID == id);
                corridor.CorridorPoints.Add(corridorPoint);
            }
            else
            {
                CorridorCollection.Add(new Corridor { ID = id, CorridorPoints = new List<PointLatLngAlt>() });
                var corridor = CorridorCollection.Find(x => x.ID == id);
                corridor.CorridorPoints.Add(corridorPoint);
            }
        }
        public Color GetCorridorColor(int id)
        {
            // Here id is a list index, not the Corridor.ID that PushCorridorPointById matches; a
            // corridor with no points yields white.
            if (id>=0 && id < CorridorCollection.Count)
            {
                var corridor = CorridorCollection[id];
                if(corridor.CorridorPoints.Count>0)
                    return corridor.CorridorPoints[0].color;
                else return Color.White;
            }
            else { throw new IndexOutOfRangeException(); }
        }
        public Corridor GetCorridorPath(int id)
        {
            // Like GetCorridorColor, this indexes by list position rather than by Corridor.ID.
            if (id >= 0 && id < CorridorCollection.Count)
            {
                return CorridorCollection[id];
            }
            else { throw new IndexOutOfRangeException(); }
        }
        public bool Clear()
        {
            CorridorCollection.Clear();
            return CorridorCollection.Count == 0;
        }
    }
    class CorridorPlan { 
        public string fileType { get; set; } 
        public int version { get; set; } 
        public List<Corridor> Corridors { get; set; }
    }
    public struct Corridor
    {
        public int ID { get; set; }
        public List<PointLatLngAlt> CorridorPoints { get; set; }

        /// <summary>
        /// Converts the points in order; foreach throws if CorridorPoints is null, as it is in a
        /// default struct.
        /// </summary>
        public List<GMap.NET.PointLatLng> ToPLL()
        {
            List<GMap.NET.PointLatLng> pointList = new List<GMap.NET.PointLatLng>();
            foreach (var point in CorridorPoints) {
                pointList.Add(point.ToPointLatLng());
            }
            return pointList;
        }
    }
}
