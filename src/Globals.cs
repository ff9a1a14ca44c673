using UnityEngine;

public static class Globals
{
    // Limites do mundo, guardados por bgLimiteBounds a partir do background
    public static Bounds WorldBounds;
}
