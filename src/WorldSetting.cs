/*
 * In Awake, initialises DataManager and sets the target frame rate to GameFrame, 60 by default;
 * the quit and pause handlers are empty.
 */
using UnityEngine;

public class WorldSetting : SingletonBase<WorldSetting>
{
    public int GameFrame = 60;

    void Awake()
    {
        Debug.Log("월드 초기화");
        SingletonBase<DataManager>.Instance.Init();
        Application.targetFrameRate = GameFrame;
    }

    void OnApplicationQuit()
    {
    }

    void OnApplicationPause(bool pause)
    {
    }


}
