/*
 * Plans a 2D path from start to goal around obstacles by growing a tree of sampled points. Each
 * iteration picks a target point, which is sometimes the goal itself, and steps from the nearest
 * tree node toward it. The new node is kept only if the straight segment misses every obstacle. It
 * takes the nearby node giving the cheapest clear route as its parent, and nearby nodes are
 * re-pointed through it when that is shorter. Planning stops once a node lies within minDistToGoal
 * of the goal with a clear segment, and the path is read back through Parent links.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PathPlanningPlugin.Algorithm
{
    /// <summary>
    /// Tree vertex whose Cost is the path length from the start along Parent links; Parent is null
    /// for the start, and for the goal until it is linked.
    /// </summary>
    public class Node
    {
        public Point2D Position { get; }
        public Node Parent { get; set; }
        public double Cost { get; set; }

        public Node(Point2D position, Node parent = null)
        {
            Position = position;
            Parent = parent;
            // Copies the parent's cost without adding the edge length; Plan overwrites Cost with
            // the full value before the node joins the tree.
            Cost = parent != null ? parent.Cost : 0;
        }
    }
    public class RRTStar
    {
        private const double DefaultStepSize = 100;
        private const double DefaultGoalBias = 0.1;
        private const double DefaultMinDistToGoal = 100;
        private const double DefaultObstaclePadding = 10;
        private const int DefaultMaxIterations = 1000;
        private readonly double stepSize;
        private readonly double goalBias;
        private readonly double minDistToGoal;
        private readonly int maxIterations;
        private readonly Random random;

        /// <summary>
        /// Per-call state: Plan rebuilds startNode, goalNode and nodes, and PlanPath replaces
        /// obstacles, so calls on one instance share these fields.
        /// </summary>
        private Node startNode;
        private Node goalNode;
        private List<Node> nodes;
        private List<IShape> obstacles;

        double x_min;
        double x_max;
        double y_min;
        double y_max;

        public RRTStar(double stepSize = DefaultStepSize, double goalBias = DefaultGoalBias,
            double minDistToGoal = DefaultMinDistToGoal, int maxIterations = DefaultMaxIterations)
        {
            this.stepSize = stepSize;
            this.goalBias = goalBias;
            this.minDistToGoal = minDistToGoal;
            this.maxIterations = maxIterations;
            random = new Random();
        }

        public List<Point2D> PlanPath(Point2D start, Point2D goal, List<IShape> obstacles, System.Threading.CancellationToken cancellationToken)
        {
            // The list is kept by reference and enumerated by every collision check, so it must be
            // non-null.
            this.obstacles = obstacles;
            return Plan(start, goal, cancellationToken);
        }

        /// <summary>
        /// Needs startNode and goalNode, which Plan sets first; calling it earlier dereferences
        /// null. The box reaches past start and goal by their distance apart on every side, so
        /// the way around an obstacle across the line between them can be sampled.
        /// </summary>
        public void UpdateBounds() 
        {
            // Example: start (0,0) and goal (300,400) give margin 500, so x spans -500..800 and y
            // spans -500..900.
            double margin = Distance(startNode.Position, goalNode.Position);
            x_min = (startNode.Position.X < goalNode.Position.X ? startNode.Position.X : goalNode.Position.X) - margin;
            x_max = (startNode.Position.X > goalNode.Position.X ? startNode.Position.X : goalNode.Position.X) + margin;
            y_min = (startNode.Position.Y < goalNode.Position.Y ? startNode.Position.Y : goalNode.Position.Y) - margin;
            y_max = (startNode.Position.Y > goalNode.Position.Y ? startNode.Position.Y : goalNode.Position.Y) + margin;
        }

        private List<Point2D> Plan(Point2D start, Point2D goal, System.Threading.CancellationToken cancellationToken)
        {
            startNode = new Node(start);
            goalNode = new Node(goal);
            nodes = new List<Node> { startNode };
            //Limit search to a box around start and goal points
            UpdateBounds();

            for (int i = 0; i < maxIterations; i++)
            {
                if (cancellationToken.IsCancellationRequested)
                    break;

                Point2D randomPoint;
                // With goalBias 0.1, roughly one iteration in ten aims straight at the goal, which
                // pulls the tree toward it.
                if (random.NextDouble() < goalBias)
                {
                    randomPoint = goalNode.Position;
                }
                else
                {
                    randomPoint = GetRandomPoint();
                }

                Node nearestNode = GetNearestNode(randomPoint);

                Point2D newPoint = MoveTowards(nearestNode.Position, randomPoint);

                if (!CollidesWithObstacles(nearestNode.Position, newPoint))
                {
                    Node newNode = new Node(newPoint, nearestNode);

                    // Gathered before newNode is added, so the set never holds newNode itself,
                    // though it may hold nearestNode.
                    List<Node> nearNodes = GetNearNodes(newNode);

                    Node bestParent = nearestNode;
                    // Starting from the nearest node guarantees a parent even when no near node is
                    // cheaper; that edge was already checked for collision above.
                    double bestCost = nearestNode.Cost + Distance(nearestNode.Position, newNode.Position);

                    foreach (Node node in nearNodes)
                    {
                        if (cancellationToken.IsCancellationRequested)
                            break;

                        double costThroughNode = node.Cost + Distance(node.Position, newNode.Position);

                        // The cost test runs first, so the segment check is only done for
                        // candidates that could win.
                        if (costThroughNode < bestCost && !CollidesWithObstacles(node.Position, newNode.Position))
                        {
                            bestCost = costThroughNode;
                            bestParent = node;
                        }
                    }

                    newNode.Cost = bestCost;
                    newNode.Parent = bestParent;
                    nodes.Add(newNode);

                    // Rewiring: a near node switches its parent to newNode when the route through
                    // newNode is shorter and the segment is clear.
                    foreach (Node node in nearNodes)
                    {
                        if (cancellationToken.IsCancellationRequested)
                            break;

                        double costThroughNewNode = newNode.Cost + Distance(newNode.Position, node.Position);

                        if (costThroughNewNode < node.Cost && !CollidesWithObstacles(newNode.Position, node.Position))
                        {
                            node.Parent = newNode;
                            node.Cost = costThroughNewNode;
                        }
                    }

                    // The goal is linked to newNode and added to the tree so that GetPath can walk
                    // from the goal back to the start.
                    if (Distance(newNode.Position, goalNode.Position) < minDistToGoal && !CollidesWithObstacles(newNode.Position, goalNode.Position))
                    {
                        goalNode.Parent = newNode;
                        goalNode.Cost = newNode.Cost + Distance(newNode.Position, goalNode.Position);
                        nodes.Add(goalNode);
                        return GetPath();
                    }
                }
            }

            // If a path is not found within the maximum number of iterations, return a straight line between start and end points
            return new List<Point2D> { startNode.Position, goalNode.Position };
        }

        private Point2D GetRandomPoint()
        {
            // Samples stay inside the box that UpdateBounds set around start and goal.
            double x = random.NextDouble() * (x_max - x_min) + x_min;
            double y = random.NextDouble() * (y_max - y_min) + y_min;
            return new Point2D(x, y);
        }

        /// <summary>
        /// Linear scan over all nodes in which ties keep the first node found; because the start is
        /// always present, the result is never null.
        /// </summary>
        private Node GetNearestNode(Point2D point)
        {
            Node nearestNode = null;
            double minDistance = double.MaxValue;

            foreach (Node node in nodes)
            {
                double distance = Distance(node.Position, point);

                if (distance < minDistance)
                {
                    minDistance = distance;
                    nearestNode = node;
                }
            }

            return nearestNode;
        }

        private List<Node> GetNearNodes(Node node)
        {
            List<Node> nearNodes = new List<Node>();

            // The radius shrinks as the tree grows and is capped at stepSize. With stepSize 100
            // and 10 nodes, sqrt(ln 10 / 10) ≈ 0.48 gives a radius of about 48. With only the
            // start node, ln 1 = 0 gives radius 0, so no near nodes are found.
            double radius = Math.Min(stepSize * Math.Sqrt(Math.Log(nodes.Count) / nodes.Count), stepSize);

            foreach (Node otherNode in nodes)
            {
                if (Distance(otherNode.Position, node.Position) < radius)
                {
                    nearNodes.Add(otherNode);
                }
            }

            return nearNodes;
        }

        /// <summary>
        /// Returns the point exactly stepSize from `from` in the direction of `to`, even when `to`
        /// is closer than that.
        /// </summary>
        private Point2D MoveTowards(Point2D from, Point2D to)
        {
            Vector2D direction = (to - from).Normalized();
            return new Point2D(from.X + direction.X * stepSize, from.Y + direction.Y * stepSize);
        }

        private double Distance(Point2D a, Point2D b)
        {
            return (b - a).Magnitude;
        }

        private bool CollidesWithObstacles(Point2D from, Point2D to)
        {
            // Samples points along the segment about one unit apart, or once over the whole length
            // if it is shorter. For a length of 3.5 the step is 1 and numSteps is 4, so points at
            // 0, 1, 2 and 3 units from `from` are checked.
            double angle = Math.Atan2(to.Y - from.Y, to.X - from.X);
            double distance = Distance(from, to);
            // This local hides the stepSize field; it is the sampling spacing, not the tree step.
            double stepSize = Math.Min(distance, 1.0);
            int numSteps = (int)Math.Ceiling(distance / stepSize);

            for (int i = 0; i < numSteps; i++)
            {
                double x = from.X + i * stepSize * Math.Cos(angle);
                double y = from.Y + i * stepSize * Math.Sin(angle);

                if (CollidesWithObstacles(x, y))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True as soon as any obstacle contains the point; an empty list means no collision.
        /// </summary>
        private bool CollidesWithObstacles(double x, double y)
        {
            foreach (var obstacle in obstacles)
            {
                if (obstacle.Contains(x, y))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Follows Parent links from the goal to the start's null parent, then reverses so the list
        /// runs from start to goal.
        /// </summary>
        private List<Point2D> GetPath()
        {
            List<Point2D> path = new List<Point2D>();
            Node node = goalNode;

            while (node != null)
            {
                path.Add(node.Position);
                node = node.Parent;
            }

            path.Reverse();
            return path;
        }
    }
    // Base interface for all shapes
    public interface IShape
    {
        bool Contains(double x, double y);
    }

    // Circle shape
    public class Circle : IShape
    {
        public Point2D Position { get; }
        public double Radius { get; }

        public Circle(Point2D position, double radius)
        {
            Position = position;
            Radius = radius;
        }

        public bool Contains(double x, double y)
        {
            var p = new Point2D(x, y);
            Vector2D dist = Position - p;

            // Points on the circle's edge count as inside.
            if (dist.Magnitude <= Radius)
            {
                return true;
            }

            return false;
        }
    }

    // Polygon shape
    public class Polygon : IShape
    {
        public List<Point2D> Vertices { get; }

        public Polygon(List<Point2D> vertices)
        {
            Vertices = vertices;
        }

        /// <summary>
        /// Even-odd ray test: counts the edges crossed by a ray going right from (x, y), and an odd
        /// count means inside. j trails i, so each pass tests edge j–i, including the closing edge
        /// from the last vertex to the first.
        /// </summary>
        public bool Contains(double x, double y)
        {
            int i, j, c = 0;
            // With no vertices the loop does not run and the point is outside.
            int nvert = Vertices.Count;

            for (i = 0, j = nvert - 1; i < nvert; j = i++)
            {
                // The first test is true only when the edge straddles y, so horizontal edges are
                // skipped and the division never divides by zero.
                if (((Vertices[i].Y > y) != (Vertices[j].Y > y)) &&
                    (x < (Vertices[j].X - Vertices[i].X) * (y - Vertices[i].Y) / (Vertices[j].Y - Vertices[i].Y) + Vertices[i].X))
                {
                    c++;
                }
            }

            return c % 2 != 0;
        }
    }
}
