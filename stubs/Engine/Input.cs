// Part of the Unity engine stand-in: Input (mouse, touches, location service) with state the host or a test sets.
// At a frame's end Began and Moved touches turn Stationary, Ended and Canceled ones go.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude { get; set; }
        public float longitude { get; set; }
    }

    // The host sets Running and lastData as the device would.
    public class LocationService
    {
        public bool isEnabledByUser { get; set; }
        public LocationServiceStatus status { get; set; }
        public LocationInfo lastData { get; set; }

        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters)
        {
            status = LocationServiceStatus.Initializing;
        }

        public void Stop() { status = LocationServiceStatus.Stopped; }
    }

    public static class Input
    {
        static readonly HashSet<int> s_Held = new HashSet<int>(), s_Down = new HashSet<int>(), s_Up = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Settable here so a host or test can feed touches; Unity's Input.touches is read-only.
        /// </summary>
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static LocationService location { get; private set; } = new LocationService();

        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButton(int button) { return s_Held.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return s_Down.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return s_Up.Contains(button); }

        /// <summary>
        /// No Unity counterpart: the host drives buttons here, and pressing a button already held
        /// or releasing one not held adds no down or up event.
        /// </summary>
        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed ? s_Held.Add(button) : s_Held.Remove(button)) (pressed ? s_Down : s_Up).Add(button);
        }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
            touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray();
        }

        internal static void Reset()
        {
            EndFrame();
            s_Held.Clear();
            mousePosition = Vector3.zero;
            touches = new Touch[0];
            location = new LocationService();
        }
    }
}
