using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, with expected values worked out from the scripts' formulas.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void LevelUpCarriesPointsOverAndStopsAtHundred()
    {
        // Levels 98 and 99 take 980 and 990: of 2000 points the last 30 are dropped at the top.
        Boot(_s => { _s.level = 98; _s.levelPoint = 2000; });
        Go("Start");
        Assert.Equal("Max", Text("Level"));
        Assert.True(Shown("image LevelGauge fill 0.00"));
        Assert.Equal((100, 0), (Saved.level, Saved.levelPoint));
        Assert.True(Shown("image SkillIcon5"));

        // On a floor too: 5 points and a first clear's 6 make level 2 (10) with 1 over.
        Boot(_s => _s.levelPoint = 5);
        ToFloor(1);
        Fight();
        Go("Replay");
        Assert.Equal((2, 1), (Saved.level, Saved.levelPoint));
    }

    [Fact]
    public void PricesFollowTheTableAndCoinsGetCommas()
    {
        // The ten upgrades cost 1,149,150 in all.
        int[] _prices = { 1500, 3750, 7500, 15000, 30000, 60000, 108000, 194400, 291600, 437400 };
        int _coin = 1150150;
        Boot(_s => _s.coin = _coin);
        Go("Start");
        foreach (int _price in _prices)
        {
            Assert.Equal(_coin.ToString("#,0", CultureInfo.InvariantCulture), Text("Coin"));
            Assert.Equal(_price.ToString("#,0", CultureInfo.InvariantCulture), Text("ArmorPrice"));
            Go("Upgrade_Armor");
            _coin -= _price;
        }
        Assert.Equal("1,000", Text("Coin"));
        Assert.Equal("99,999,999", Text("ArmorPrice"));
        Assert.False(Shown("button Upgrade_Armor"));
        Assert.Equal(10, Enumerable.Range(1, 10).Count(i => Shown("image ArmorPip" + i)));
        Assert.Equal((10, 1000), (Saved.armorPoint, Saved.coin));

        Go("Items", "Buy_Heal");
        Assert.Equal("700", Text("Coin"));
    }

    [Fact]
    public void ItemsStopAtNinetyNineWithTheCaution()
    {
        Boot(_s => { _s.coin = 10000; _s.heal_ItemNum = 98; _s.shield_ItemNum = 97; });
        Go("Start", "Items", "Buy_Heal");
        Assert.Equal("99", Text("HealNum"));
        Go("Buy_Heal");
        Assert.Equal("Not enough money.", Text("CautionText"));
        Assert.Equal((99, 9700), (Saved.heal_ItemNum, Saved.coin));

        // An ad's five stop at 99 too.
        Go("CautionOK", "Ads_Shield");
        Assert.Equal("99", Text("ShieldNum"));
        Run("wait 1.5");
        Go("Ads_Heal");
        Assert.Equal((99, 99), (Saved.heal_ItemNum, Saved.shield_ItemNum));
    }

    [Fact]
    public void KoreanMachineGetsKoreanTexts()
    {
        Environment.SetEnvironmentVariable("LANG", "ko_KR.UTF-8");
        Boot(_s => _s.coin = 100);
        Go("Start", "Upgrade_Time");
        Assert.Equal("돈이 부족합니다.", Text("CautionText"));

        // (100 + 1500) * 0.65
        Go("CautionOK", "Ads_Time");
        Assert.Equal("1,040 코인을 받으시겠습니까?", Text("AdsCoinText"));
        Assert.Equal("광고 보기", Text("WatchText"));
        Go("Cancel", "Items", "Item1");
        Assert.Equal("낡은 검", Text("ItemName"));
    }

    [Fact]
    public void ClearRewardsDoubleAfterAnAdAndShrinkOnRepeats()
    {
        // Floor 1 gains score 48, coin 90 and level points 2 * (30 + 39) * 0.05 = 6.9.
        Boot();
        ToFloor(1);
        Fight();
        Go("Ads");
        Assert.True(new[] { "image DoubleScore", "image DoubleCoin", "image DoubleLvPoint", "button Ads (off)" }.All(Shown));
        Assert.Equal(new[] { "96", "180", "13" }, Rewards());
        Go("Back");
        Assert.Equal((180, 13, 96), (Saved.coin, Saved.levelPoint, Saved.highScore));

        // A repeat pays 30 % of the coins and 10 % of the points; the 13 points made level 2.
        Go("Stage1");
        Fight();
        Assert.Equal(new[] { "27", "0" }, Rewards().Skip(1));
        Go("Back");
        Assert.Equal((207, 2, 3, 96), (Saved.coin, Saved.level, Saved.levelPoint, Saved.highScore));
        Assert.Equal(new[] { 0 }, Saved.GetStageList(1));
    }

    [Fact]
    public void FailRewardsAreSmallerStill()
    {
        // Seed 1: a Minion1 and a Minion2 fall (score 24, coin 45, points 3.45), then the hero.
        Boot();
        ToFloor(1);
        float _t = Time.time;
        Fight(() => Time.time > _t + 10f);
        Wait(ResultShown);
        Assert.True(Shown("image Fail"));
        Assert.False(Shown("button Next"));
        // 60 % of the coins, 30 % of the points.
        Assert.Equal(new[] { "24", "27", "1" }, Rewards());
        Go("Ads");
        Assert.True(Shown("image DoubleCoin"));
        Assert.False(Shown("image DoubleLvPoint"));
        Go("Replay");
        Assert.Equal((54, 2, 48), (Saved.coin, Saved.levelPoint, Saved.highScore));
        Assert.Empty(Saved.GetStageList(1));

        // Cleared before, a failed repeat pays 30 % of 60 % and 10 % of 30 %.
        Boot(_s => _s.GetStageList(1).Add(0));
        ToFloor(1);
        _t = Time.time;
        Fight(() => Time.time > _t + 8f);
        Wait(ResultShown);
        Assert.Equal(new[] { "24", "8", "0" }, Rewards());
        Go("Back");
        Assert.Equal(8, Saved.coin);
    }

    [Fact]
    public void StageGridOpensTheFloorsBesideClearedOnes()
    {
        // Corners, edges, the middle, and two cleared side by side.
        int[] _cleared = { 0, 2, 4, 10, 14, 57, 58, 95, 97, 99 };
        Boot(_s => _s.GetStageList(1).AddRange(_cleared));
        Go("Start", "Play", "Level1");
        string[] _screen = Screen();
        for (int p = 0; p < 100; p++)
        {
            // The arrow each cleared neighbour puts on floor p.
            List<string> _arrows = new List<string>();
            foreach (int c in _cleared.Contains(p) ? new int[0] : _cleared)
            {
                if (p == c - 1 && c % 5 != 0) _arrows.Add("Right");
                if (p == c + 1 && c % 5 != 4) _arrows.Add("Left");
                if (p == c + 5) _arrows.Add("Top");
                if (p == c - 5) _arrows.Add("Bottom");
            }
            string _button = "button Stage" + (p + 1) + " ";
            Assert.Equal(_cleared.Contains(p) || _arrows.Any(), _screen.Any(_l => _l.StartsWith(_button) && !_l.Contains("(off)")));
            foreach (string _dir in new[] { "Left", "Right", "Top", "Bottom" })
            {
                Assert.Equal(_arrows.Contains(_dir), _screen.Contains("image Arrow" + _dir + (p + 1)));
            }
        }

        // Level 10 has 99 floors.
        Boot(_s => { for (int k = 1; k <= 9; k++) _s.GetStageList(k).AddRange(Enumerable.Range(k * 100 - 100, 100)); });
        Go("Start", "Play", "Level10");
        Assert.Equal("999", Text("Floor99"));
        Assert.DoesNotContain(Screen(), _l => _l.StartsWith("button Stage100"));
    }

    [Fact]
    public void ItemFloorKeepsTheNextItemNotHeld()
    {
        // Items 0 and 2 held; floor 4 cleared opens item floor 5, which gives an item half the time.
        Boot(_s => { _s.itemList.AddRange(new[] { 0, 2 }); _s.GetStageList(1).Add(3); });
        Go("Start", "Play", "Level1");
        Assert.True(Shown("button Stage5 [item]"));
        Go("Stage5");
        for (Fight(); !Shown("image GetItem"); Fight())
        {
            Go("Replay");
        }
        // Once collected, a replay gives nothing more, though the fifth wins the half chance.
        for (int i = 0; i < 5; i++)
        {
            Go("Replay");
            Fight();
            Assert.False(Shown("image GetItem"));
        }
        Assert.Equal(new[] { 0, 2, 1 }, Saved.itemList);
        Assert.Equal(new[] { (SpecialStage)4 }, Saved.getSpecialStageList);
        Go("Back");
        Assert.True(Shown("button Stage5 [item_got]"));
        Assert.Equal("5", Text("Floor5"));

        // With every item held the floor is still marked, and no item is added.
        Boot(_s => { _s.itemList.AddRange(Enumerable.Range(0, 10)); _s.GetStageList(1).Add(3); });
        ToFloor(5);
        for (Fight(); !Shown("image GetItem"); Fight())
        {
            Go("Replay");
        }
        Assert.Equal(Enumerable.Range(0, 10), Saved.itemList);
        Assert.Equal(new[] { (SpecialStage)4 }, Saved.getSpecialStageList);
    }

    [Fact]
    public void BossFelledOnItsWayStillEndsTheFloor()
    {
        // Seed 37: the last strike fells the boss as it walks, not while it casts.
        Boot(_s => { _s.GetStageList(1).Add(8); _s.level = 3; }, 37);
        ToFloor(10);
        CharacterState _last = CharacterState.Idle;
        Fight(() =>
        {
            Baron _boss = Boss();
            _last = _boss && !_boss.IsDead() ? _boss.GetSelectAttack() : _last;
            return !_boss || _boss.IsDead() || ResultShown();
        }, "tap Skill1");
        Assert.Equal(CharacterState.Move, _last);
        Fight(null, "tap Skill1");
    }

    [Fact]
    public void NextOnTheLastFloorStaysThere()
    {
        // Levels 1 to 9 and floor 998 cleared, and a hero strong enough for floor 999.
        Boot(_s => { for (int k = 1; k <= 9; k++) _s.GetStageList(k).AddRange(Enumerable.Range(k * 100 - 100, 100)); _s.GetStageList(10).Add(997); });
        ToFloor(999);
        Strengthen();
        Fight();
        Go("Next");
        Assert.Equal("999F", Text("Floor"));
    }

    [Fact]
    public void HeroTakesHitsThroughArmourAndStoneSkin()
    {
        // Level 3: armour 10, monster bonus 4. Minion1 strikes 5 + 4 or 8 + 4, Minion2 throws 6 or 9.
        int[] _hits = { 9, 12, 6, 9 };
        Boot(_s => _s.level = 3);
        ToFloor(1);
        Assert.Subset(_hits.Select(_h => (int)(_h / (10 * 0.15f))).ToHashSet(), Drops(3, false));

        // Stone skin divides by armour * 0.5 and adds 50 to the hero's strikes (24, 29 or 44).
        Wait(() => Monsters().Any(_m => Math.Abs(X(_m)) < 1.5f));
        Monster _target = Monsters().First(_m => Math.Abs(X(_m)) < 1.5f);
        Run("tap Skill1", "tap " + (_target.spawnDir == SpawnDir.Left ? "Left" : "Right"));
        Wait(() => Named("DamageBillBoard(Clone)").Length > 0);
        Assert.Contains(Text("Damage"), new[] { "74", "79", "94" });
        Assert.Subset(_hits.Select(_h => (int)(_h / (10 * 0.5f))).ToHashSet(), Drops(2, true));
    }

    [Fact]
    public void ThrowersStrikeUpCloseWithTheirSecondAttack()
    {
        // Level 3: armour 10, bonus 4. Mundo, Akalli and Panteon throw, then strike with attack 2:
        // (23 + 4), (30 + 4) and (40 + 4) over 1.5.
        foreach ((int _kind, int _hit) in new[] { (13, 18), (19, 22), (27, 29) })
        {
            Boot(_s => _s.level = 3);
            ToFloor(1);
            // Alone on the floor, so each loss of health is its own.
            Play.StopCoroutine("SpawnMonster");
            GameObject _monster = UnityEngine.Object.Instantiate(Data.monsterManager.list[_kind]);
            _monster.transform.position = Play.leftSpawnPoint.position;
            _monster.transform.SetParent(Play.lSpawnList.transform);
            int _hp = Hero.currentHp;
            Wait(() =>
            {
                bool _struck = _hp - Hero.currentHp == _hit;
                _hp = Hero.currentHp;
                return _struck;
            });
        }
    }

    [Fact]
    public void SwingArrowsFlyAtOneSpeedAndStartAgainFromTheHero()
    {
        // Twelve shots of six arrows a side: the second pass sends each arrow back to the hero.
        Boot(_s => _s.level = 35);
        ToFloor(1);
        Run("tap Skill5");
        Dictionary<GameObject, float> _last = new Dictionary<GameObject, float>();
        int _restarts = 0;
        for (float _end = Time.time + 2.9f; Time.time < _end;)
        {
            Run("wait 0.02");
            foreach (GameObject _arrow in Named("SwingArrow(Clone)"))
            {
                float _x = X(_arrow.transform);
                if (_last.TryGetValue(_arrow, out float _x0))
                {
                    if (Math.Abs(_x) < Math.Abs(_x0))
                    {
                        _restarts++;
                    }
                    else
                    {
                        Assert.Equal(4f * Time.deltaTime, Math.Abs(_x - _x0), 3);
                    }
                }
                _last[_arrow] = _x;
            }
        }
        Assert.Equal(12, _restarts);
    }

    [Fact]
    public void KnockedBackMonstersWalkBackBeforeAttacking()
    {
        // Strikes too weak to kill: criticals knock monsters beyond every reach (2) while their
        // next attack waits.
        Boot();
        ToFloor(1);
        Hero.data.atk1_power = Hero.data.atk2_power = Hero.data.atk3_power = 1;
        Dictionary<Monster, CharacterState> _states = new Dictionary<Monster, CharacterState>();
        Fight(() =>
        {
            foreach (Monster _m in Monsters().Where(_m => !_m.IsDead()))
            {
                CharacterState _state = _m.GetSelectAttack();
                if (_states.TryGetValue(_m, out CharacterState _was) && _was != _state && _state != CharacterState.Move)
                {
                    Assert.InRange(Math.Abs(X(_m)), 0f, 2f);
                }
                _states[_m] = _state;
            }
            return ResultShown();
        });
    }

    /// <summary>
    /// The hero's next _count losses of health, each while stone skin is as _stone.
    /// </summary>
    static HashSet<int> Drops(int _count, bool _stone)
    {
        HashSet<int> _drops = new HashSet<int>();
        int _hp = Hero.currentHp;
        for (int n = 0; n < _count;)
        {
            Run("wait 0.02");
            if (Hero.currentHp < _hp)
            {
                Assert.Equal(_stone, Hero.GetStoneSkin());
                _drops.Add(_hp - Hero.currentHp);
                n++;
            }
            _hp = Hero.currentHp;
        }
        return _drops;
    }

    [Fact]
    public void DefenceBlocksEveryHitForASecond()
    {
        Boot();
        ToFloor(1);
        Wait(() => Hero.currentHp < 201);
        HashSet<GameObject> _blocked = new HashSet<GameObject>();
        for (int i = 0; i < 8; i++)
        {
            Run("tap Left", "tap Right");
            int _hp = Hero.currentHp;
            Wait(() =>
            {
                if (Hero.IsDeffend())
                {
                    Assert.Equal(_hp, Hero.currentHp);
                    _blocked.UnionWith(Named("Damage(Clone)").Where(_e => Math.Abs(X(_e.transform)) < 0.3f));
                }
                return !Hero.IsDeffend();
            });
        }
        Assert.NotEmpty(_blocked);
    }

    [Fact]
    public void FeverGaugeFillsOnStrikesOnlyAndCarriesOver()
    {
        Boot(_s => { _s.level = 23; _s.feverGuage = 0.5f; });
        ToFloor(1);
        Assert.True(Shown("image FeverGauge fill 0.50"));
        Wait(() => Monsters().Any(_m => Math.Abs(X(_m)) < 1.5f));
        Monster _target = Monsters().First(_m => Math.Abs(X(_m)) < 1.5f);
        Run("tap " + (_target.spawnDir == SpawnDir.Left ? "Left" : "Right"), "wait 0.4");
        Assert.Equal(0.5f + 0.005f, Saved.feverGuage);

        // The cloud's hits add nothing.
        Run("wait 0.5", "tap Skill4");
        Wait(() => Named("DamageBillBoard(Clone)").Length > 0);
        Run("wait 2");
        Assert.Equal(0.5f + 0.005f, Saved.feverGuage);

        Fight();
        Go("Next");
        Assert.True(Shown("image FeverGauge fill " + Saved.feverGuage.ToString("0.00", CultureInfo.InvariantCulture)));
        Assert.True(Saved.feverGuage > 0.505f);
    }

    [Fact]
    public void FeverHealsShieldsBurnsOrResetsCoolDowns()
    {
        // Seeds whose roulette stops on each of these.
        foreach ((int _seed, string _fever) in new[] { (7, "Heal"), (25, "Shield"), (3, "Fire"), (1, "Bright") })
        {
            Boot(_s => { _s.feverGuage = 1f; _s.level = 3; }, _seed);
            ToFloor(1);
            Go("Skill1");
            Fight(() => Data.feverManager.selectFeverImg.enabled);
            string _last = null;
            // Strikes go on while the roulette spins until it stops; they add nothing.
            Fight(() => { string _now = Data.feverManager.selectFeverImg.sprite?.name; bool _same = _now != null && _now == _last; _last = _now; return _same; });
            Assert.Equal(_fever, _last);
            Assert.Equal(1f, Saved.feverGuage);

            switch (_fever)
            {
                case "Heal":
                    Wait(() => Named("Heal(Clone)").Length > 0);
                    Assert.Equal(Hero.data.hp, Hero.currentHp);
                    break;
                case "Shield":
                    Wait(() => Named("Shield(Clone)").Length > 0);
                    int _hp = Hero.currentHp;
                    Run("wait 7");
                    Assert.Equal(_hp, Hero.currentHp);
                    break;
                case "Fire":
                    Wait(() => Named("FeverFire(Clone)").Length > 0);
                    Run("wait 0.1");
                    Assert.All(Monsters(), _m => Assert.True(_m.IsDead()));
                    break;
                case "Bright":
                    Wait(() => Shown("button Skill1"));
                    Assert.True(Time.time < 15f);
                    break;
            }
        }
    }

    [Fact]
    public void LoadMovesTheOldSaveIntoTheTenLists()
    {
        // One list of chapterIndex * 100 + stage; 1000 has no chapter and is dropped.
        int[] _old = { 5, 305, 399, 1000 };
        PlayerPrefs.SetInt("clearStageKindsNum", _old.Length);
        for (int i = 0; i < _old.Length; i++)
        {
            PlayerPrefs.SetInt("ClearStage" + i, _old[i]);
        }
        PlayerPrefs.Save();

        Boot();
        Assert.Equal(new[] { 5 }, Saved.GetStageList(1));
        Assert.Equal(new[] { 305, 399 }, Saved.GetStageList(4));
        Assert.Equal(2, Saved.GetStageNum(4));
        Assert.Equal(3, Enumerable.Range(1, 10).Sum(i => Saved.GetStageList(i).Count));
        Assert.DoesNotContain(new[] { "clearStageKindsNum", "ClearStage0", "ClearStage3" }, PlayerPrefs.HasKey);

        // Kept in the ten lists' keys through a quit straight away.
        Run("key escape");
        GameHost.Boot();
        Run("wait 0.2");
        Assert.Equal(new[] { 305, 399 }, Saved.GetStageList(4));
        Go("Start", "Play");
        Assert.Equal("1/100", Text("Cleared1"));
    }

    [Fact]
    public void HeroAnimationEventsReachThePlayer()
    {
        Boot();
        ToFloor(1);
        Run("tap Right");
        Assert.Contains(true, new[] { Hero.attack1RAni, Hero.attack2RAni, Hero.attack3RAni }.Select(_a => _a.activeSelf));
        // The hit frame plays the strike's sound; the end goes back to idle.
        Run("wait 0.5");
        Assert.True(Hero.idleRAni.activeSelf);
        Assert.Contains(true, new[] { Hero.attack1Sound, Hero.attack2Sound, Hero.attack3Sound }.Select(_s => _s.GetComponent<AudioSource>().isPlaying));
    }

    [Fact]
    public void MonstersOnTheLeftThrowRightward()
    {
        // Seed 1 brings a thrower from each side.
        Boot();
        ToFloor(1);
        Dictionary<GameObject, float> _balls = new Dictionary<GameObject, float>();
        HashSet<SpawnDir> _sides = new HashSet<SpawnDir>();
        Wait(() =>
        {
            foreach (GameObject _ball in Named("MagicBall(Clone)"))
            {
                float _x = X(_ball.transform);
                if (_balls.TryGetValue(_ball, out float _x0))
                {
                    Assert.True(Math.Abs(_x) <= Math.Abs(_x0));
                    continue;
                }
                Monster _thrower = Monsters().OrderBy(_m => Math.Abs(X(_m) - _x)).First();
                Assert.Equal(_thrower.spawnDir == SpawnDir.Left, _x > X(_thrower));
                _sides.Add(_thrower.spawnDir);
                _balls[_ball] = _x;
            }
            return _sides.Count == 2;
        });
    }
}
