using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector list of item pictures, indexed by item number (item key - 1).
/// </summary>
public class ItemManager : MonoBehaviour
{
    public List<Sprite> list;
}
