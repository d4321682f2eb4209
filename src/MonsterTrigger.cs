/*
 * Relays AniStart, Damage and AniEnd, invoked by name on this object, to the Monster found on this
 * object or a parent during Awake.
 */
using UnityEngine;

public class MonsterTrigger : MonoBehaviour
{
    Monster mMonster;

    public void Awake()
    {
        mMonster = GetComponentInParent<Monster>();
    }

    void AniStart()
    {
        mMonster.AniStart();
    }

    void Damage()
    {
        mMonster.Damage();
    }

    void AniEnd()
    {
        mMonster.AniEnd();
    }
}
