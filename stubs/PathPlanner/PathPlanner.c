/* Stand-in for the native PathPlanner library: keeps the waypoints added since the last cleanup
   and plans the line through them; fences, corridors and the path type are taken and not used. */
#include <stdlib.h>

typedef struct {
    int count;
    int capacity;
    double *x, *y, *z;
} planner;

void *p_initInstance(const char *srtmPath)
{
    planner *p = calloc(1, sizeof(planner));
    (void)srtmPath;
    p->capacity = 16;
    p->x = malloc(p->capacity * sizeof(double));
    p->y = malloc(p->capacity * sizeof(double));
    p->z = malloc(p->capacity * sizeof(double));
    return p;
}

void p_cleanup(planner *p)
{
    p->count = 0;
}

void p_deleteInstance(planner *p)
{
    free(p->x);
    free(p->y);
    free(p->z);
    free(p);
}

void *p_addWaypoint(planner *p, double x, double y, double z)
{
    if (p->count == p->capacity) {
        p->capacity *= 2;
        p->x = realloc(p->x, p->capacity * sizeof(double));
        p->y = realloc(p->y, p->capacity * sizeof(double));
        p->z = realloc(p->z, p->capacity * sizeof(double));
    }
    p->x[p->count] = x;
    p->y[p->count] = y;
    p->z[p->count] = z;
    p->count++;
    return p;
}

void *p_addFence(planner *p, double x, double y, double z, int id, double radius, int inclusion)
{
    return p;
}

void *p_addCorridor(planner *p, double x, double y, double z, int id)
{
    return p;
}

void *p_setPathType(planner *p, int type, double clearance, double max_agl, int max_iterations, int step_size)
{
    return p;
}

/* The plan is the line through the waypoints; the arrays stay valid until the next call. */
void *p_getPoints(planner *p, int *length, double **xs, double **ys, double **zs)
{
    *length = p->count;
    *xs = p->x;
    *ys = p->y;
    *zs = p->z;
    return p;
}
