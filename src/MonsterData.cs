using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spreadsheet-fed monster stats looked up by name.
/// </summary>
public class MonsterData : ScriptableObject
{
    public List<Attribute> list = new List<Attribute>();

    [System.Serializable]
    public class Attribute
    {
        public string name;               // 텍스트 필드명, 스프레드 시트의 키값으로 사용되니 이름을 수정시에는 파서도 같이 수정
        public int hp; // 체력
        public float run_min; // 이동속도
        public float run_max;
        public int atk1_power; // 공격 power
        /// <summary>
        /// Delay in seconds after an attack clip ends before the next action.
        /// </summary>
        public float atk1_time; // 다음공격 딜레이시간
        public int atk2_power;
        public float atk2_time;
        /// <summary>
        /// Chance in percent, 0 to 100, that attack 1 is chosen.
        /// </summary>
        public int atk1_app; // 공격 사용확률 
        public int atk2_app; 
        public int exp; // 몬스터 잡았을 때  얻는 경험치
        public int coin; // 몬스터 잡았을 때 얻는 코인

        public Attribute()
        {
        }

        public Attribute(Attribute _Attribute)
        {
            name = _Attribute.name;
            hp = _Attribute.hp;
            run_min = _Attribute.run_min;
            run_max = _Attribute.run_max;
            atk1_power = _Attribute.atk1_power;
            atk1_time = _Attribute.atk1_time;
            atk2_power = _Attribute.atk2_power;
            atk2_time = _Attribute.atk2_time;
            atk1_app = _Attribute.atk1_app;
            atk2_app = _Attribute.atk2_app;
            exp = _Attribute.exp;
            coin = _Attribute.coin;
        }
    }
}
