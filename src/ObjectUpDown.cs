using UnityEngine;

/// <summary>
/// Bobs the object up and down while the game runs.
/// </summary>
public class ObjectUpDown : MonoBehaviour
{
    public void Awake()
    {
        StartCoroutine("MoveYPos");
    }

    System.Collections.IEnumerator MoveYPos() // 오브젝트 상하 이동
    {
        float elapsed = 0f;
        while (true)
        {
            yield return null;

            // Skipped while paused so the phase does not drift.
            if (Time.deltaTime != 0)
            {
                elapsed += Time.deltaTime;
                // sin(4t): a period of about 1.57 s with a step of at most 0.01 per frame.
                float waveValue = Mathf.Sin(elapsed * 4);
                transform.position = new Vector3(transform.position.x, transform.position.y + waveValue / 100, transform.position.z);
            }
        }
    }
}
