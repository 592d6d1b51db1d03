// A plain stand-in for the A* Pathfinding Project's Seeker, not the real thing: no graph, straight paths.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public bool error;
        public List<Vector2> vectorPath;
    }

    public class Seeker : MonoBehaviour
    {
        public bool IsDone() => true;

        public void StartPath(Vector2 start, Vector2 end, Action<Path> callback) =>
            callback(new Path { vectorPath = new List<Vector2> { start, end } });
    }
}
