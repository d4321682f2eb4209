// Stand-in of the Unity engine: saved settings, assets, input, the application and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    /// <summary>
    /// Kept as JSON in the file named by PLAYERPREFS_PATH, by default playerprefs.json in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> sValues;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json"; }
        }

        static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (sValues == null)
                {
                    sValues = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return sValues;
            }
        }

        internal static void Reset()
        {
            sValues = null;
        }

        public static void SetInt(string _key, int _value) { Values[_key] = JsonSerializer.SerializeToElement(_value); }
        public static void SetFloat(string _key, float _value) { Values[_key] = JsonSerializer.SerializeToElement(_value); }
        public static bool HasKey(string _key) { return Values.ContainsKey(_key); }
        public static void DeleteKey(string _key) { Values.Remove(_key); }

        public static int GetInt(string _key, int _default = 0)
        {
            return Values.TryGetValue(_key, out JsonElement _v) && _v.TryGetInt32(out int _i) ? _i : _default;
        }

        public static float GetFloat(string _key, float _default = 0f)
        {
            return Values.TryGetValue(_key, out JsonElement _v) ? _v.GetSingle() : _default;
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    /// <summary>
    /// Loads Resources/&lt;path&gt;.json shipped beside the game: its "class" names the ScriptableObject
    /// class, its other members fill the public fields as JsonUtility does.
    /// </summary>
    public static class Resources
    {
        static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { IncludeFields = true };

        public static Object Load(string _path)
        {
            string _file = Path.Combine(AppContext.BaseDirectory, "Resources", _path + ".json");
            if (!File.Exists(_file))
            {
                return null;
            }
            JsonObject _json = JsonNode.Parse(File.ReadAllText(_file)).AsObject();
            Type _type = FindType((string)_json["class"]);
            Object _asset = (Object)Activator.CreateInstance(_type);
            foreach (KeyValuePair<string, JsonNode> _member in _json)
            {
                FieldInfo _field = _type.GetField(_member.Key);
                _field?.SetValue(_asset, _member.Value.Deserialize(_field.FieldType, sOptions));
            }
            _asset.name = Path.GetFileName(_path);
            return _asset;
        }

        static Type FindType(string _name)
        {
            foreach (Assembly _assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type _type = _assembly.GetType(_name);
                if (_type != null)
                {
                    return _type;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Escape has the value 0 in this stub, while Unity's KeyCode.Escape is 27, so casting a key to
    /// int gives different numbers.
    /// </summary>
    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode _key)
        {
            return Engine.sKeysDown.Contains(_key);
        }
    }

    /// <summary>
    /// The members are numbered from 0 in this stub, so English is 0, unlike Unity, where English
    /// is 10. Casting a language to int therefore differs from Unity.
    /// </summary>
    public enum SystemLanguage
    {
        English,
        Japanese,
        Korean,
        ChineseSimplified,
        ChineseTraditional,
        Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>
        /// The machine's language, from LANG (ko_KR.UTF-8 is Korean).
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string _lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (_lang.StartsWith("zh_TW") || _lang.StartsWith("zh_HK"))
                {
                    return SystemLanguage.ChineseTraditional;
                }
                switch (_lang.Split('_', '.')[0])
                {
                    case "ko": return SystemLanguage.Korean;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.ChineseSimplified;
                    case "en": return SystemLanguage.English;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void Quit()
        {
            foreach (GameObject _go in Engine.AllObjects)
            {
                foreach (Component _c in _go.mComponents.ToArray())
                {
                    if (_c is MonoBehaviour)
                    {
                        Engine.Send(_c, "OnApplicationQuit");
                    }
                }
            }
            // As on a device, quitting writes what PlayerPrefs holds.
            PlayerPrefs.Save();
            Engine.quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string _sceneName)
        {
            return Engine.LoadSceneAsync(_sceneName);
        }
    }
}
