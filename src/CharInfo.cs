/*
 * On a button press, shows the player's health, power, time and armor, built from the base stats
 * of the "player" entry plus bonuses from stat points, level and every owned item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CharInfo : MonoBehaviour {

    public Text Health;
    public Text Power;
    public Text Time;
    public Text Armor;

    public void BtnDown()
    {
        PlayerData.Attribute data = SingletonBase<DataManager>.Instance.GetPlayerData("player");
        if (data == null)
            Debug.Log("플레이어 파싱실패");

        int itemAtk = 0;
        int itemHp = 0;
        int itemTime = 0;
        int itemArmor = 0;
        // Each owned item id is looked up, and its hp, power, time and armor are summed.
        for(int i = 0; i < SingletonBase<DataManager>.Instance.savePlayerData.itemList.Count; i++)
        {
            itemHp += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).hp;
            itemAtk += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).power;
            itemTime += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).time;
            itemArmor += SingletonBase<DataManager>.Instance.GetItemData(SingletonBase<DataManager>.Instance.savePlayerData.itemList[i]).armor;
        }

        // Each part is truncated separately: hpPoint 10 and level 4 give (int)11.5 + (int)6.0 =
        // 17, plus itemHp.
        int hpAdd = (int)(SingletonBase<DataManager>.Instance.savePlayerData.hpPoint * 1.15f) + (int)(SingletonBase<DataManager>.Instance.savePlayerData.level * 1.5f) + itemHp;
        int atkAdd = (int)(SingletonBase<DataManager>.Instance.savePlayerData.powerPoint * 1.1f) + (int)(SingletonBase<DataManager>.Instance.savePlayerData.level * 1.5f) + itemAtk;
        float timeAdd = SingletonBase<DataManager>.Instance.savePlayerData.timePoint * 0.5f + (itemTime / 420f);
        // Armor scales the whole sum by 0.075 before truncating: armorPoint 10, level 4 and no
        // items give (11.5 + 6) * 0.075 = 1.3125, so 1.
        int armorAdd = (int)((SingletonBase<DataManager>.Instance.savePlayerData.armorPoint * 1.15f + (SingletonBase<DataManager>.Instance.savePlayerData.level * 1.5f) + itemArmor) * 0.075f);

        // Health and armor are added into data, while power is added only for display and time is
        // shown as the bonus alone.
        data.armor += armorAdd;
        data.hp += hpAdd;

        Health.text = "Health: " + System.Convert.ToString(data.hp);
        Power.text = "Power: " + System.Convert.ToString(data.atk1_power + atkAdd);
        Time.text = "Time  : " + System.Convert.ToString(timeAdd);
        Armor.text = "Armor: " + System.Convert.ToString(data.armor);
    }
}
