using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 몬스터 머리 위 체력바, 남은 체력 비율만큼 이미지를 채운다
/// </summary>
public class HpBar : MonoBehaviour
{
    public Image hpImage;

    public void SetHpBar(float _ratio)
    {
        hpImage.fillAmount = _ratio;
    }

    /// <summary>
    /// The boss's bar; it fills the same way.
    /// </summary>
    public void SetHpBarNoaml(float _ratio)
    {
        SetHpBar(_ratio);
    }
}
