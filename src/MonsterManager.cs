/*
 * Holds two inspector-set lists of GameObjects: regular entries in list and bosses in listBoss.
 */
using System.Collections.Generic;
using UnityEngine;

public class MonsterManager : MonoBehaviour
{
    public List<GameObject> list;

    public List<GameObject> listBoss;
}
