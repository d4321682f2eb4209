using UnityEngine;

public class SoundPlay : MonoBehaviour
{

	public string Memo;//편집시 사용 메모
	public AudioClip Sound;//음원
	public float Volume = 100f;//볼륨
	public bool IsBGM;//BGM 여부
	public bool IsPlay;//사운드가 자동재생 되었는가?
	public bool AwakePlay;//시작시 플레이 할 것인가?

	private AudioSource audioPlayer;//실질 재생기

	/// <summary>
	/// The AudioSource is added only when a clip is set. Without one, every play and stop call does
	/// nothing.
	/// </summary>
	void Awake()
	{
		if (Sound != null)	//사운드 정보가 존재할 때
		{
			audioPlayer = gameObject.AddComponent<AudioSource>();//자동으로 재생기 생성

			audioPlayer.playOnAwake = AwakePlay;//게임 시작할 때 재생하는지

			audioPlayer.clip = Sound;//클립 정보
			// Volume is set on a 0 to 100 scale and mapped to AudioSource's 0 to 1 range. For
			// example, 50 becomes 0.5.
			audioPlayer.volume = Volume / 100.0f;//볼륨
			if (IsBGM)
				audioPlayer.loop = true;//BGM 이면 루프
			else
				audioPlayer.loop = false;//아니면 원샷 재생

			if (IsPlay)//게임 시작시 소리 재생
			{
				PlaySound();
			}
		}

	}
	public void PlaySound()
	{
		if (Sound != null && audioPlayer != null)
		{
			audioPlayer.Play();
		}
	}

	public void PlayLoopSound()
	{
		if (Sound != null && audioPlayer != null)
		{
			// Loop stays on after this call, so later PlaySound calls on this object also loop.
			audioPlayer.loop = true;
			audioPlayer.Play();
		}
	}

	public void StopSound()
	{
		if (Sound != null && audioPlayer != null)
		{
			audioPlayer.Stop();
		}
	}
}
