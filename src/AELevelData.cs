/*
 * Serializable per-level settings: max, target, range, speed and a tween type.
 */
using System;
using UnityEngine;

[Serializable]
public class AELevelData
{
    public int max;
    public int target;
    public int range;
    public float speed;
    private LeanTweenType type;
}
