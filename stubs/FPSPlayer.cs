// Stand-in for the FPS controller package: the player's hit points and the weapon's bullets,
// each component reachable through instance.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public static FPSPlayer instance;
    public float hitPoints = 100;

    void Awake()
    {
        instance = this;
    }
}

public class WeaponBehavior : MonoBehaviour
{
    public static WeaponBehavior instance;
    public int bulletsLeft = 30;

    void Awake()
    {
        instance = this;
    }
}
