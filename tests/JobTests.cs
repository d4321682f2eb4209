/*
 * Each test drives the game through the host's text commands and checks the printed screen lines,
 * the save and the engine objects against numbers worked out from the tables and the progress set
 * up front. Most tests start with Boot, which can write a save first, then move between screens
 * with Go or ToFloor and let frames pass with Run, Fight or Wait. Results are read both from what
 * the screen prints (Text, Shown) and from the managers themselves (Data, Saved, Play), so a
 * change to either shows up. Boot seeds Random, so monster sides and other random rolls repeat
 * from run to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each of the game's jobs, played through the host's scenes.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void StartUpLoadsTablesAndSave()
    {
        // The coin is written through PlayerPrefs before the game starts, so the 77 read back
        // below can only come from loading the save at startup.
        PlayerPrefs.SetInt("coin", 77);
        PlayerPrefs.Save();
        GameHost.Boot();
        Run("wait 0.2");
        Assert.Equal("scene mainState", Screen()[0]);
        // There is one row per floor: ten levels of 100 floors, with the last level ending at 999.
        Assert.Equal(999, Data.itemStage.Count);
        Assert.Equal(200, Data.GetPlayerData("player").hp);
        Assert.Equal(77, Saved.coin);
        // English follows from the LANG the base class sets, and the UI strings checked in the
        // other tests are the English ones.
        Assert.Equal(PhoneLanguage.English, Data.phoneLanguage);
    }

    [Fact]
    public void MainScreenGoesOnAndBackKeyQuits()
    {
        Boot();
        Go("Start");
        Assert.Equal("scene characterState", Screen()[0]);
        Run("key escape", "wait 0.2");
        Assert.Equal("scene mainState", Screen()[0]);
        Assert.False(Engine.quitRequested);
        // On the main screen the back key asks the engine to quit instead of changing scene, and
        // the flag can be read at once without a wait.
        Run("key escape");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void CharacterScreenTurnsPointsIntoLevels()
    {
        // Levels 1 and 2 take 10 and 20 points: 45 make level 3 with 15 of 30.
        Boot(_s => { _s.levelPoint = 45; _s.coin = 1234567; });
        Go("Start");

        Assert.Equal("Lv.3", Text("Level"));
        Assert.True(Shown("image LevelGauge fill 0.50"));
        // The coin shows thousands separators even under the invariant culture the base class
        // sets.
        Assert.Equal("1,234,567", Text("Coin"));
        // At level 3 only the first skill icon shows, which matches SkillsUnlockedByLevel, where
        // level 3 opens stone skin alone.
        Assert.True(Shown("image SkillIcon1"));
        Assert.False(Shown("image SkillIcon2"));
        Assert.True(Shown("button Upgrade_Health"));

        // The Items tab swaps the status panel for the shop: both tab buttons change their state
        // tag and the upgrade buttons leave the screen.
        Go("Items");
        Assert.True(Shown("button Items [items_on]"));
        Assert.True(Shown("button Status [status_off]"));
        Assert.True(Shown("button Buy_Heal"));
        Assert.False(Shown("button Upgrade_Health"));

        Go("Back");
        Assert.Equal("scene mainState", Screen()[0]);
        // Leaving the screen saves the level-up: PlayerPrefs now holds level 3 and 15 points, not
        // the 45 points the save began with.
        Assert.Equal(3, PlayerPrefs.GetInt("level"));
        Assert.Equal(15, PlayerPrefs.GetInt("levelPoint"));
    }

    [Fact]
    public void CharInfoSumsBaseUpgradesLevelAndItems()
    {
        // Items 1 and 3: Leather Armor (hp 10, armour 5) and Hourglass (time 105).
        Boot(_s => { _s.level = 4; _s.hpPoint = 10; _s.powerPoint = 3; _s.timePoint = 2; _s.armorPoint = 10; _s.itemList.AddRange(new[] { 1, 3 }); });
        Go("Start");
        // Before Info is tapped, the InfoHealth text exists but is empty, so Text gives "" rather
        // than null.
        Assert.Equal("", Text("InfoHealth"));

        Go("Info");
        // 200 + 11 + 6 + 10; 20 + 3 + 6; 2 * 0.5 + 105 / 420; 10 + (int)((11.5 + 6 + 5) * 0.075).
        Assert.Equal("Health: 227", Text("InfoHealth"));
        Assert.Equal("Power: 29", Text("InfoPower"));
        Assert.Equal("Time  : 1.25", Text("InfoTime"));
        // The armour sum works out as 22.5 × 0.075 = 1.6875, which (int) cuts to 1, so 10 + 1 =
        // 11.
        Assert.Equal("Armor: 11", Text("InfoArmor"));
    }

    [Fact]
    public void UpgradeStatWithCoins()
    {
        Boot(_s => _s.coin = 5000);
        Go("Start", "Upgrade_Health");

        // The first health upgrade costs 1,500 (5,000 down to 3,500), and the next one is priced
        // 3,750, more than is left.
        Assert.Equal(1, Saved.hpPoint);
        Assert.Equal("3,500", Text("Coin"));
        Assert.Equal("3,750", Text("HealthPrice"));
        Assert.True(Shown("image HealthPip1"));
        Assert.False(Shown("image HealthPip2"));
        Assert.Null(Text("CautionText"));

        // With 3,500 coins against a price of 3,750, the tap changes nothing but opens the
        // caution, and CautionOK closes it again.
        Go("Upgrade_Health");
        Assert.Equal("Not enough money.", Text("CautionText"));
        Assert.Equal(1, Saved.hpPoint);
        Assert.Equal(3500, Saved.coin);
        Go("CautionOK");
        Assert.Null(Text("CautionText"));
    }

    [Fact]
    public void BuyHealAndShieldItems()
    {
        Boot(_s => _s.coin = 1000);
        Go("Start", "Items");
        Assert.Equal("300 Coin", Text("HealPrice"));
        Assert.Equal("500 Coin", Text("ShieldPrice"));

        Go("Buy_Heal", "Buy_Shield");
        Assert.Equal("1", Text("HealNum"));
        Assert.Equal("1", Text("ShieldNum"));
        Assert.Equal("200", Text("Coin"));
        Assert.Equal((1, 1, 200), (Saved.heal_ItemNum, Saved.shield_ItemNum, Saved.coin));

        // The 200 coins left are under the 300 heal price, so the count stays at 1 and only the
        // caution appears.
        Go("Buy_Heal");
        Assert.Equal("Not enough money.", Text("CautionText"));
        Assert.Equal("1", Text("HealNum"));
    }

    [Fact]
    public void ItemViewerShowsTheChosenItem()
    {
        Boot();
        Go("Start", "Items", "Item3");
        Assert.True(Shown("image ItemViewer [item3]"));
        // Bold3 marks the chosen slot; choosing Item10 below moves the mark away from it.
        Assert.True(Shown("image Bold3"));
        Assert.Equal(new[] { "Red Ring", "20", "0", "0", "0" }, new[] { "ItemName", "ItemHp", "ItemTime", "ItemPower", "ItemArmor" }.Select(Text));

        Go("Item10");
        Assert.False(Shown("image Bold3"));
        Assert.True(Shown("image ItemViewer [item10]"));
        Assert.Equal(new[] { "King's Helm", "30", "105", "0", "15" }, new[] { "ItemName", "ItemHp", "ItemTime", "ItemPower", "ItemArmor" }.Select(Text));

        // Switching tabs away and back clears the choice: no slot is bold, the name text is gone
        // and the viewer image is hidden.
        Go("Status", "Items");
        Assert.False(Shown("image Bold10"));
        Assert.Null(Text("ItemName"));
        Assert.DoesNotContain(Screen(), _l => _l.StartsWith("image ItemViewer"));
    }

    [Fact]
    public void AdCoinOfferGivesShareOfCoinsPlusPrice()
    {
        Boot(_s => { _s.coin = 1000; _s.powerPoint = 2; });
        Go("Start", "Ads_Health");
        // (1000 + 1500) * 0.65
        Assert.Equal("Watch an ad for 1,625 coins?", Text("AdsCoinText"));
        Assert.Equal("Watch", Text("WatchText"));
        // giveAdsCoin holds the amount the offer shows, and RewardedAdsPayAndSave pays exactly
        // this on top of the coins.
        Assert.Equal(1625, Data.giveAdsCoin);

        // Cancel pays nothing, and the power offer is priced from the power upgrade, whose cost at
        // powerPoint 2 is the 7,500 in the sum below.
        Go("Cancel", "Ads_Power");
        // (1000 + 7500) * 0.65
        Assert.Equal("Watch an ad for 5,525 coins?", Text("AdsCoinText"));
        Go("Cancel");
        Assert.Null(Text("AdsCoinText"));
        Assert.Equal(1000, Saved.coin);
    }

    [Fact]
    public void RewardedAdsPayAndSave()
    {
        Boot(_s => { _s.coin = 1000; _s.heal_ItemNum = 1; });
        // Watching adds 1,625 to the 1,000 and writes 2,625 to PlayerPrefs straight away.
        Go("Start", "Ads_Health", "Watch");
        Assert.Equal("2,625", Text("Coin"));
        Assert.Null(Text("AdsCoinText"));
        Assert.Equal(2625, PlayerPrefs.GetInt("coin"));

        // One reward at a time: the next one is paid 1.5 s later.
        Go("Items", "Ads_Heal");
        // This heal ad comes within 1.5 s of the coin reward, so it pays nothing and the count is
        // still 1.
        Assert.Equal("1", Text("HealNum"));
        Run("wait 1.5");
        // Once the wait has passed, a heal ad adds 5, taking the count from 1 to 6; the shield ad
        // below likewise adds 5.
        Go("Ads_Heal");
        Assert.Equal("6", Text("HealNum"));
        Run("wait 1.5");
        Go("Ads_Shield");
        Assert.Equal("5", Text("ShieldNum"));
        Assert.Equal((6, 5), (PlayerPrefs.GetInt("heal_ItemNum"), PlayerPrefs.GetInt("shield_ItemNum")));

        // Where Unity Ads has none ready, AdMob's video pays the same.
        Data.unityAdsManager.kindAds = KindAds.ShieldAds;
        // kindAds is set by hand so that AdMob's reward knows which item to pay; shields go from 5
        // to 10.
        Data.admobManager.ShowRewardAds();
        Run("wait 0.1");
        Assert.Equal("10", Text("ShieldNum"));
    }

    [Fact]
    public void LevelSelectOpensTheNextLevelAtHundredClears()
    {
        // Entries 0 to 99 in level 1's list mark all 100 of its floors as cleared.
        Boot(_s => _s.GetStageList(1).AddRange(Enumerable.Range(0, 100)));
        Go("Start", "Play");

        Assert.Equal("100/100", Text("Cleared1"));
        Assert.True(Shown("button Level2 [active]"));
        Assert.Equal("0/100", Text("Cleared2"));
        // Level 3 would need 100 clears in level 2, so it stays locked and shows no count.
        Assert.True(Shown("button Level3 (off) [locked]"));
        Assert.Null(Text("Cleared3"));
        Assert.Equal("STAGE 901 - 999", Text("LevelName10"));
        // A locked button refuses the tap: the host answers with a message starting "cannot tap",
        // not the empty string Go expects.
        Assert.StartsWith("cannot tap", Run("tap Level3"));

        Go("Level2");
        Assert.Equal("scene stageSelectState", Screen()[0]);
        // currentLevelStage counts from zero: Level2 sets it to 1, and the level's first floor is
        // 101.
        Assert.Equal(1, Data.currentLevelStage);
        Assert.Equal("101", Text("Floor1"));
        // The back key goes up one screen, to the level list, and the Back button there goes up
        // again to the character screen.
        Run("key escape", "wait 0.2");
        Assert.Equal("scene stageSelectLevelState", Screen()[0]);
        Go("Back");
        Assert.Equal("scene characterState", Screen()[0]);
    }

    [Fact]
    public void StageSelectOpensNeighboursOfClearedFloors()
    {
        // Floor 1 cleared; the item of floor 5 collected.
        Boot(_s => { _s.GetStageList(1).Add(0); _s.getSpecialStageList.Add((SpecialStage)4); });
        Go("Start", "Play", "Level1");

        // Floor 5's item has been got, so its number shows, although the button is off.
        Assert.True(Shown("button Stage5 (off) [item_got]"));
        Assert.Equal("5", Text("Floor5"));
        // Floor 15's item is not yet got, so its number is hidden.
        Assert.True(Shown("button Stage15 (off) [item_locked]"));
        Assert.Equal("", Text("Floor15"));
        Assert.True(Shown("button Stage10 (off) [boss_locked]"));
        // Floor 3 stays shut because it is not next to cleared floor 1.
        Assert.StartsWith("cannot tap", Run("tap Stage3"));

        Run("key escape", "wait 0.2");
        Assert.Equal("scene stageSelectLevelState", Screen()[0]);
        // Floor 6 opens for play next to floor 5, whose item is held, even though only floor 1 is
        // cleared.
        Go("Level1", "Stage6");
        Assert.Equal("6F", Text("Floor"));
    }

    [Fact]
    public void PlayFloorSpawnsItsTableFromBothSides()
    {
        // Seed 3 brings monsters from both sides.
        Boot(null, 3);
        ToFloor(1);
        Assert.Equal("1F", Text("Floor"));
        Assert.Equal("201/201", Text("Hp"));
        Assert.Single(Named("Map1"));
        Assert.Empty(Named("Map2"));
        // Floors play at a time scale of 1.381; FloorResultPaysAndMovesOn checks that the scale
        // comes back to this after a pause.
        Assert.Equal(1.381f, Time.timeScale);
        Assert.Single(Play.bgm, _b => _b.GetComponent<AudioSource>().isPlaying);
        Assert.True(Shown("button Skill1 (off)"));

        // Floor 1: two Minion1 and two Minion2.
        HashSet<Monster> _seen = new HashSet<Monster>();
        // Dead monsters leave the spawn lists during the fight, so they are gathered into a set
        // each frame instead of being counted at the end.
        Fight(() => { _seen.UnionWith(Monsters()); return ResultShown(); });
        Assert.Equal(new[] { "Minion1(Clone)", "Minion1(Clone)", "Minion2(Clone)", "Minion2(Clone)" }, _seen.Select(_m => _m.name).OrderBy(_n => _n));
        Assert.Contains(_seen, _m => _m.spawnDir == SpawnDir.Left);
        Assert.Contains(_seen, _m => _m.spawnDir == SpawnDir.Right);
        Assert.Equal("0", Text("Remaining"));
        // The hero survives the floor but takes at least one hit, so HP ends between 1 and 200 of
        // 201.
        Assert.InRange(Hero.currentHp, 1, 200);
        Assert.Equal(Hero.currentHp + "/201", Text("Hp"));
        // The fill is HP over 201 to two places; for example, 150 HP gives 0.746, printed as 0.75.
        Assert.True(Shown("image HpGauge fill " + (Hero.currentHp / 201f).ToString("0.00")));
        // The clear stops the music and plays its sound.
        Assert.DoesNotContain(Play.bgm, _b => _b.GetComponent<AudioSource>().isPlaying);
        Assert.True(Play.StageClear.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void StrikesHitTheirSideAndBothDefend()
    {
        Boot();
        ToFloor(1);
        // This waits until some monster is within 1.5 of the hero, close enough for a strike to
        // land.
        Wait(() => Monsters().Any(_m => Math.Abs(X(_m)) < 1.5f));
        Monster _target = Monsters().First(_m => Math.Abs(X(_m)) < 1.5f);
        string _side = _target.spawnDir == SpawnDir.Left ? "Left" : "Right";

        Run("tap " + _side);
        // A strike switches its button off for a moment, and 0.4 s later the button is back.
        Assert.True(Shown("button " + _side + " (off)"));
        Run("wait 0.4");
        Assert.True(Shown("button " + _side));
        // The hit shows as the monster's HP bar dropping below full.
        Assert.True(_target.GetComponentInChildren<HpBar>().hpImage.fillAmount < 1f);

        // Tapping both sides in one frame defends instead of striking: both buttons stay on, and
        // the guard is over within 0.75 s.
        Run("tap Left", "tap Right");
        Assert.True(Hero.IsDeffend());
        Assert.True(Shown("button Left") && Shown("button Right"));
        Run("wait 0.75");
        Assert.False(Hero.IsDeffend());
    }

    [Fact]
    public void SkillsUnlockedByLevel()
    {
        // Level 3 opens stone skin alone; level 35 opens all five.
        Boot(_s => _s.level = 3);
        ToFloor(1);
        Assert.True(Shown("button Skill1"));
        Assert.True(Shown("button Skill2 (off)"));

        // A Boot given a save deletes the file first, so this second boot starts over on a fresh
        // save at level 35.
        Boot(_s => _s.level = 35);
        ToFloor(1);
        string[] _effects = { "StoneSkin", "BrokenAttack", "CopyLeft", "Cloud", "SwingAttack" };
        for (int i = 1; i <= 5; i++)
        {
            Assert.True(Shown("button Skill" + i));
            Run("tap Skill" + i, "wait 0.3");
            // Each skill shows its effect object: the cloud, i = 4, must show exactly three, and
            // the others one to three.
            Assert.InRange(Named(_effects[i - 1] + "(Clone)").Length, i == 4 ? 3 : 1, 3);
            Assert.True(Shown("button Skill" + i + " (off)"));
            // Three seconds let each effect end before the next skill is tapped.
            Run("wait 3");
        }
        // Skill 5 cools down for 25 s after its 3 s.
        Assert.Matches("^[0-9]+$", Text("CoolTimeText5"));
        // About 0.3 s into the 25 s cooldown, the fill still reads 0.9-something, for example 24.7
        // / 25 = 0.988.
        Assert.Contains(Screen(), _l => _l.StartsWith("image CoolTime5 fill 0.9"));
    }

    [Fact]
    public void MonstersWalkInAttackAndDieForScore()
    {
        Boot();
        ToFloor(1);
        // The first drop in the hero's HP shows a monster has reached it, and a brawler must then
        // stand within 1 of the hero.
        Wait(() => Hero.currentHp < 201);
        // A brawler hits up close, a thrower from the middle range.
        Assert.Contains(Monsters(), _m => _m.name == "Minion1(Clone)" && Math.Abs(X(_m)) < 1f);
        // A thrower's MagicBall is on the floor while the thrower stands between 1.5 and 2 away.
        Wait(() => Named("MagicBall(Clone)").Length > 0);
        Assert.Contains(Monsters(), _m => _m.name == "Minion2(Clone)" && Math.Abs(X(_m)) is > 1.5f and < 2f);
        int _hp = Hero.currentHp;
        // By the time no ball is left, HP must have fallen below where it stood while the ball was
        // flying.
        Wait(() => Named("MagicBall(Clone)").Length == 0);
        Assert.True(Hero.currentHp < _hp);
    }

    [Fact]
    public void BossLaysItsZoneRetreatsAndReturns()
    {
        // Floor 8 cleared opens floor 9; Next leads to boss floor 10, where a strong hero fells the
        // boss before the last minion comes.
        Boot(_s => { _s.GetStageList(1).Add(7); _s.level = 3; });
        // Floor 9 opens as the neighbour of cleared floor 8, and Strengthen is called again after
        // each load because it changes that floor's hero.
        ToFloor(9);
        Strengthen();
        Fight();
        Go("Next");
        Assert.Equal("10F", Text("Floor"));
        Baron _boss = Boss();
        Assert.True(_boss);
        Strengthen();
        HashSet<Monster> _seen = new HashSet<Monster>();
        // See gathers the monsters present each frame and passes the stop test through unchanged.
        bool See(bool _done)
        {
            _seen.UnionWith(Monsters());
            return _done;
        }
        // The boss falls first, and the floor is not yet over because a minion is still to come.
        Fight(() => See(_boss.IsDead()));
        Assert.False(ResultShown());

        // The floor ends once the four minions and the boss are dead, and pays their exp once.
        Fight(() => See(ResultShown()));
        Assert.True(Data.bossDead);
        Assert.All(Monsters(), _m => Assert.True(_m.IsDead()));
        Monster[] _minions = _seen.Where(_m => !(_m is Baron)).ToArray();
        Assert.Equal(4, _minions.Length);
        string _score = Convert.ToString(_minions.Sum(_m => _m.data.exp) + _boss.data.exp);
        Assert.Equal(_score, Text("Score"));
        // Three seconds later the score has not changed, so no death was paid twice.
        Run("wait 3");
        Assert.Equal(_score, Text("Score"));
        // Floor 10 is an item floor: one item is added, and its special stage is recorded as index
        // 9.
        Assert.True(Shown("image GetItem"));
        Assert.Single(Saved.itemList);
        Assert.Equal(new[] { (SpecialStage)9 }, Saved.getSpecialStageList);

        // Replayed at level 3 with stone skin, the boss lays its zone, retreats and returns with
        // its HP kept.
        Go("Replay");
        _boss = Boss();
        // bossHP is the boss's HP as kept in Data; here it is read at full, before the replay's
        // fight.
        int _full = Data.bossHP;
        Fight(() => Named("BaronSkill(Clone)").Length > 0, "tap Skill1");
        Fight(() => Named("BaronSkill(Clone)").Length == 0, "tap Skill1");
        // The boss has taken hits but lives, so the kept HP lies strictly between 0 and full.
        Assert.InRange(Data.bossHP, 1, _full - 1);
        // !_boss turns true once the retreating boss object is destroyed, through the engine's
        // object-to-bool test.
        Wait(() => !_boss);
        Baron _back = Boss();
        // The returning boss's bar starts at the kept HP over its full HP, for example 600 of
        // 1,000 gives 0.6, not 1.
        Assert.Equal((float)Data.bossHP / _back.data.hp, _back.GetComponentInChildren<HpBar>().hpImage.fillAmount);
    }

    [Fact]
    public void FullFeverGaugeSpinsTheRoulette()
    {
        // A full gauge kept from an earlier floor: the next strike starts the fever.
        Boot(_s => _s.feverGuage = 1f);
        ToFloor(1);
        Assert.True(Shown("image FeverGauge"));
        // The roulette image is enabled as the fever starts.
        Fight(() => Data.feverManager.selectFeverImg.enabled);

        // After 3.7 s the fever is over: the gauge is empty, the fever icons are gone and the
        // saved gauge is 0.
        Run("wait 3.7");
        Assert.True(Shown("image FeverGauge fill 0.00"));
        Assert.DoesNotContain(Screen(), _l => _l.StartsWith("image FeverIcon"));
        Assert.Equal(0f, Saved.feverGuage);
    }

    [Fact]
    public void FloorResultPaysAndMovesOn()
    {
        Boot();
        ToFloor(1);
        // The back key during play pauses the floor: Resume shows and the time scale drops to 0.
        Run("key escape", "wait 0.1");
        Assert.True(Shown("button Resume"));
        Assert.Equal(0f, Time.timeScale);
        Go("Resume");
        Assert.Equal(1.381f, Time.timeScale);

        Fight();
        Assert.True(Shown("image Success"));
        // Exp 10, 10, 14 and 14.
        Assert.Equal(new[] { "48", "90", "6" }, Rewards());
        Assert.True(new[] { "button Ads", "button Next", "button Replay", "button Back" }.All(Shown));
        // playCount counts floors since the last interstitial; DataManagerCalls shows it going
        // back to 0 on every fourth.
        Assert.Equal(1, Data.playCount);
        // Once the result shows, the back key no longer pauses.
        Run("key escape", "wait 0.1");
        Assert.False(Shown("button Resume"));

        Go("Next");
        Assert.Equal("2F", Text("Floor"));
        // Next has saved the rewards: 90 coins, 6 level points and 48 as the high score, with
        // floor 1 stored as 0 in level 1's list.
        Assert.Equal((90, 6, 48), (Saved.coin, Saved.levelPoint, Saved.highScore));
        Assert.Equal(new[] { 0 }, Saved.GetStageList(1));
        // Menu and then Back leave the floor for the floor list.
        Go("Menu", "Back");
        Assert.Equal("scene stageSelectState", Screen()[0]);
    }

    [Fact]
    public void ProgressSurvivesARestart()
    {
        Boot(_s => { _s.coin = 5; _s.hpPoint = 2; _s.heal_ItemNum = 3; _s.itemList.Add(4); _s.getSpecialStageList.Add((SpecialStage)14); });
        ToFloor(1);
        Fight();
        Go("Back");
        // The save is serialised field by field so that the reloaded copy can be compared whole.
        string _before = JsonSerializer.Serialize(Saved, new JsonSerializerOptions { IncludeFields = true });

        // GameHost.Boot is called directly, so no new save is written and the file left by the
        // play is what gets loaded.
        GameHost.Boot();
        Run("wait 0.2");
        Assert.Equal(_before, JsonSerializer.Serialize(Saved, new JsonSerializerOptions { IncludeFields = true }));
        // The 95 coins are the 5 set up front plus the floor's 90, while the upgrade points and
        // heals stay as set.
        Assert.Equal((95, 2, 3, 48), (Saved.coin, Saved.hpPoint, Saved.heal_ItemNum, Saved.highScore));
        Assert.Equal(new[] { 0 }, Saved.GetStageList(1));
        // The fever gauge filled during the fight is kept as well.
        Assert.True(Saved.feverGuage > 0f);
    }

    [Fact]
    public void ScreenshotIsOfferedForSharing()
    {
        Boot();
        ToFloor(1);
        Go("Screenshot");
        // The screenshot is held as an object named __screenshot__, and the share waits until the
        // result opens it.
        Assert.Single(Named("__screenshot__"));
        Assert.True(Shown("share Waiting"));

        Fight();
        Assert.True(Shown("share Open"));
        // Leaving the floor removes both the share and the screenshot object.
        Go("Back");
        Assert.DoesNotContain(Screen(), _l => _l.StartsWith("share"));
        Assert.Empty(Named("__screenshot__"));
    }

    [Fact]
    public void ScenePiecesMoveRemoveAndShow()
    {
        Boot();
        ToFloor(1);
        Transform _bird = Named("Bird")[0].transform;
        Transform _cloud = Named("Cloud")[0].transform;
        (float x, float t) _start = (_cloud.position.x, Time.time);
        List<float> _heights = new List<float>();
        for (int i = 0; i < 40; i++)
        {
            Run("wait 0.05");
            _heights.Add(_bird.position.y);
        }
        // The bird bobs between about 3.0 and 3.22 over the 2 s of sampling.
        Assert.InRange(_heights.Min(), 2.99f, 3.01f);
        Assert.InRange(_heights.Max(), 3.2f, 3.23f);
        // The cloud drifts left at 0.2 a second, so after 2 s it stands 0.4 left of its start,
        // compared to two places.
        Assert.Equal(_start.x - 0.2f * (Time.time - _start.t), _cloud.position.x, 2);

        // A hit shows its damage, which rises and goes; the cloud goes after a minute; a
        // monster in a wall is removed.
        Wait(() => Monsters().Any(_m => Math.Abs(X(_m)) < 1.5f));
        Monster _target = Monsters().First(_m => Math.Abs(X(_m)) < 1.5f);
        Run("tap " + (_target.spawnDir == SpawnDir.Left ? "Left" : "Right"));
        Wait(() => Named("DamageBillBoard(Clone)").Length > 0);
        // The damage is not one fixed number, so the test accepts any of three values.
        Assert.Contains(Text("Damage"), new[] { "21", "26", "41" });
        Assert.True(Play.dmamageSound.GetComponent<AudioSource>().isPlaying);
        Transform _board = Named("DamageBillBoard(Clone)")[0].transform;
        float _y = _board.position.y;
        Run("wait 0.1");
        // The board rises within 0.1 s and is gone 0.5 s after that.
        Assert.True(_board.position.y > _y);
        Run("wait 0.5");
        Assert.Empty(Named("DamageBillBoard(Clone)"));

        Run("wait 44");
        Assert.Empty(Named("Cloud"));
        Assert.Single(Named("WallLeft"));
        Monster _walker = Monsters().First(_m => !_m.IsDead());
        // Moving a live monster to x = -30 puts it inside the left wall, and one frame later it is
        // destroyed, so the object test gives false.
        _walker.transform.position = new Vector3(-30f, 0f, 0f);
        Run("wait 0.02");
        Assert.False(_walker);
    }

    [Fact]
    public void DataManagerCalls()
    {
        Boot();
        // GetItemToNum(3) gives items 0 to 2 and stores 3 as the number of kinds held.
        Data.GetItemToNum(3);
        Assert.Equal(new[] { 0, 1, 2 }, Saved.itemList);
        Assert.Equal(3, PlayerPrefs.GetInt("itemKindsNum"));

        // ClearStageToNum(250) marks floors 0 to 249 across the levels, which fills them as 100,
        // 100, 50 and then 0.
        Data.ClearStageToNum(250);
        Assert.Equal(new[] { 100, 100, 50, 0 }, Enumerable.Range(1, 4).Select(Saved.GetStageNum));
        // A clear keeps the floor's number over all levels: level 3 holds 200 to 249.
        Assert.Equal(Enumerable.Range(200, 50), Saved.GetStageList(3));

        Data.SetGameSpeed(2f);
        Assert.Equal(2f, Time.timeScale);

        // The interstitial comes on every fourth call.
        List<int> _counts = new List<int>();
        // playCount goes 1, 2, 3, falls to 0 on the fourth call, and the fifth call starts it
        // again at 1.
        for (int i = 0; i < 5; i++)
        {
            Data.ShowPlayAds();
            _counts.Add(Data.playCount);
        }
        Assert.Equal(new[] { 1, 2, 3, 0, 1 }, _counts);

        // With 50 floors of level 3 cleared, level 3 is open, but level 4 stays locked because
        // level 3 has fewer than 100 clears.
        Go("Start", "Play");
        Assert.Equal("50/100", Text("Cleared3"));
        Assert.True(Shown("button Level3 [active]"));
        Assert.True(Shown("button Level4 (off) [locked]"));
    }
}
