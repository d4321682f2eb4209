/*
 * Shows or hides one item's preview panel and its highlight. A press with true looks up the item
 * set by SetItemNum in DataManager, fills the sprite, the name and the four stat texts, and
 * enables them; a press with false disables them and the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoldSelectItem : MonoBehaviour
{

    #region 변수
    public Image itemViewer;

    public Text itemNameText;
    public Text hpNumtext;
    public Text timeNumtext;
    public Text powerNumtext;
    public Text armorNumtext;

    public Image boldImaage;
    #endregion

    /// <summary>
    /// -1 means no item is set yet; in that case ButtonDown(true) still enables the panel but
    /// leaves the sprite and texts as they were.
    /// </summary>
    int itemNum = -1;

    public void SetItemNum(int _itemNum)
    {
        itemNum = _itemNum;
    }

    public void ButtonDown(bool _value)
    {
        boldImaage.enabled = _value;

        selectItem(_value);
        ViewItem(_value);
    }

    void selectItem(bool _value)
    {
        if (_value && itemNum != -1)
        {
            ItemData.Attribute tempAttri = SingletonBase<DataManager>.Instance.GetItemData(itemNum);

            // The same index picks both the item data and the sprite, so itemManager.list has to
            // be in the same order as the item data.
            itemViewer.sprite = SingletonBase<DataManager>.Instance.itemManager.list[itemNum];
            // Korean devices get name, and every other language gets name_eng.
            if(SingletonBase<DataManager>.Instance.phoneLanguage == PhoneLanguage.Korea)
            {
                itemNameText.text = tempAttri.name;
            }
            else
            {
                itemNameText.text = tempAttri.name_eng;
            }
            hpNumtext.text = System.Convert.ToString(tempAttri.hp);
            timeNumtext.text = System.Convert.ToString(tempAttri.time);
            powerNumtext.text = System.Convert.ToString(tempAttri.power);
            armorNumtext.text = System.Convert.ToString(tempAttri.armor);
        }
    }

    void ViewItem(bool _value)
    {
        if (_value)
        {
            itemViewer.enabled = true;
            itemNameText.enabled = true;
            hpNumtext.enabled = true;
            timeNumtext.enabled = true;
            powerNumtext.enabled = true;
            armorNumtext.enabled = true;

        }
        else
        {
            itemViewer.enabled = false;
            itemNameText.enabled = false;
            hpNumtext.enabled = false;
            timeNumtext.enabled = false;
            powerNumtext.enabled = false;
            armorNumtext.enabled = false;
        }
    }
}
