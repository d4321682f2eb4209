using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on its own save file, in English, with the log kept and no exception in it.
/// Boot seeds Random, so every run repeats.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string mPrefs = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N") + ".prefs.json");
    protected readonly StringBuilder mLog = new StringBuilder();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", mPrefs);
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Debug.logHandler = _line => mLog.AppendLine(_line);
        Engine.Reset();
    }

    public void Dispose()
    {
        File.Delete(mPrefs);
        Assert.DoesNotContain("Exception", mLog.ToString());
    }

    protected static DataManager Data { get { return SingletonBase<DataManager>.Instance; } }
    protected static SavePlayerData Saved { get { return Data.savePlayerData; } }
    protected static PlayStateManager Play { get { return Data.playStateManager; } }

    /// <summary>
    /// Starts the game and waits on the main screen; with _save, on a new save that holds the
    /// progress _save sets, as an earlier play would have left it.
    /// </summary>
    protected void Boot(Action<SavePlayerData> _save = null, int _seed = 1)
    {
        if (_save != null)
        {
            File.Delete(mPrefs);
        }
        GameHost.Boot();
        UnityEngine.Random.InitState(_seed);
        Run("wait 0.2");
        if (_save != null)
        {
            _save(Saved);
            Saved.Save();
        }
    }

    protected static string Run(params string[] _commands)
    {
        return string.Concat(_commands.Select(GameHost.Run));
    }

    /// <summary>
    /// Taps each button, letting a scene load after each.
    /// </summary>
    protected static void Go(params string[] _buttons)
    {
        foreach (string _button in _buttons)
        {
            Assert.Equal("", Run("tap " + _button, "wait 0.2"));
        }
    }

    /// <summary>
    /// From the main screen to a floor counted over all levels (1 to 999).
    /// </summary>
    protected static void ToFloor(int _floor)
    {
        Go("Start", "Play", "Level" + ((_floor - 1) / 100 + 1), "Stage" + ((_floor - 1) % 100 + 1));
    }

    protected static string[] Screen()
    {
        return GameHost.Run("screen").Split('\n');
    }

    protected static bool Shown(string _line)
    {
        return Screen().Contains(_line);
    }

    /// <summary>
    /// The shown text of that name, or null.
    /// </summary>
    protected static string Text(string _name)
    {
        string _line = Screen().FirstOrDefault(_l => _l.StartsWith("text " + _name + ": "));
        return _line?.Substring(_name.Length + 7);
    }

    /// <summary>
    /// The result's score, coin and level-point texts.
    /// </summary>
    protected static string[] Rewards()
    {
        return new[] { "Score", "RewardCoin", "RewardLvPoint" }.Select(Text).ToArray();
    }

    protected static GameObject[] Named(string _name)
    {
        return Engine.AllObjects.Where(_o => _o.name == _name && _o.activeInHierarchy).ToArray();
    }

    protected static Player Hero { get { return Play.player; } }

    /// <summary>
    /// The monsters on the floor, left and right.
    /// </summary>
    protected static Monster[] Monsters()
    {
        return Play.lSpawnList.GetComponentsInChildren<Monster>().Concat(Play.rSpawnList.GetComponentsInChildren<Monster>()).ToArray();
    }

    /// <summary>
    /// The boss on the floor: the newest one while a returning boss replaces the old.
    /// </summary>
    protected static Baron Boss()
    {
        return Engine.AllObjects.Select(_o => _o.GetComponent<Baron>()).LastOrDefault(_b => _b && _b.gameObject.activeInHierarchy);
    }

    /// <summary>
    /// Makes the hero on this floor strong enough to fell anything with a strike.
    /// </summary>
    protected static void Strengthen()
    {
        Hero.currentHp = 100000;
        Hero.data.atk1_power = Hero.data.atk2_power = Hero.data.atk3_power = 100000;
    }

    protected static float X(Component _c)
    {
        return _c.transform.position.x;
    }

    protected static bool ResultShown()
    {
        return Play.stageClearImg.activeSelf;
    }

    /// <summary>
    /// Strikes left, then right a quarter second later, each half second (after _also, e.g. a
    /// skill), until _done, checked each frame; by default until the floor's result shows.
    /// </summary>
    protected static void Fight(Func<bool> _done = null, string _also = "wait 0")
    {
        _done = _done ?? ResultShown;
        for (int i = 0; !_done(); i++)
        {
            Assert.True(i < 3000, "not done after 60 s");
            Run(i % 30 == 0 ? _also : "wait 0", i % 30 == 0 ? "tap Left" : i % 30 == 15 ? "tap Right" : "wait 0.02");
        }
    }

    /// <summary>
    /// Lets frames pass without a tap until _done.
    /// </summary>
    protected static void Wait(Func<bool> _done)
    {
        for (int i = 0; !_done(); i++)
        {
            Assert.True(i < 3000, "not done after 60 s");
            Run("wait 0.02");
        }
    }
}
