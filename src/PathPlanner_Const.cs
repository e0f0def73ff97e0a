/*
 * Option sets for aircraft type, mission ending and terrain type.
 */
namespace PathPlanningPlugin
{
    enum AIRCRAFT_TYPE { COPTER , VTOL}
    enum MISSION_FINISH_TYPE { SIMPLE_WP, LAND , LOITER , GO_BACK}
    enum TERRAIN_TYPE { FLAT , NORMAL, COMPLEX , EXTREME}
}
