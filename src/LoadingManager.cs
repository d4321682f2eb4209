/*
 * Loads a scene asynchronously, either the inspector-set loadStage during Awake or a name passed
 * to LoadScene. If an Image is assigned, its fill amount follows the load progress each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingManager : MonoBehaviour
{
    public Image loadingBar;
    public string loadStage;

    private string mLoadSeceneName;
    private AsyncOperation mLoading;

    void Awake()
    {
        if (loadStage != string.Empty)
        {
            LoadScene(loadStage);
        }
    }

    public void LoadScene(string _name)
    {
        mLoadSeceneName = _name;
        StartCoroutine("Loading");
    }

    System.Collections.IEnumerator Loading()
    {
        mLoading = SceneManager.LoadSceneAsync(mLoadSeceneName);

        if (loadingBar)
        {
            StartCoroutine("LoadingBarGuage");
        }

        while (!mLoading.isDone)
        {
            // Yielding the AsyncOperation resumes this coroutine once loading has finished.
            yield return mLoading;
        }
    }

    System.Collections.IEnumerator LoadingBarGuage()
    {
        loadingBar.fillAmount = 0f;

        while (true)
        {
            yield return null;
            // AsyncOperation.progress runs from 0 to 1, which matches the range of fillAmount.
            loadingBar.fillAmount = mLoading.progress;
        }
    }
}
