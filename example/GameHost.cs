using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using TalroDor.SharingSystem;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: makes in code what the scenes and prefabs would hold, runs the
/// frames and turns typed commands into taps and the back key.
/// </summary>
public static partial class GameHost
{
    const float mFrame = 1f / 60f;

    static string mScene;

    public static void Boot()
    {
        Engine.Reset();
        BuildPrefabs();
        RegisterScenes();
        Engine.LoadScene("Loading");
    }

    /// <summary>
    /// One command line: tap NAME, key escape, wait SECONDS or screen. Runs one frame after it, or as
    /// many as wait asks for, and returns what it prints.
    /// </summary>
    public static string Run(string _command)
    {
        string[] _words = _command.Trim().Split(' ', 2);
        string _arg = _words.Length > 1 ? _words[1] : "";
        string _out = "";
        int _frames = 1;

        switch (_words[0])
        {
            case "":
                return "";
            case "tap":
                _out = Tap(_arg);
                break;
            case "key" when _arg == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait":
                _frames = (int)Math.Round(float.Parse(_arg, CultureInfo.InvariantCulture) / mFrame);
                break;
            case "screen":
                _out = Screen();
                break;
            default:
                _out = "unknown command: " + _command + "\n";
                break;
        }

        for (int i = 0; i < _frames; i++)
        {
            Engine.RunFrame(mFrame);
        }

        return _out;
    }

    /// <summary>
    /// Clicks the first button of that name that is shown and can be pressed. Like Unity, an
    /// exception in a listener is logged and play goes on.
    /// </summary>
    static string Tap(string _name)
    {
        foreach (GameObject _obj in Engine.AllObjects)
        {
            Button _button = _obj.GetComponent<Button>();
            if (_obj.name == _name && _button && CanPress(_button))
            {
                try
                {
                    _button.onClick.Invoke();
                }
                catch (Exception _e)
                {
                    Debug.Log("Exception in " + _name + ": " + _e);
                }
                return "";
            }
        }

        return "cannot tap " + _name + "\n";
    }

    /// <summary>
    /// A click reaches a button that is shown, enabled and interactable, through its own image if it
    /// has one.
    /// </summary>
    static bool CanPress(Button _button)
    {
        Image _image = _button.GetComponent<Image>();
        return _button.gameObject.activeInHierarchy && _button.enabled && _button.interactable
            && (!_image || (_image.enabled && _image.raycastTarget));
    }

    /// <summary>
    /// The enabled texts and images of active objects and the buttons, in the order they were made.
    /// </summary>
    static string Screen()
    {
        StringBuilder _sb = new StringBuilder("scene " + mScene + "\n");

        foreach (GameObject _obj in Engine.AllObjects)
        {
            if (!_obj.activeInHierarchy)
            {
                continue;
            }

            Button _button = _obj.GetComponent<Button>();
            Image _image = _obj.GetComponent<Image>();
            Text _text = _obj.GetComponent<Text>();

            if (_button)
            {
                _sb.Append("button " + _obj.name + (CanPress(_button) ? "" : " (off)") + Look(_image) + "\n");
            }
            else if (_image && _image.enabled)
            {
                _sb.Append("image " + _obj.name + Look(_image) + "\n");
            }

            if (_text && _text.enabled)
            {
                _sb.Append("text " + _obj.name + ": " + _text.text.Replace("\n", " ") + "\n");
            }
        }

        if (VSSHARE.GetButtonShareState() != VSSHARE.ButtonShareState.Hidden)
        {
            _sb.Append("share " + VSSHARE.GetButtonShareState() + "\n");
        }

        return _sb.ToString();
    }

    static string Look(Image _image)
    {
        string _look = "";
        if (_image && _image.sprite && _image.sprite.name != null)
        {
            _look += " [" + _image.sprite.name + "]";
        }
        if (_image && _image.fillAmount < 1f)
        {
            _look += " fill " + _image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        }
        return _look;
    }

    // ---- builders ----

    static GameObject Obj(string _name, Transform _parent, float _x = 0f, float _y = 0f, bool _active = true)
    {
        GameObject _obj = new GameObject(_name);
        _obj.transform.SetParent(_parent);
        _obj.transform.localPosition = new Vector3(_x, _y, 0f);
        _obj.SetActive(_active);
        return _obj;
    }

    /// <summary>
    /// Adds a component with its string fields empty, as a scene stores them.
    /// </summary>
    static T Add<T>(GameObject _obj) where T : Component
    {
        T _c = _obj.AddComponent<T>();
        foreach (FieldInfo _f in typeof(T).GetFields())
        {
            if (_f.FieldType == typeof(string) && _f.GetValue(_c) == null)
            {
                _f.SetValue(_c, "");
            }
        }
        return _c;
    }

    static T New<T>(string _name, Transform _parent, float _x = 0f, float _y = 0f) where T : Component
    {
        return Add<T>(Obj(_name, _parent, _x, _y));
    }

    /// <summary>
    /// Sets a public field by name, as the inspector does.
    /// </summary>
    static void Set(object _target, string _field, object _value)
    {
        _target.GetType().GetField(_field).SetValue(_target, _value);
    }

    static Sprite Spr(string _name)
    {
        Sprite _sprite = new Sprite();
        _sprite.name = _name;
        return _sprite;
    }

    static Text Label(string _name, Transform _parent, string _text = "", bool _on = true)
    {
        Text _label = New<Text>(_name, _parent);
        _label.text = _text;
        _label.enabled = _on;
        return _label;
    }

    static Image Img(string _name, Transform _parent, Sprite _sprite = null, bool _on = true)
    {
        Image _image = New<Image>(_name, _parent);
        _image.sprite = _sprite;
        _image.enabled = _on;
        return _image;
    }

    static Button Btn(string _name, Transform _parent, params UnityAction[] _clicks)
    {
        Button _button = Add<Button>(Img(_name, _parent).gameObject);
        foreach (UnityAction _click in _clicks)
        {
            _button.onClick.AddListener(_click);
        }
        return _button;
    }

    static SoundPlay Sound(Transform _parent, string _name = "Sound", bool _bgm = false)
    {
        SoundPlay _sound = New<SoundPlay>(_name, _parent);
        _sound.Sound = new AudioClip();
        _sound.IsBGM = _bgm;
        return _sound;
    }

    static Animator Clip(GameObject _obj, float _length, bool _loop, params (float, string)[] _events)
    {
        Animator _animator = Add<Animator>(_obj);
        _animator.SetClip(_length, _loop, _events);
        return _animator;
    }

    /// <summary>
    /// An animation object: the clip starts when it is shown and its events reach the forwarding
    /// script T.
    /// </summary>
    static GameObject Anim<T>(string _name, Transform _parent, float _length, bool _loop, params (float, string)[] _events) where T : Component
    {
        GameObject _obj = Obj(_name, _parent);
        Clip(_obj, _length, _loop, _events);
        Add<T>(_obj);
        return _obj;
    }

    /// <summary>
    /// Events of an attack clip: start, the hit (none if 0) and the end.
    /// </summary>
    static (float, string)[] Hit(float _length, float _hit)
    {
        return _hit > 0f
            ? new[] { (0f, "AniStart"), (_hit, "Damage"), (_length, "AniEnd") }
            : new[] { (0f, "AniStart"), (_length, "AniEnd") };
    }
}
