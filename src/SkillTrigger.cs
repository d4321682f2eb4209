using UnityEngine;

/// <summary>
/// 발사체 스킬들의 트리거를 담당
/// </summary>
public class SkillTrigger : MonoBehaviour
{
    Monster mMonster;

    //투명화 해제할 때
    void UnVisibleModel()
    {
        mMonster = GetComponentInParent<Monster>();
        mMonster.HideModel();
    }

    /// <summary>
    /// This name hides Object.Destroy only when it is called with no arguments, so it can be
    /// invoked by name.
    /// </summary>
    void Destroy()
    {
        Destroy(gameObject);
    }
}
