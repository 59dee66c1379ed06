// Stand-in for the engine's UI package: only the members that src/ uses.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour { }
}
