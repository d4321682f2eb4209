/*
 * Central store the game reads shared state from. Init wires the managers found on the object
 * tagged "WorldSetting", the AdMob singleton and the optional PlayManager, then picks a language
 * and loads the data assets from Resources. It then loads the saved player data and flattens each
 * stage row's getItem into itemStage. Init's order matters, since itemStage is built from
 * stageData, which ParsingExcelData fills first. Lookups scan the loaded asset lists and wrap the
 * first match in a new Attribute, or return null. The debug helpers rewrite the saved item and
 * stage lists, then save and reload.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// 주요 데이터를 관리하는 곳
/// </summary>

public class DataManager : SingletonBase<DataManager>
{
    public GPGManager gpgManager;
    public LoadingManager loadingManager;
    public SavePlayerData savePlayerData;
    public UnityAdsManager unityAdsManager;
    public AdmobManager admobManager;
    public MonsterManager monsterManager;
    public SkillManager skillManager;
    public ItemManager itemManager;
    public FeverManager feverManager;
    /// <summary>
    /// Overwritten with BuildType.google on every Init, so a value set in the inspector does not
    /// survive it.
    /// </summary>
    public BuildType buildType;

    public PlayStateManager playStateManager;

    //가져오는 게임 데이터 값들
    private PlayerData playerData;
    private MonsterData monsterData;
    private ItemData itemData;
    /// <summary>
    /// One asset per stage, index 0 holding Data/stageData1; GetStageData takes this zero-based
    /// index.
    /// </summary>
    private List<StageData> stageData;
    private LevelData levelData;

    //가져온 엑셀 데이터 값들
    public List<int> itemStage;

    //현재 진행 스테이지
    public int currentLevelStage;
    public int currentStage;
    //보스 스테이지
    public bool bossStage;
    //게임 속도
    public float gameSpeed;
    //게임 플레이 수
    public int playCount;
    //보스 HP
    public int bossHP;
    public int bossType;
    //보스 생존 여부
    public bool bossDead;
    //보스 등장
    public bool startBoss;
    //광고 보고 나온 코인 수
    public int giveAdsCoin;
    //언어
    public PhoneLanguage phoneLanguage;
    //로고 등장
    public bool ShowLogo = false;

    /// <summary>
    /// The getters read the assets loaded here with no null check, so calling them before Init has
    /// loaded the assets throws.
    /// </summary>
    public void Init()
    {
        buildType = BuildType.google;

        InitManager();
        ParsingExcelData();
        LoadPlayerData();
        LoadItemStageData();
    }

    public void ShowPlayAds()
    {
        // Shows an interstitial on every fourth call: from 0 the counter goes to 1, 2 and 3, and
        // the fourth call, seeing 3, shows the ad and resets to 0.
        if (playCount > 2)
        {
            admobManager.ShowInterstitialAds();
            playCount = 0;
        }
        else
        {
            playCount++;
        }
    }

    public void SetGameSpeed(float _speed)
    {
        gameSpeed = _speed;
        // Time.timeScale scales Unity's game time, so this also speeds up physics, Invoke delays,
        // WaitForSeconds and DOTween tweens used by the other scripts; a speed of 2 makes a 1 s
        // Invoke fire after 0.5 s of real time.
        Time.timeScale = gameSpeed;
    }

    /// <summary>
    /// 매니저들을 초기화 시켜주는 곳
    /// </summary>
    private void InitManager()
    {
        // Every manager below except the AdMob and play managers is read from this object; if it is
        // missing, those lookups throw.
        GameObject _worldSetting = GameObject.FindGameObjectWithTag("WorldSetting");

        //언어 초기화
        switch (Application.systemLanguage.ToString())
        {
            // Any system language not listed here falls to English, and both Chinese variants
            // share one value.
            case "Korean":
                phoneLanguage = PhoneLanguage.Korea;
                break;
            case "ChineseTraditional":
            case "ChineseSimplified":
                phoneLanguage = PhoneLanguage.Chinese;
                break;
            case "Japanese":
                phoneLanguage = PhoneLanguage.Japen;
                break;
            default:
                phoneLanguage = PhoneLanguage.English;
                break;
        }

        // Unity's overloaded ! treats an unassigned or destroyed component as missing. Only then
        // is the component fetched, and Init runs only on a freshly fetched instance, so one
        // assigned in the inspector is not initialised here.
        if (!gpgManager)
        {
            gpgManager = _worldSetting.GetComponent<GPGManager>();
            gpgManager.Init();
        }

        if (!loadingManager)
        {
            loadingManager = _worldSetting.GetComponent<LoadingManager>();
        }

        if (!unityAdsManager)
        {
            unityAdsManager = _worldSetting.GetComponent<UnityAdsManager>();
            unityAdsManager.Init();
        }

        if (!admobManager)
        {
            // The AdMob manager comes from its singleton rather than from the WorldSetting object.
            admobManager = SingletonBase<AdmobManager>.Instance;
            admobManager.Init();
        }

        if (!monsterManager)
        {
            monsterManager = _worldSetting.GetComponent<MonsterManager>();
        }

        if (!skillManager)
        {
            skillManager = _worldSetting.GetComponent<SkillManager>();
        }

        if (!itemManager)
        {
            itemManager = _worldSetting.GetComponent<ItemManager>();
        }
        if (!feverManager)
        {
            feverManager = _worldSetting.GetComponent<FeverManager>();
        }

        if (!playStateManager)
        {
            // PlayManager is optional here: with no object of that tag, playStateManager stays
            // null, and code that reads the player through it, such as FeverManager's Heal, Shield
            // and Fire, needs it set.
            GameObject _playManager = GameObject.FindGameObjectWithTag("PlayManager");

            if (_playManager)
            {
                playStateManager = _playManager.GetComponent<PlayStateManager>();
            }
        }
    }

    /// <summary>
    /// 저장된 플레이어 데이터 불러오기
    /// </summary>
    private void LoadPlayerData()
    {
        // Load runs in both branches; a new SavePlayerData is created only when none is assigned.
        if (savePlayerData == null)
        {
            savePlayerData = new SavePlayerData();
            savePlayerData.Load();
        }
        else
        {
            savePlayerData.Load();
        }
    }

    private void LoadItemStageData()
    {
        // Built once, so later calls keep the first list. Rows of stage 1 come first, then stage 2
        // and so on, one getItem per row in row order.
        if (itemStage == null)
        {
            itemStage = new List<int>();

            for (int i = 0; i < stageData.Count; i++)
            {
                for (int j = 0; j < stageData[i].list.Count; j++)
                {
                    itemStage.Add(stageData[i].list[j].getItem);
                }
            }
        }
    }

    public void SaveGetItem(int _num)
    {
        // Adds to the in-memory list only, because this method does not call Save; List.Add keeps
        // duplicates.
        savePlayerData.itemList.Add(_num);
    }

    public void SaveSpecialStage(int _num)
    {
        // The int is cast to SpecialStage with no range check, so any number is stored.
        savePlayerData.getSpecialStageList.Add((SpecialStage)_num);
    }

    public PlayerData.Attribute GetPlayerData(string _name)
    {
        // Linear scan by exact name: the first match wins and a new Attribute is built from it on
        // each call, and null comes back when nothing matches.
        for (int i = 0; i < playerData.list.Count; i++)
        {
            if (playerData.list[i].name == _name)
            {
                return new PlayerData.Attribute(playerData.list[i]);
            }
        }

        return null;
    }

    public MonsterData.Attribute GetMonsterData(string _name)
    {
        for (int i = 0; i < monsterData.list.Count; i++)
        {
            if (monsterData.list[i].name == _name)
            {
                return new MonsterData.Attribute(monsterData.list[i]);
            }
        }

        return null;
    }

    public ItemData.Attribute GetItemData(int _key)
    {
        for (int i = 0; i < itemData.list.Count; i++)
        {
            // Stored keys are one higher than the argument, so callers pass a zero-based index:
            // _key 0 finds the row with key 1.
            if (itemData.list[i].key == _key + 1)
            {
                return new ItemData.Attribute(itemData.list[i]);
            }
        }

        return null;
    }

    public StageData.Attribute GetStageData(int _num, int _key)
    {
        // _num is the zero-based stage index, 0 for stageData1; a value outside 0 to 9 makes the
        // list indexer throw.
        for (int i = 0; i < stageData[_num].list.Count; i++)
        {
            if (stageData[_num].list[i].key == _key)
            {
                return new StageData.Attribute(stageData[_num].list[i]);
            }
        }

        return null;
    }

    public LevelData.Attribute GetLeveleData(int _key)
    {
        for (int i = 0; i < levelData.list.Count; i++)
        {
            if (levelData.list[i].key == _key)
            {
                return new LevelData.Attribute(levelData.list[i]);
            }
        }

        return null;
    }

    public void GetItemToNum(int _num)
    {
        // Replaces the item list with 0 up to _num - 1, so 3 gives 0, 1, 2, and zero or a negative
        // count leaves it empty; Save then Load writes the result and reads it back.
        savePlayerData.itemList.Clear();

        for (int i = 0; i < _num; i++)
        {
            savePlayerData.itemList.Add(i);
        }

        savePlayerData.Save();
        savePlayerData.Load();
    }

    /// <summary>
    /// Clears stages 1 to 10, then fills whole stages of 100 entries and the rest in the last one:
    /// 250 gives stages 1 and 2 with 100 each and stage 3 with 50; entries are floor numbers over
    /// all stages, as a clear stores them.
    /// </summary>
    public void ClearStageToNum(int _num)
    {
        for(int i = 0; i < 10; i++)
        {
            savePlayerData.GetStageList(i + 1).Clear();
        }

        // A multiple of 100 still makes one more pass: 200 gives _stageNum 3, and that last pass
        // adds nothing because 200 % 100 is 0.
        int _stageNum = _num / 100 + 1;
        for (int i = 0; i < _stageNum; i++)
        {
            if (_stageNum - 1 == i)
            {
                int _secondNum = _num % 100;
                for(int j = 0; j < _secondNum; j++)
                {
                    savePlayerData.GetStageList(i + 1).Add(i * 100 + j);
                }
            }
            else
            {
                for (int j = 0; j < 100; j++)
                {
                    savePlayerData.GetStageList(i + 1).Add(i * 100 + j);
                }
            }
        }
        savePlayerData.Save();
        savePlayerData.Load();
    }

    public int GetAbillPrice(int _level)
    {
        // Levels 0 to 9 have fixed prices; any other level, negatives included, keeps this
        // default.
        int _price = 99999999;
        switch (_level)
        {
            // Each price grows from the one before: x2.5 at level 1, x2 up to level 5, x1.8 at
            // levels 6 and 7, and x1.5 at levels 8 and 9.
            case 0:
                _price = 1500;
                break;
            case 1:
                _price = 3750;
                break;
            case 2:
                _price = 7500;
                break;
            case 3:
                _price = 15000;
                break;
            case 4:
                _price = 30000;
                break;
            case 5:
                _price = 60000;
                break;
            case 6:
                _price = 108000;
                break;
            case 7:
                _price = 194400;
                break;
            case 8:
                _price = 291600;
                break;
            case 9:
                _price = 437400;
                break;
        }

        return _price;
    }

    /// <summary>
    /// 엑셀 데이타를 스크립트블 오브젝트로 변환해서 가져온걸 불러옴
    /// </summary>
    private void ParsingExcelData()
    {
        // Resources.Load returns null for a missing asset, and the as cast also gives null for an
        // asset of another type. The results below are only logged, not raised.
        if (!playerData)
        {
            playerData = Resources.Load("Data/playerData") as PlayerData;
        }

        if (!monsterData)
            monsterData = Resources.Load("Data/enemyData") as MonsterData;

        if (!itemData)
        {
            itemData = Resources.Load("Data/itemData") as ItemData;
        }

        if (!levelData)
        {
            levelData = Resources.Load("Data/levelData") as LevelData;
        }

        if (stageData == null)
        {
            stageData = new List<StageData>();

            for (int i = 0; i < 10; i++)
            {
                // Loads Data/stageData1 to Data/stageData10; a missing asset adds a null entry
                // rather than shortening the list.
                stageData.Add(Resources.Load("Data/stageData" + Convert.ToString(i + 1)) as StageData);
            }
        }

        // Logging only: a failed load does not stop Init, and the problem surfaces when a getter
        // reads the null asset.
        if (playerData)
        {
            Debug.Log("플레이어로딩 성공★");
        }
        else
        {
            Debug.Log("[Dangerous] 플레이어로딩 실패");
        }

        if (monsterData)
        {
            Debug.Log("몬스터로딩 성공★");
        }
        else
        {
            Debug.Log("[Dangerous] 몬스터 로딩 실패");
        }

        if (itemData)
        {
            Debug.Log("아이템로딩 성공★");
        }
        else
        {
            Debug.Log("[Dangerous] 아이템로딩 실패");
        }

        if (stageData.Count == 10)
        {
            Debug.Log("스테이지 로딩 성공★");
        }
        else
        {
            Debug.Log("[Dangerous] 스테이지 로딩 실패");
        }

        if (levelData)
        {
            Debug.Log("필요경험치 로딩 성공★");
        }
        else
        {
            Debug.Log("[Dangerous] 필요경험치 로딩 실패");
        }
    }
}
