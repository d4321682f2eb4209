using UnityEngine;
using UnityEngine.UI;
using System;

public class DamageBillBoard : MonoBehaviour
{
    public Rigidbody2D rigidbodyBillBoard;
    public Text damage;
    public Image background;

    /// <summary>
    /// 데미지 폰트가 튀어나옵니다
    /// </summary>
    /// <param name="_damage">데미지 값</param>
    /// <param name="_addFontSize">폰트 추가 사이즈</param>
    /// <param name="_bold">볼드체 여부</param>
    public void Shoot(int _damage, int _addFontSize, bool _bold)
    {
        // Schedules removal after 0.7 s, even if later steps fail.
        Destroy(gameObject, 0.7f);

        damage.text = Convert.ToString(_damage);

        if (_bold)
        {
            damage.fontStyle = FontStyle.Bold;
        }

        // Adds to the current size, so calling Shoot again on the same object keeps growing the
        // font.
        damage.fontSize = damage.fontSize + _addFontSize;

        // Mostly upward push: X drift is between -0.7 and 0.7 of the up part, and the up part is
        // between 100 and 275.
        Vector2 _dirVec = new Vector2(UnityEngine.Random.Range(-0.7f, 0.7f), 1) * UnityEngine.Random.Range(100f, 275f);

        rigidbodyBillBoard.AddForce(_dirVec);
    }
}
