// Stand-in for the minimap package's item: a component that can be enabled.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour { }
