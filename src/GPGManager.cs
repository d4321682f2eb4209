/*
 * Activates the Play Games platform and starts sign-in, logging only whether it succeeded or
 * failed.
 */
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// 구글 플레이 게임즈 로그인
/// </summary>
public class GPGManager : MonoBehaviour
{
    public void Init()
    {
        PlayGamesPlatform.Activate();
        PlayGamesPlatform.Instance.Authenticate((bool _success) =>
        {
            Debug.Log(_success ? "구글 로그인 성공" : "구글 로그인 실패");
        });
    }
}
