/*
 * Holds an inspector-assigned list of background GameObjects.
 */
using System.Collections.Generic;
using UnityEngine;

public class BackGroundManager : MonoBehaviour
{
    public List<GameObject> list;
}
