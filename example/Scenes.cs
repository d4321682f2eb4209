/*
 * Registers six scene builders with Engine, and each builds its objects only when Engine loads it
 * by name. Each builder starts with World, which hands the managers the prefab lists from
 * BuildPrefabs, so those lists must exist before any scene loads. The buttons chain the scenes:
 * Start leads to the character screen, Play to level select, a level to stage select and a stage
 * to play, while each Back goes one step the other way.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, each made in the order in which their Awake calls need each other, with their
/// fields set and buttons wired as the inspector would.
/// </summary>
public static partial class GameHost
{
    /// <summary>
    /// The stat names serve twice: as CharInfo's field names for Set and as the ability rows'
    /// btnName and object names, such as AbilityHealth with Upgrade_Health and Ads_Health.
    /// </summary>
    static readonly string[] mStats = { "Health", "Power", "Time", "Armor" };

    /// <summary>
    /// Only registers; nothing is built until Engine.LoadScene asks for a name, and Boot then loads
    /// Loading first.
    /// </summary>
    static void RegisterScenes()
    {
        Scene("Loading", () =>
        {
            // The loading scene's World gets mainState as its load stage; the others keep the
            // empty default.
            LoadingManager _loading = World("mainState").GetComponent<LoadingManager>();
            _loading.loadingBar = Img("LoadingBar", null);
        });
        Scene("mainState", () =>
        {
            LoadingManager _loading = World().GetComponent<LoadingManager>();
            New<MainStateManager>("MainState", null);
            Btn("Start", null, () => _loading.LoadScene("characterState"));
        });
        Scene("characterState", CharacterScene);
        Scene("stageSelectLevelState", LevelSelectScene);
        Scene("stageSelectState", StageSelectScene);
        Scene("PlayState", PlayScene);
    }

    /// <summary>
    /// mScene is set before the builder runs, so the screen command reports the scene loaded last.
    /// </summary>
    static void Scene(string _name, System.Action _build)
    {
        Engine.RegisterScene(_name, () =>
        {
            mScene = _name;
            _build();
        });
    }

    /// <summary>
    /// Every scene's first object: the managers that DataManager picks up.
    /// </summary>
    static GameObject World(string _loadStage = "")
    {
        // One object carries all the managers, and the fields below give each scene's managers the
        // same List instances, so any change a manager makes to them is seen in later scenes too.
        GameObject _obj = Obj("WorldSetting", null);
        _obj.tag = "WorldSetting";
        Add<WorldSetting>(_obj);
        Add<GPGManager>(_obj);
        Add<LoadingManager>(_obj).loadStage = _loadStage;
        Add<UnityAdsManager>(_obj);
        MonsterManager _monsters = Add<MonsterManager>(_obj);
        _monsters.list = mMonsters;
        _monsters.listBoss = mBosses;
        SkillManager _skills = Add<SkillManager>(_obj);
        _skills.commonList = mCommon;
        _skills.ohgongList = mOhgong;
        Add<ItemManager>(_obj).list = mItems;
        Add<FeverManager>(_obj).feverSkillList = mFever;
        return _obj;
    }

    /// <summary>
    /// Builds the character screen with the status window shown and the items window hidden; the
    /// Status and Items buttons call the manager to switch windows.
    /// </summary>
    static void CharacterScene()
    {
        UnityAdsManager _ads = World().GetComponent<UnityAdsManager>();
        CharacterManager _manager = New<CharacterManager>("CharacterManager", null);
        _manager.statusImage = Spr("status_on");
        _manager.unStatusImage = Spr("status_off");
        _manager.itemsImage = Spr("items_on");
        _manager.unItemsImage = Spr("items_off");
        _manager.levelText = Label("Level", null);
        _manager.lvPointGuage = Img("LevelGauge", null);
        _manager.coinText = Label("Coin", null);
        for (int i = 1; i <= 5; i++)
        {
            Set(_manager, "skill" + i, Img("SkillIcon" + i, null));
        }
        Btn("Back", null, () => _manager.LoadScene("mainState"));
        Btn("Play", null, () => _manager.LoadScene("stageSelectLevelState"));

        // Filled by the item loop at the end; the Items listener reads it only when clicked, so by
        // then it holds all ten slots.
        List<BoldSelectItem> _slots = new List<BoldSelectItem>();
        _manager.statusButton = Btn("Status", null, _manager.ShowStatusWindow);
        // The status tab starts with its on sprite and the items tab with its off sprite, matching
        // which window is open at first.
        _manager.statusButton.GetComponent<Image>().sprite = _manager.statusImage;
        _manager.itemsButton = Btn("Items", null, () =>
        {
            _manager.ShowItemWindow();
            // After switching windows, ButtonDown(false) goes to every slot, as a slot click does
            // before choosing one.
            _slots.ForEach(_slot => _slot.ButtonDown(false));
        });
        _manager.itemsButton.GetComponent<Image>().sprite = _manager.unItemsImage;

        // The ad-coin offer and the money caution, opened from the rows below.
        GameObject _offer = Obj("AdsCoin", null, 0f, 0f, false);
        LanguageConvertAdsCoin _convert = Add<LanguageConvertAdsCoin>(_offer);
        _convert.MainText = Label("AdsCoinText", _offer.transform);
        _convert.KoMainText = " 코인을 받으시겠습니까?";
        _convert.BeforeEngMainText = "Watch an ad for";
        _convert.AfterEngMainText = "coins?";
        _convert.KoBtnText = "광고 보기";
        _convert.EngBtnText = "Watch";
        // Watch runs ShowGoldAds and then hides the offer, in that order, since a UnityEvent calls
        // listeners in the order they were added; the WatchText label is a child of that button.
        _convert.BtnText = Label("WatchText", Btn("Watch", _offer.transform, _manager.ShowGoldAds, () => _offer.SetActive(false)).transform);
        Btn("Cancel", _offer.transform, () => _offer.SetActive(false));
        // One caution popup and text, hidden at first and shared by every ability and purchase row
        // below.
        GameObject _caution = Obj("Caution", null, 0f, 0f, false);
        Text _cautionText = Label("CautionText", _caution.transform);
        Btn("CautionOK", _caution.transform, () => _caution.SetActive(false));

        _manager.statusWindow = Obj("StatusWindow", null);
        Transform _status = _manager.statusWindow.transform;
        CharInfo _info = New<CharInfo>("CharInfo", _status);
        foreach (string _stat in mStats)
        {
            Set(_info, _stat, Label("Info" + _stat, _info.transform));
        }
        Btn("Info", _status, _info.BtnDown);
        foreach (string _stat in mStats)
        {
            // Each ability row gets ten hidden pip images, a price label, the shared coin label
            // and caution, and an upgrade button wired to its own ButtonDown.
            AbilityBtn _ability = New<AbilityBtn>("Ability" + _stat, _status);
            _ability.btnName = _stat;
            _ability.list = new List<Image>();
            for (int i = 1; i <= 10; i++)
            {
                _ability.list.Add(Img(_stat + "Pip" + i, _ability.transform, null, false));
            }
            _ability.priceNumText = Label(_stat + "Price", _ability.transform);
            _ability.coin = _manager.coinText;
            _ability.successSound = Sound(_ability.transform);
            _ability.caution = _caution;
            _ability.cautionText = _cautionText;
            _ability.button = Btn("Upgrade_" + _stat, _ability.transform, _ability.ButtonDown).gameObject;
            // The foreach variable is new on each pass, so each Ads button passes its own stat to
            // SetBtnNam before showing the offer.
            Btn("Ads_" + _stat, _ability.transform, () =>
            {
                _convert.SetBtnNam(_stat);
                _offer.SetActive(true);
            });
        }

        _manager.itemsWindow = Obj("ItemsWindow", null, 0f, 0f, false);
        Transform _items = _manager.itemsWindow.transform;
        // Heal costs 300 and Shield 500; the have-count label goes both to the row and to the ads
        // manager's heal or sheild field, so both hold the same label.
        foreach (string _item in new[] { "Heal", "Shield" })
        {
            BuyItemBtn _buy = New<BuyItemBtn>("Buy" + _item, _items);
            _buy.btnName = _item;
            _buy.priceNum = _item == "Heal" ? 300 : 500;
            _buy.haveNumText = Label(_item + "Num", _buy.transform);
            _buy.priceNumText = Label(_item + "Price", _buy.transform);
            _buy.coin = _manager.coinText;
            _buy.caution = _caution;
            _buy.cautionText = _cautionText;
            _buy.button = Btn("Buy_" + _item, _buy.transform, _buy.ButtonDown).gameObject;
            Set(_ads, _item == "Heal" ? "heal" : "sheild", _buy.haveNumText);
        }
        Btn("Ads_Heal", _items, _manager.ShowHealAds);
        Btn("Ads_Shield", _items, _manager.ShowSheildAds);
        _ads.coin = _manager.coinText;

        // One slot per item; choosing one clears the others and shows it in the shared viewer.
        Image _viewer = Img("ItemViewer", _items, null, false);
        // Five detail labels, hidden at first and shared by all slots: name, health, time, power
        // and armor, in that order.
        Text[] _texts = new Text[5];
        string[] _textNames = { "ItemName", "ItemHp", "ItemTime", "ItemPower", "ItemArmor" };
        for (int i = 0; i < 5; i++)
        {
            _texts[i] = Label(_textNames[i], _items, "", false);
        }
        for (int i = 0; i < mItems.Count; i++)
        {
            // A copy of i, because a for loop's variable is shared by all closures; without it
            // every listener would see i at its final value, 10, and index past the list.
            int _num = i;
            Button _button = Btn("Item" + (i + 1), _items, () =>
            {
                // Clear every slot, give this one its item number, then select it; Item3 calls
                // SetItemNum(2) and ButtonDown(true) on the third slot.
                _slots.ForEach(_slot => _slot.ButtonDown(false));
                _slots[_num].SetItemNum(_num);
                _slots[_num].ButtonDown(true);
            });
            BoldSelectItem _slot = Add<BoldSelectItem>(_button.gameObject);
            _slot.itemViewer = _viewer;
            _slot.itemNameText = _texts[0];
            _slot.hpNumtext = _texts[1];
            _slot.timeNumtext = _texts[2];
            _slot.powerNumtext = _texts[3];
            _slot.armorNumtext = _texts[4];
            _slot.boldImaage = Img("Bold" + (i + 1), _button.transform, null, false);
            _slots.Add(_slot);
        }
    }

    /// <summary>
    /// Ten level buttons under Content, all starting with the locked sprite; each one's
    /// StageLevelIcon gets the button and its image, and a click asks the icon to load stage
    /// select.
    /// </summary>
    static void LevelSelectScene()
    {
        LoadingManager _loading = World().GetComponent<LoadingManager>();
        StageSelectLevelManager _manager = New<StageSelectLevelManager>("StageSelectLevel", null);
        _manager.activeImage = Spr("active");
        _manager.lookImage = Spr("locked");
        _manager.bossImage = Spr("boss");
        _manager.content = Obj("Content", null);
        for (int i = 1; i <= 10; i++)
        {
            Button _button = Btn("Level" + i, _manager.content.transform);
            _button.GetComponent<Image>().sprite = _manager.lookImage;
            StageLevelIcon _icon = Add<StageLevelIcon>(_button.gameObject);
            _icon.stageBtn = _button;
            _icon.stageImage = _button.GetComponent<Image>();
            _icon.riotImage = Img("Riot" + i, _button.transform);
            _icon.stageNameText = Label("LevelName" + i, _button.transform);
            _icon.floorNumText = Label("Cleared" + i, _button.transform);
            _button.onClick.AddListener(() => _icon.LoadScene("stageSelectState"));
        }
        Btn("Back", null, () => _loading.LoadScene("characterState"));
    }

    static void StageSelectScene()
    {
        LoadingManager _loading = World().GetComponent<LoadingManager>();
        StageSelectManager _manager = New<StageSelectManager>("StageSelect", null);
        _manager.activeImage = Spr("active");
        _manager.clearImage = Spr("clear");
        Sprite[] _special = { Spr("item"), Spr("item_got"), Spr("item_locked"), Spr("boss"), Spr("boss_got"), Spr("boss_locked") };
        Sprite _locked = Spr("locked");
        _manager.content = Obj("Content", null);
        for (int i = 1; i <= 100; i++)
        {
            // Five to a row, the first floor at the bottom.
            Button _button = Btn("Stage" + i, _manager.content.transform);
            // x is the column and y the row: Stage1 sits at (0, 0), Stage5 at (4, 0), Stage6 at
            // (0, 1) and Stage100 at (4, 19).
            _button.transform.localPosition = new Vector3((i - 1) % 5, (i - 1) / 5, 0f);
            _button.GetComponent<Image>().sprite = _locked;
            StageIcon _icon = Add<StageIcon>(_button.gameObject);
            _icon.leftArrow = Img("ArrowLeft" + i, _button.transform);
            _icon.rightArrow = Img("ArrowRight" + i, _button.transform);
            _icon.topArrow = Img("ArrowTop" + i, _button.transform);
            _icon.bottomArrow = Img("ArrowBottom" + i, _button.transform);
            _icon.floorNum = Label("Floor" + i, _button.transform);
            _icon.itemStageImg1 = _special[0];
            _icon.itemStageImg2 = _special[1];
            _icon.itemStageImg3 = _special[2];
            _icon.bossStageImg1 = _special[3];
            _icon.bossStageImg2 = _special[4];
            _icon.bossStageImg3 = _special[5];
            _button.onClick.AddListener(() => _icon.LoadScene("PlayState"));
        }
        Btn("Back", null, () => _loading.LoadScene("stageSelectLevelState"));
    }

    /// <summary>
    /// Builds the play scene around a copy of the hero: the play manager with its sound, spawn, map
    /// and interface fields, the fever gauge, the key buttons, the pause menu and the result panel.
    /// </summary>
    static void PlayScene()
    {
        FeverManager _fever = World().GetComponent<FeverManager>();

        // A copy of the hero prefab made with no parent, so it does not sit under the inactive
        // prefab holder.
        Player _player = Object.Instantiate(mHero).GetComponent<Player>();
        _player.lSpawnList = Obj("LeftSpawnList", null);
        _player.rSpawnList = Obj("RightSpawnList", null);

        // The sounds are made before PlayStateManager, so they are awake when it starts the music.
        SoundPlay _damageSound = Sound(null, "DamageSound");
        List<SoundPlay> _bgm = new List<SoundPlay> { Sound(null, "Bgm1", true), Sound(null, "Bgm2", true), Sound(null, "Bgm3", true) };
        SoundPlay _clearSound = Sound(null, "StageClearSound");
        SoundPlay _failSound = Sound(null, "StageFailSound");

        GameObject _obj = Obj("PlayStateManager", null);
        _obj.tag = "PlayManager";
        PlayStateManager _play = Add<PlayStateManager>(_obj);
        _play.player = _player;
        // The play manager gets the same two spawn-list objects as the player.
        _play.lSpawnList = _player.lSpawnList;
        _play.rSpawnList = _player.rSpawnList;
        _play.leftSpawnPoint = Obj("LeftSpawnPoint", null, -4.5f).transform;
        _play.rightSpawnPoint = Obj("RightSpawnPoint", null, 4.5f).transform;
        // The prefab itself, not a copy, still under the inactive holder.
        _play.damageBillBoard = mBillBoard;
        _play.dmamageSound = _damageSound;
        _play.bgm = _bgm;
        _play.StageClear = _clearSound;
        _play.StageFail = _failSound;

        // The four backdrops, each with a bobbing and a drifting decoration; walls far beyond
        // where anything walks, flies or is knocked back to.
        _play.map = new List<GameObject>();
        // Four hidden maps, Map1 to Map4, each with a SpriteRenderer, a bobbing Bird at (-2, 3)
        // and a Cloud at (6, 4) that moves left at speed 0.2 with a destroyTime of 60.
        for (int i = 1; i <= 4; i++)
        {
            GameObject _map = Obj("Map" + i, null, 0f, 0f, false);
            Add<SpriteRenderer>(_map);
            Add<SpriteRenderer>(New<ObjectUpDown>("Bird", _map.transform, -2f, 3f).gameObject);
            ObjectSimpleMove _cloud = New<ObjectSimpleMove>("Cloud", _map.transform, 6f, 4f);
            _cloud.moveDirection = MoveDirection.Left;
            _cloud.speed = 0.2f;
            _cloud.destroyTime = 60f;
            Add<SpriteRenderer>(_cloud.gameObject);
            _play.map.Add(_map);
        }
        // The side walls stand at x -30 and 30 with boxes 40 high, covering y -20 to 20; the floor
        // wall lies at y -5 and is 58 wide, from x -29 to 29.
        Box(New<Wall>("WallLeft", null, -30f).gameObject, 0f, 0f, 1f, 40f);
        Box(New<Wall>("WallRight", null, 30f).gameObject, 0f, 0f, 1f, 40f);
        Box(New<Wall>("WallBottom", null, 0f, -5f).gameObject, 0f, 0f, 58f, 1f);

        _play.hpText = Label("Hp", null);
        _play.hpGuage = Img("HpGauge", null);
        _play.emptyNum = Label("Remaining", null);
        _play.currentFloor = Label("Floor", null);
        Btn("Menu", null, () => _play.ShowMenu(true));
        Button _shot = Btn("Screenshot", null);
        // ScreenShoot goes on the Screenshot button's own object, and its BtnDown becomes the
        // button's listener.
        _shot.onClick.AddListener(Add<ScreenShoot>(_shot.gameObject).BtnDown);

        // The keys: attacking left and right, both at once to defend, and the five skills.
        _play.key = Obj("Keys", null);
        // Two attack buttons named Left and Right; each one's btnName is its object name, and each
        // gets its own sound and its ButtonDown as listener.
        AttackButtonClick[] _attacks = new AttackButtonClick[2];
        for (int i = 0; i < 2; i++)
        {
            Button _button = Btn(i == 0 ? "Left" : "Right", _play.key.transform);
            _attacks[i] = Add<AttackButtonClick>(_button.gameObject);
            _attacks[i].btnName = _button.name;
            _attacks[i].targetButton = _button;
            _attacks[i].btnSound = Sound(_button.transform);
            _button.onClick.AddListener(_attacks[i].ButtonDown);
        }
        // Runs after both exist, so each attack button can refer to both: lTargetButton is always
        // Left and rTargetButton always Right.
        foreach (AttackButtonClick _attack in _attacks)
        {
            _attack.lTargetButton = _attacks[0];
            _attack.rTargetButton = _attacks[1];
        }
        // Unlock levels for Skill1 to Skill5, so Skill1 unlocks at 3, Skill3 at 15 and Skill5 at
        // 35.
        int[] _unlock = { 3, 7, 15, 23, 35 };
        for (int i = 1; i <= 5; i++)
        {
            Button _button = Btn("Skill" + i, _play.key.transform);
            SkillBtn _skill = Add<SkillBtn>(_button.gameObject);
            _skill.btnName = "Skill" + i;
            _skill.button = _button;
            _skill.unLockLevel = _unlock[i - 1];
            _skill.coolTimeImg = Img("CoolTime" + i, _button.transform);
            _skill.readyImg = Img("Ready" + i, _button.transform);
            _skill.coolTimeText = Label("CoolTimeText" + i, _button.transform);
            _skill.btnSound = Sound(_button.transform);
            _button.onClick.AddListener(_skill.ButtonDown);
            // FeverManager's fields Skill1 to Skill5 get the same SkillBtn scripts.
            Set(_fever, "Skill" + i, _skill);
        }

        _fever.gaugeBar = Img("FeverGauge", null);
        _fever.whiteGaugeBar = Img("FeverWhite", null);
        _fever.backGround = Img("FeverBack", null);
        _fever.shineBackGroundImg = Img("FeverShine", null);
        _fever.shineBackGroundTransform = _fever.shineBackGroundImg.transform;
        _fever.selectFeverImg = Img("FeverIcon", null);
        _fever.feverIconList = new List<Sprite>();
        foreach (FeverID _id in System.Enum.GetValues(typeof(FeverID)))
        {
            _fever.feverIconList.Add(Spr(_id.ToString()));
        }

        // The pause menu and the result with its rewards and buttons.
        _play.menuImg = Obj("MenuPanel", null, 0f, 0f, false);
        Btn("Resume", _play.menuImg.transform, () => _play.ShowMenu(false));
        // Back hides the menu before loading stage select, since the listeners run in the order
        // given.
        Btn("Back", _play.menuImg.transform, () => _play.ShowMenu(false), () => _play.LoadScene("stageSelectState"));

        // The result panel starts hidden with both the success and fail images inside; the
        // get-item image is made and then turned off.
        _play.stageClearImg = Obj("Result", null, 0f, 0f, false);
        Transform _result = _play.stageClearImg.transform;
        _play.successImage = Img("Success", _result);
        _play.failImage = Img("Fail", _result);
        _play.getItemImg = Img("GetItem", _result).gameObject;
        _play.getItemImg.SetActive(false);
        _play.scoreText = Label("Score", _result);
        _play.coinText = Label("RewardCoin", _result);
        _play.lvPointText = Label("RewardLvPoint", _result);
        _play.doubleScoreImage = Img("DoubleScore", _result);
        _play.doubleCoinImage = Img("DoubleCoin", _result);
        _play.doubleLvPointImage = Img("DoubleLvPoint", _result);
        _play.adsButton = Btn("Ads", _result, _play.ShowStageClearAds).GetComponent<Image>();
        // Each button group has its own Replay and both start hidden; tap Replay presses the first
        // pressable one it meets, so with one group shown it reaches that group's button.
        _play.successBtn = Obj("SuccessButtons", _result, 0f, 0f, false);
        Btn("Next", _play.successBtn.transform, _play.NextStage);
        Btn("Replay", _play.successBtn.transform, _play.RePlay);
        _play.failBtn = Obj("FailButtons", _result, 0f, 0f, false);
        Btn("Replay", _play.failBtn.transform, _play.RePlay);
        Btn("Back", _result, () => _play.LoadScene("stageSelectState"));
    }
}
