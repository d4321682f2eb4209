using UnityEngine;

/// <summary>
/// Sits on a hero animation object and forwards its animation events to the parent Player.
/// </summary>
public class PlayerTrigger : MonoBehaviour
{
    Player mPlayer;

    public void Awake()
    {
        mPlayer = GetComponentInParent<Player>();
    }

    void AniStart()
    {
        mPlayer.AniStart();
    }

    void Damage()
    {
        mPlayer.Damage();
    }

    void AniEnd()
    {
        mPlayer.AniEnd();
    }
}
