using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spreadsheet-fed item stats looked up by key; keys start at 1.
/// </summary>
public class ItemData : ScriptableObject
{
    public List<Attribute> list = new List<Attribute>();

    [System.Serializable]
    public class Attribute
    {
        public int key;               // 텍스트 필드명, 스프레드 시트의 키값으로 사용되니 이름을 수정시에는 파서도 같이 수정
        public string name; // 한글 이름
        public string name_eng; // 영문 이름
        public int hp;
        /// <summary>
        /// Summed over held items and divided by 420 into seconds off every cooldown.
        /// </summary>
        public int time;
        public int power;
        public int armor;

        public Attribute()
        {
        }

        public Attribute(Attribute _Attribute)
        {
            key = _Attribute.key;
            name = _Attribute.name;
            name_eng = _Attribute.name_eng;
            hp = _Attribute.hp;
            time = _Attribute.time;
            power = _Attribute.power;
            armor = _Attribute.armor;
        }
    }
}
