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
        float mCalWave = 0f;
        while (true)
        {
            yield return null;

            // Skipped while paused so the phase does not drift.
            if (Time.deltaTime != 0)
            {
                mCalWave += Time.deltaTime;
                // Pow(1, t) is always 1, so this is sin(4t): a period of about 1.57 s with a step
                // of at most 0.01 per frame.
                float waveValue = Mathf.Sin(mCalWave * 4 * Mathf.Pow(1f, mCalWave));
                transform.position = new Vector3(transform.position.x, transform.position.y + waveValue / 100, transform.position.z);
            }
        }
    }
}
