// Stand-in for ControlFreak2's CF2Input (touch input). Press, Move and Release are the stand-in's
// own: the host moves the finger through them.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static bool pressed;
        static int downFrame;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && pressed && Time.frameCount == downFrame;
        public static bool GetMouseButton(int button) => button == 0 && pressed;

        /// <summary>The host's part: the finger touches the screen at (x, y) pixels.</summary>
        public static void Press(float x, float y)
        {
            pressed = true;
            downFrame = Time.frameCount + 1;
            Move(x, y);
        }

        /// <summary>The host's part: the finger moves to (x, y) pixels.</summary>
        public static void Move(float x, float y) => mousePosition = new Vector3(x, y, 0);

        /// <summary>The host's part: the finger leaves the screen.</summary>
        public static void Release() => pressed = false;
    }
}
