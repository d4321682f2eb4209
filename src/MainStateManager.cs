/*
 * Quits the application when Escape is pressed, checked once per frame by a coroutine started in
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainStateManager : MonoBehaviour
{
    void Awake()
    {
        StartCoroutine("CheckEscapeKey");
    }

    System.Collections.IEnumerator CheckEscapeKey()
    {
        while (true)
        {
            yield return null;

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }
}
