/*
 * Wraps a native path planner in PathPlanner.dll behind one shared object. Construction switches
 * the working directory to the user plugins folder and creates a native instance from the
 * directory srtm.datadirectory names; the finalizer deletes it. Callers pass waypoints, fences,
 * corridors and path settings through thin pass-through methods, then call getPoints to copy the
 * resulting latitudes, longitudes and altitudes into the public arrays. GetInstance calls Cleanup
 * on every call, the first one included.
 */
using System;
using System.Runtime.InteropServices;
using Utilities;
using System.IO;

namespace PathPlanningPlugin
{
    public sealed class PathPlannerWrapper
    {
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_initInstance(string srtmPath);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern void p_deleteInstance(IntPtr instance);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern void p_cleanup(IntPtr instance);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_getLats(IntPtr instance);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_getArray(IntPtr instance, out int length, out IntPtr array);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_getLongs(IntPtr instance);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_addWaypoint(IntPtr instance, double x, double y, double z);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_addFence(IntPtr instance, double x, double y, double z, int id, double radius, bool inclusion);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_addCorridor(IntPtr instance, double x, double y, double z, int id);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_setPathType(IntPtr instance, bool type, double clearance, double max_agl, int max_iterations, int step_size);
        [DllImport("PathPlanner.dll", CallingConvention = CallingConvention.StdCall)]
        static extern IntPtr p_getPoints(IntPtr instance, out int length, out IntPtr latsArray, out IntPtr lngsArray, out IntPtr altsArray);

        /// <summary>
        /// Native handle passed as the first argument to every native call.
        /// </summary>
        private IntPtr mInstance;
        /// <summary>
        /// Set once in the constructor; it lets the finalizer free the native instance.
        /// </summary>
        private bool mDelete;
        public double[] lats;
        public double[] lngs;
        public double[] alts;
        public int zone;

        private static PathPlannerWrapper _instance;

        private PathPlannerWrapper()
        {
            // Changes the directory for the whole process and never restores it. Relative paths
            // elsewhere, OSM_Provider's database file among them, resolve under the user plugins
            // directory from then on.
            Directory.SetCurrentDirectory(Settings.GetUserPluginsDirectory());
            mInstance = p_initInstance(srtm.datadirectory + Path.DirectorySeparatorChar);
            mDelete = true;
        }

        /// <summary>
        /// _instance keeps this object reachable and is never cleared, so the native instance is
        /// freed only if the object is finalized at shutdown.
        /// </summary>
        ~PathPlannerWrapper()
        {
            if (mDelete)
            {
                p_deleteInstance(mInstance);
            }
        }

        /// <summary>
        /// Every call runs Cleanup on the one shared native instance, which also affects any caller
        /// still using the object from an earlier call.
        /// </summary>
        public static PathPlannerWrapper GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PathPlannerWrapper();
            }
            _instance.Cleanup();
            return _instance;
        }


        /// <summary>
        /// The native functions return an IntPtr, which these wrappers discard.
        /// </summary>
        public void addWaypoint(double x, double y, double z)
        {
            p_addWaypoint(mInstance, x, y, z);
        }
        public void addFence(double x, double y, double z, int id, double radius, bool inclusion)
        {
            p_addFence(mInstance, x, y, z, id, radius, inclusion);
        }
        public void addCorridor(double x, double y, double z, int id)
        {
            p_addCorridor(mInstance, x, y, z, id);
        }
        public void setPathType(bool type, double clearance, double max_agl, int max_iterations, int step_size)
        {
            p_setPathType(mInstance, type, clearance, max_agl, max_iterations, step_size);
        }
        public void Cleanup()
        {
            p_cleanup(mInstance);
        }

        /// <summary>
        /// Asks the native side for three arrays and their count, then copies each into a new
        /// managed array, replacing earlier results. The native buffers are not freed here.
        /// </summary>
        public void getPoints()
        {
            int size; IntPtr latsArray; IntPtr lngsArray; IntPtr altsArray;
            p_getPoints(mInstance, out size, out latsArray, out lngsArray, out altsArray);

            // All three arrays get the one length the native call reports.
            lats = new double[size];
            Marshal.Copy(latsArray, lats, 0, size);
            lngs = new double[size];
            Marshal.Copy(lngsArray, lngs, 0, size);
            alts = new double[size];
            Marshal.Copy(altsArray, alts, 0, size);

        }
    }
}
