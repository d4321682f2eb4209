using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spreadsheet-fed table mapping each level key to its experience value.
/// </summary>
public class LevelData : ScriptableObject
{
    public List<Attribute> list = new List<Attribute>();

    [System.Serializable]
    public class Attribute
    {
        public int key; // 텍스트 필드명, 스프레드 시트의 키값으로 사용되니 이름을 수정시에는 파서도 같이 수정
        public int exp;

        public Attribute()
        {
        }

        /// <summary>
        /// Field-by-field copy so edits to the copy leave the source entry untouched.
        /// </summary>
        public Attribute(Attribute _Attribute)
        {
            key = _Attribute.key;
            exp = _Attribute.exp;
        }
    }
}
