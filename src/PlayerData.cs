using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spreadsheet-fed hero stats looked up by name.
/// </summary>
public class PlayerData : ScriptableObject
{
    public List<Attribute> list = new List<Attribute>();

    [System.Serializable]
    public class Attribute
    {
        public string name;               // 텍스트 필드명, 스프레드 시트의 키값으로 사용되니 이름을 수정시에는 파서도 같이 수정
        public int hp; // 체력
        /// <summary>
        /// Divides every hit taken, so it must stay above 0.
        /// </summary>
        public int armor; // 방어력
        public int atk1_power; // 기본 공격 power
        public int atk2_power;
        public int atk3_power; // 크리티컬 공격
        public float skill1_cool; // 스킬 쿨타임(초)
        public float skill2_cool;
        public float skill3_cool;
        public float skill4_cool;
        public float skill5_cool;
        public float skill1_time; // 스톤스킨 지속시간
        public float skill4_time; // 구름 지속시간
        public int skill2_power;
        public int skill3_power;
        public int skill4_power; // 구름 초당 데미지
        public int skill5_power1;
        public int skill5_power2;

        public Attribute()
        {
        }

        public Attribute(Attribute _Attribute)
        {
            name = _Attribute.name;
            hp = _Attribute.hp;
            armor = _Attribute.armor;
            atk1_power = _Attribute.atk1_power;
            atk2_power = _Attribute.atk2_power;
            atk3_power = _Attribute.atk3_power;
            skill1_cool = _Attribute.skill1_cool;
            skill2_cool = _Attribute.skill2_cool;
            skill3_cool = _Attribute.skill3_cool;
            skill4_cool = _Attribute.skill4_cool;
            skill5_cool = _Attribute.skill5_cool;
            skill1_time = _Attribute.skill1_time;
            skill4_time = _Attribute.skill4_time;
            skill2_power = _Attribute.skill2_power;
            skill3_power = _Attribute.skill3_power;
            skill4_power = _Attribute.skill4_power;
            skill5_power1 = _Attribute.skill5_power1;
            skill5_power2 = _Attribute.skill5_power2;
        }
    }
}
