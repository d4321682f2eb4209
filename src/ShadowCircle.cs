using UnityEngine;

/// <summary>
/// 플레이어가 이동하고 난 자리의 그림자를 비활성화한다
/// </summary>
public class ShadowCircle : MonoBehaviour
{
    /// <summary>
    /// The shadow is deactivated rather than destroyed, so the object can be reused.
    /// </summary>
    public void DestroyShadow()
    {
        gameObject.SetActive(false);
    }
}
