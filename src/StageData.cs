/*
 * Stores stage spawn tables as a Unity ScriptableObject asset. list holds one Attribute row per
 * entry, each with a key, a total monster count, an item value, thirty enemy columns and left and
 * right time bounds. Every field in a row is an int or a float, so the copy constructor produces a
 * fully independent row.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 스테이지의 몬스터, 스폰 주기는 csv 파일로 몬스터 타입 인덱스는 Monster에서 관리하도록 한다.
/// </summary>
public class StageData : ScriptableObject
{
    /// <summary>
    /// Lets Unity serialize the rows inside the asset's list and show them in the inspector.
    /// </summary>
    [System.Serializable]
    public class Attribute
    {
        public int key;

        public int totalMonsterNum;
        public int getItem;

        //몬스터 where는 스폰횟수 from은 몬스터 인덱스
        public int enemy1;
        public int enemy2;
        public int enemy3;
        public int enemy4;
        public int enemy5;
        public int enemy6;
        public int enemy7;
        public int enemy8;
        public int enemy9;
        public int enemy10;
        public int enemy11;
        public int enemy12;
        public int enemy13;
        public int enemy14;
        public int enemy15;
        public int enemy16;
        public int enemy17;
        public int enemy18;
        public int enemy19;
        public int enemy20;
        public int enemy21;
        public int enemy22;
        public int enemy23;
        public int enemy24;
        public int enemy25;
        public int enemy26;
        public int enemy27;
        public int enemy28;
        public int enemy29;
        public int enemy30;


        //몬스터 생성 주기 외에 좌 우에 추가적으로 몬스터들을 만드는 딜레이 시간
        public float ltime_min;
        public float ltime_max;
        public float rtime_min;
        public float rtime_max;

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this keeps new
        /// Attribute() available.
        /// </summary>
        public Attribute() { }
        /// <summary>
        /// Copies each field one at a time; a field added to the class must be added here too, or
        /// copies keep its default value.
        /// </summary>
        public Attribute(Attribute _Attribute)
        {
            key = _Attribute.key;

            totalMonsterNum = _Attribute.totalMonsterNum;
            getItem = _Attribute.getItem;

            enemy1 = _Attribute.enemy1;
            enemy2 = _Attribute.enemy2;
            enemy3 = _Attribute.enemy3;
            enemy4 = _Attribute.enemy4;
            enemy5 = _Attribute.enemy5;
            enemy6 = _Attribute.enemy6;
            enemy7 = _Attribute.enemy7;
            enemy8 = _Attribute.enemy8;
            enemy9 = _Attribute.enemy9;
            enemy10 = _Attribute.enemy10;
            enemy11 = _Attribute.enemy11;
            enemy12 = _Attribute.enemy12;
            enemy13 = _Attribute.enemy13;
            enemy14 = _Attribute.enemy14;
            enemy15 = _Attribute.enemy15;
            enemy16 = _Attribute.enemy16;
            enemy17 = _Attribute.enemy17;
            enemy18 = _Attribute.enemy18;
            enemy19 = _Attribute.enemy19;
            enemy20 = _Attribute.enemy20;
            enemy21 = _Attribute.enemy21;
            enemy22 = _Attribute.enemy22;
            enemy23 = _Attribute.enemy23;
            enemy24 = _Attribute.enemy24;
            enemy25 = _Attribute.enemy25;
            enemy26 = _Attribute.enemy26;
            enemy27 = _Attribute.enemy27;
            enemy28 = _Attribute.enemy28;
            enemy29 = _Attribute.enemy29;
            enemy30 = _Attribute.enemy30;

            //thirdSideSpawnTime
            ltime_min = _Attribute.ltime_min;
            ltime_max = _Attribute.ltime_max;
            rtime_min = _Attribute.rtime_min;
            rtime_max = _Attribute.rtime_max;

        }
    }
    /// <summary>
    /// Initialized where it is declared, so a newly created asset starts with an empty list rather
    /// than null.
    /// </summary>
    public List<Attribute> list = new List<Attribute>();
}
