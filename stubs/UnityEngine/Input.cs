// Stand-in for Unity's Input: the device tilt and the touches on the screen, and nothing else. A
// run sets them through the stand-in-only acceleration setter and touches list; World.Clear()
// resets them.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        /// <summary>Stand-in-only: the fingers down, in order.</summary>
        public static readonly List<Touch> touches = new List<Touch>();

        /// <summary>The device's tilt; setting it is stand-in-only.</summary>
        public static Vector3 acceleration { get; set; }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }
    }
}
