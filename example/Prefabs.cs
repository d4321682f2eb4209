/*
 * Builds, once at boot, the objects that the scenes later hand to their managers or copy: item
 * sprites, monster projectiles and effects, the hero's skill effects with their damage boxes, the
 * hero, thirty monsters, four bosses and the damage billboard. BuildPrefabs fills the static lists
 * in a fixed order, so the holder exists before anything is parented to it and mOhgong is full
 * before mFever picks entries out of it. World in the scene builders reads these lists, so
 * BuildPrefabs has to run before any scene loads, as Boot arranges. The tables at the top drive
 * the loops: which skills are projectiles, which effects end themselves and how far each damaging
 * effect reaches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The prefabs, made once under an inactive holder kept across scenes, so that they never wake.
/// </summary>
public static partial class GameHost
{
    const AttackType S = AttackType.Short;
    const AttackType M = AttackType.Middle;

    static Transform mHolder;
    static GameObject mHero;
    static GameObject mBillBoard;
    /// <summary>
    /// One prefab per row of mMonsterKinds, in the same order, so an index into this list matches
    /// the row's position in the table.
    /// </summary>
    static List<GameObject> mMonsters;
    static List<GameObject> mBosses;
    static List<GameObject> mCommon;
    /// <summary>
    /// One effect per OhGongSKill value, in the order Enum.GetValues gives; mFever reads it by the
    /// enum's integer value, which finds the right entry only while the values run 0, 1, 2 and so
    /// on without gaps.
    /// </summary>
    static List<GameObject> mOhgong;
    static List<GameObject> mFever;
    static List<Sprite> mItems;

    // MonsterManager.list in the order the stage tables count them; the throwers attack from the
    // middle range, still within the hero's reach, the brawlers up close.
    static readonly (Func<GameObject, Monster> add, string name, AttackType atk1, AttackType atk2)[] mMonsterKinds =
    {
        Kind<Minion1>(S, S), Kind<Minion2>(M, M), Kind<Minion3>(S, S), Kind<Wolf>(S, S), Kind<BoliBear>(S, S),
        Kind<Amumu>(S, S), Kind<Olaff>(S, S), Kind<Leona>(S, S), Kind<Risin>(S, S), Kind<Trundle>(S, S),
        Kind<ModeKizer>(S, S), Kind<Garen>(S, S), Kind<Nasus>(S, S), Kind<Mundo>(M, S), Kind<Ashe>(M, M),
        Kind<Canen>(M, M), Kind<Dragon>(M, M), Kind<Gallio>(S, S), Kind<AniBia>(S, M), Kind<Akalli>(M, S),
        Kind<AlliStar>(S, S), Kind<Jinix>(M, M), Kind<Kaill>(S, S), Kind<Katarina>(S, S), Kind<KorKi>(M, M),
        Kind<Lullu>(M, M), Kind<NaMi>(S, M), Kind<Panteon>(M, S), Kind<Piora>(S, S), Kind<Trindamia>(S, S),
    };

    // The hero's animations: field name, clip length, looping, time of the hit (0: none).
    static readonly (string name, float length, bool loop, float hit)[] mHeroClips =
    {
        ("attack1", 0.35f, false, 0.15f), ("attack2", 0.4f, false, 0.2f), ("attack3", 0.5f, false, 0.25f),
        ("skill2", 0.8f, false, 0.2f), ("skill3", 0.8f, false, 0f), ("skill4", 1f, false, 0f),
        ("skill5", 9f, false, 0f), ("idle", 1f, true, 0f), ("dead", 1f, false, 0f),
    };

    // The monsters' projectiles, and the effects that the code removes itself; the other effects end
    // with a Destroy event.
    static readonly CommonSKill[] mShots =
    {
        CommonSKill.AkalliAttack, CommonSKill.AnibiaAttack2, CommonSKill.Arrow, CommonSKill.Arrow2,
        CommonSKill.CanenAttack1, CommonSKill.CanenAttack2, CommonSKill.DragonFireBall1, CommonSKill.DragonFireBall2,
        CommonSKill.JinixAttack1, CommonSKill.JinixAttack2_1, CommonSKill.LuluMagicBall, CommonSKill.MagicBall,
        CommonSKill.MundoKnife, CommonSKill.NamiAttack, CommonSKill.PanteonAttack2,
    };
    static readonly CommonSKill[] mKeptEffects = { CommonSKill.Death, CommonSKill.SwingAttack, CommonSKill.BaronSkill };
    /// <summary>
    /// These get a 0.8 second clip ending in Destroy; every other hero effect gets a life of 0 and
    /// so no clip at all.
    /// </summary>
    static readonly OhGongSKill[] mEndingEffects =
    {
        OhGongSKill.CirticalAttack, OhGongSKill.CopyLeft, OhGongSKill.CopyRight, OhGongSKill.Heal, OhGongSKill.FeverLighting,
    };

    // The hero's effects that hurt monsters, with the box they reach (offset x, y, size x, y, before
    // the scale the code gives them).
    static readonly Dictionary<OhGongSKill, (float x, float y, float w, float h)> mReach = new Dictionary<OhGongSKill, (float, float, float, float)>
    {
        { OhGongSKill.BrokenAttack, (0f, 0f, 0.6f, 2f) },
        { OhGongSKill.Cloud, (0f, 0f, 2.4f, 2f) },
        { OhGongSKill.CopyLeft, (-1.2f, 0f, 2.4f, 2f) },
        { OhGongSKill.CopyRight, (1.2f, 0f, 2.4f, 2f) },
        { OhGongSKill.SwingArrow, (0f, 0f, 0.4f, 0.4f) },
        { OhGongSKill.SwingAttack, (0f, 0f, 2.1f, 1.5f) },
        { OhGongSKill.FeverLighting, (0f, -1f, 18f, 5f) },
        { OhGongSKill.FeverSword, (0f, -1.5f, 1f, 6f) },
        { OhGongSKill.FeverFire, (0f, -1.5f, 10f, 8f) },
    };

    /// <summary>
    /// The delegate keeps T, so MonsterPrefab can add the concrete monster script through
    /// Add&lt;T&gt; and blank that type's public string fields; the name is the type name, so
    /// Kind&lt;Wolf&gt;(S, S) gives an adder for Wolf, "Wolf", Short, Short.
    /// </summary>
    static (Func<GameObject, Monster>, string, AttackType, AttackType) Kind<T>(AttackType _atk1, AttackType _atk2) where T : Monster
    {
        return (_obj => Add<T>(_obj), typeof(T).Name, _atk1, _atk2);
    }

    static void BuildPrefabs()
    {
        // The holder is inactive, so every prefab below it reports activeInHierarchy false and Tap
        // and Screen, which pass over inactive objects, never see them; DontDestroyOnLoad keeps it
        // across scene loads.
        GameObject _holder = new GameObject("Prefabs");
        _holder.SetActive(false);
        UnityEngine.Object.DontDestroyOnLoad(_holder);
        mHolder = _holder.transform;

        mItems = new List<Sprite>();
        for (int i = 1; i <= 10; i++)
        {
            mItems.Add(Spr("item" + i));
        }

        mCommon = new List<GameObject>();
        // Each CommonSKill value adds exactly one entry, so mCommon follows the enum's order; a
        // value becomes either a projectile or an effect, never both.
        foreach (CommonSKill _skill in Enum.GetValues(typeof(CommonSKill)))
        {
            if (Array.IndexOf(mShots, _skill) >= 0)
            {
                // A projectile gets MonsterSkill and a 0.3 by 0.3 box centred on the object, but
                // no clip and so no Destroy event.
                GameObject _shot = Obj(_skill.ToString(), mHolder);
                Add<MonsterSkill>(_shot);
                Box(_shot, 0f, 0f, 0.3f, 0.3f);
                mCommon.Add(_shot);
            }
            else
            {
                mCommon.Add(Effect(_skill.ToString(), Array.IndexOf(mKeptEffects, _skill) >= 0 ? 0f : 0.5f));
            }
        }

        mOhgong = new List<GameObject>();
        foreach (OhGongSKill _skill in Enum.GetValues(typeof(OhGongSKill)))
        {
            GameObject _effect = Effect(_skill.ToString(), Array.IndexOf(mEndingEffects, _skill) >= 0 ? 0.8f : 0f);
            // Only the skills in mReach get OhgongSkillDamage and a box; for example CopyLeft's
            // box has offset -1.2 and width 2.4, so before scaling it covers x from -2.4 to 0,
            // left of the object.
            if (mReach.TryGetValue(_skill, out (float x, float y, float w, float h) _reach))
            {
                Add<OhgongSkillDamage>(_effect).skillName = _skill;
                // Player turns on the collider of the middle cloud only.
                Box(_effect, _reach.x, _reach.y, _reach.w, _reach.h).enabled = _skill != OhGongSKill.Cloud;
            }
            mOhgong.Add(_effect);
        }
        // These three entries are the same objects as in mOhgong, not copies.
        mFever = new List<GameObject>
        {
            mOhgong[(int)OhGongSKill.FeverLighting], mOhgong[(int)OhGongSKill.FeverSword], mOhgong[(int)OhGongSKill.FeverFire],
        };

        mHero = HeroPrefab();

        mMonsters = new List<GameObject>();
        foreach (var _kind in mMonsterKinds)
        {
            mMonsters.Add(MonsterPrefab(_kind.add, _kind.name, _kind.atk1, _kind.atk2));
        }
        mBosses = new List<GameObject> { BossPrefab("Baron1"), BossPrefab("Baron1"), BossPrefab("Baron2"), BossPrefab("Baron2") };

        // A DamageBillBoard with a Rigidbody2D on the same object and a background image and
        // damage label as children; the play scene hands this prefab itself to PlayStateManager.
        mBillBoard = Obj("DamageBillBoard", mHolder);
        DamageBillBoard _board = Add<DamageBillBoard>(mBillBoard);
        _board.rigidbodyBillBoard = Add<Rigidbody2D>(mBillBoard);
        _board.background = Img("DamageBack", mBillBoard.transform);
        _board.damage = Label("Damage", mBillBoard.transform);
    }

    static BoxCollider2D Box(GameObject _obj, float _x, float _y, float _w, float _h)
    {
        BoxCollider2D _box = Add<BoxCollider2D>(_obj);
        _box.offset = new Vector2(_x, _y);
        _box.size = new Vector2(_w, _h);
        return _box;
    }

    /// <summary>
    /// An effect prefab; with a life above 0 its clip ends with Destroy, heard by SkillTrigger.
    /// </summary>
    static GameObject Effect(string _name, float _life)
    {
        GameObject _obj = Obj(_name, mHolder);
        if (_life > 0f)
        {
            // The only event sits at the clip's last moment, so a life of 0.5 puts Destroy at 0.5
            // seconds; with a life of 0 the object stays bare, with no Animator and no
            // SkillTrigger.
            Clip(_obj, _life, false, (_life, "Destroy"));
            Add<SkillTrigger>(_obj);
        }
        return _obj;
    }

    /// <summary>
    /// Builds two animation children, L and R, per row of mHeroClips and stores each in the Player
    /// field named from the row, so attack1 fills attack1LAni and attack1RAni; a name with no such
    /// public field makes Set fail, since GetField then returns null.
    /// </summary>
    static GameObject HeroPrefab()
    {
        GameObject _obj = Obj("Player", mHolder);
        _obj.tag = "Player";
        Player _player = Add<Player>(_obj);

        // Both sides share one event list: looping clips get none, dead gets only AniEnd at its
        // end, and the rest come from Hit, so attack1 (0.35 s, hit 0.15) gives AniStart at 0,
        // Damage at 0.15 and AniEnd at 0.35, while skill3 with hit 0 gets no Damage.
        foreach (var _clip in mHeroClips)
        {
            (float, string)[] _events = _clip.loop ? new (float, string)[0]
                : _clip.name == "dead" ? new[] { (_clip.length, "AniEnd") }
                : Hit(_clip.length, _clip.hit);
            foreach (string _side in new[] { "L", "R" })
            {
                Set(_player, _clip.name + _side + "Ani", Anim<PlayerTrigger>(_clip.name + _side, _obj.transform, _clip.length, _clip.loop, _events));
            }
        }

        foreach (string _sound in new[] { "attack1Sound", "attack2Sound", "attack3Sound", "skill1Sound", "skill2Sound", "skill3Sound", "skill4Sound", "skill5Sound" })
        {
            Set(_player, _sound, Sound(_obj.transform, _sound));
        }
        return _obj;
    }

    /// <summary>
    /// The Func adds the concrete Monster subclass; the rest is the same for each monster: a
    /// looping 0.6 second move clip, two 0.8 second attack clips whose Damage event falls at 0.4
    /// seconds, and two attack sounds.
    /// </summary>
    static GameObject MonsterPrefab(Func<GameObject, Monster> _add, string _name, AttackType _atk1, AttackType _atk2)
    {
        GameObject _obj = Obj(_name, mHolder);
        _obj.tag = "Monster";
        Monster _monster = _add(_obj);
        _monster.monsterName = _name;
        _monster.attack1_Type = _atk1;
        _monster.attack2_Type = _atk2;
        _monster.moveAni = Anim<MonsterTrigger>("Move", _obj.transform, 0.6f, true);
        _monster.attack1Ani = Anim<MonsterTrigger>("Attack1", _obj.transform, 0.8f, false, Hit(0.8f, 0.4f));
        _monster.attack2Ani = Anim<MonsterTrigger>("Attack2", _obj.transform, 0.8f, false, Hit(0.8f, 0.4f));
        _monster.attack1Sound = Sound(_obj.transform, "Attack1Sound");
        _monster.attack2Sound = Sound(_obj.transform, "Attack2Sound");
        if (_monster is AlliStar _alliStar)
        {
            _alliStar.crushSound = Sound(_obj.transform, "CrushSound");
        }

        HpBar _bar = New<HpBar>("HpBar", _obj.transform, 0f, 1.2f);
        _bar.hpImage = Img("MonsterHp", _bar.transform);
        New<ShadowCircle>("Shadow", _obj.transform);
        // Offset 0.5 up with height 1 makes the body box run from y 0 to 1 above the origin, 0.6
        // wide.
        Box(_obj, 0f, 0.5f, 0.6f, 1f);
        return _obj;
    }

    static GameObject BossPrefab(string _name)
    {
        // A boss is a monster built with Baron as its script and both attacks at middle range; the
        // death clip and the two extra sounds are added afterwards.
        GameObject _obj = MonsterPrefab(_o => Add<Baron>(_o), _name, M, M);
        Baron _baron = _obj.GetComponent<Baron>();
        _baron.deadAni = Obj("Dead", _obj.transform);
        Add<SpriteRenderer>(_baron.deadAni);
        Clip(_baron.deadAni, 1f, false);
        _baron.magicAttackSound = Sound(_obj.transform, "MagicAttackSound");
        _baron.deadSound = Sound(_obj.transform, "DeadSound");
        return _obj;
    }
}
