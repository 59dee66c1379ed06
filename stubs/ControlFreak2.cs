// Stand-in for the touch-controls package: its Back key answers as the engine's Input does.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetKeyDown(KeyCode key) => Input.GetKeyDown(key);
    }
}
