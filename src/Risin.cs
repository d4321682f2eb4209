using UnityEngine;

/// <summary>
/// 곱게낫
/// </summary>

public class Risin : Monster
{
    /// <summary>
    /// Uses all Monster behaviour unchanged.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
