using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
public class PlayStateManager : MonoBehaviour
{

	 public List<GameObject> map;
	// HP
	public Text hpText;
	public Image hpGuage;

	// UI속성
	public Text emptyNum;
	public Text currentFloor;

	// 이미지
	public GameObject stageClearImg;
	public GameObject menuImg;
	public GameObject getItemImg;

	// 보상 Text
	public Text scoreText;
	public Text coinText;
	public Text lvPointText;

	public Image successImage;
	public Image failImage;

	public Image doubleScoreImage;
	public Image doubleCoinImage;
	public Image doubleLvPointImage;

	public Image adsButton;


	//출력 위치
	public Transform leftSpawnPoint;
	public Transform rightSpawnPoint;

	//객체
	public Player player;
	public GameObject key;
	public GameObject lSpawnList;
	public GameObject rSpawnList;

	// 버튼
	public GameObject successBtn;
	public GameObject failBtn;

	// 데미지 몬스터
	public GameObject damageBillBoard;

	// Attack 입력키
	public bool inputKeyAble;

	// 사운드
	public SoundPlay dmamageSound;

	// 데이터
	int mGainScore; // 획득 점수  > high Score(max점수)
	int mGainCoin; // 획득 코인 > coin
	float mGainLvPoint; // 획득 경험 > 경험치
	int mBaseMonsterCount;
	int mCurrentMonsterKillCount;
	bool mShowAds;

	// HPGuage Color
	Color mStartColor;
	Color mMiddleColr;
	Color mEndColor;

	// 버튼
	public bool lAtkBtn;
	public bool rAtkBtn;

	// BGM
	public List<SoundPlay> bgm;
	int mSelectBGM;
	public SoundPlay StageClear;
	public SoundPlay StageFail;

	// 스테이지 데이터
	StageData.Attribute data;
	SortedDictionary<int, int> monsterCount;

	void Awake () {
		// 로드 돤 맵을 보여줌.
		Debug.Log(SingletonBase<DataManager>.Instance.currentLevelStage+1 + ", " +SingletonBase<DataManager>.Instance.currentStage);
		LoadMap(SingletonBase<DataManager>.Instance.currentStage);

		SetLvPoint ();
		InitStage();

		SetUI();

		StageSpawn();

		key.SetActive(false);
		key.SetActive(true);

		// 게임 스피드 조정
		Time.timeScale = SingletonBase<DataManager>.Instance.gameSpeed = 1.381f;

		mSelectBGM = UnityEngine.Random.Range(0, bgm.Count);
		bgm[mSelectBGM].PlayLoopSound();

		StartCoroutine("CheckEscapeKey");
	}

	IEnumerator CheckEscapeKey()
	{
		yield return null;
		while(true)
		{
			yield return null;
			if(Input.GetKeyDown(KeyCode.Escape) && !IsClear())
			{
				ShowMenu(true);
			}
		}
	}

	void SetLvPoint()
	{
		// Loops until the leftover points no longer fill the current level, so one big gain can
		// add several levels. For example, with exp 100 per level and 250 points, the level rises
		// twice and 50 points remain.
		while(true)
		{
			// 만렙 체크
			// 현재 제한 만렙 100.
			if(SingletonBase<DataManager>.Instance.savePlayerData.level == 100)
			{
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = 0;
				break;
			}

			int iCompareLvPoint = SingletonBase<DataManager>.Instance.GetLeveleData(SingletonBase<DataManager>.Instance.savePlayerData.level).exp;
			// Integer levelPoint and exp are cast to float before dividing. Without the casts,
			// 150/100 would give 1 by integer division and 99/100 would give 0.
			float percent = (float)SingletonBase<DataManager>.Instance.savePlayerData.levelPoint/ (float)iCompareLvPoint;
			if(percent >= 1.0f)
			{
				// 레벨 업
				// point 감소 시킴.
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint -= iCompareLvPoint;
				SingletonBase<DataManager>.Instance.savePlayerData.level++;
			}
			else
			{
				break;
			}
		}
	}

	void StageSpawn()
	{
		// ★ 완성 ==> 몬스터 출력
		StartCoroutine("SpawnMonster");

		if(SingletonBase<DataManager>.Instance.bossStage)
		{

			SingletonBase<DataManager>.Instance.startBoss=true;
			SingletonBase<DataManager>.Instance.bossDead = false;

			if(UnityEngine.Random.Range(0,2) == 0)
			{
				SingletonBase<DataManager>.Instance.bossType = 0;
			}
			else
			{
				SingletonBase<DataManager>.Instance.bossType = 1;
			}

			SpawnBoss();
		}
	}

	public void SpawnBoss()
	{
		int selectIndex = 0;

		if(SingletonBase<DataManager>.Instance.bossType == 0)
		{
			selectIndex = UnityEngine.Random.Range(0,2);
		}
		else
		{
			selectIndex = UnityEngine.Random.Range(2,4);
		}

		switch(selectIndex)
		{	case 0:
				SpawnSelectBoss(SingletonBase<DataManager>.Instance.monsterManager.listBoss[selectIndex],false, new Vector3(0f,1.5f,-1f));
				break;
			case 1:
				SpawnSelectBoss(SingletonBase<DataManager>.Instance.monsterManager.listBoss[selectIndex],true, new Vector3(0f,1.5f,-1f));
				break;
			case 2:
				SpawnSelectBoss(SingletonBase<DataManager>.Instance.monsterManager.listBoss[selectIndex],false, new Vector3(0f,1.15f,-1f));
				break;
			case 3:
				SpawnSelectBoss(SingletonBase<DataManager>.Instance.monsterManager.listBoss[selectIndex],true, new Vector3(0f,1.15f,-1f));
				break;
				
		}
	}

	IEnumerator SpawnMonster()
	{
		//몬스터 뿌림
		int count = data.totalMonsterNum;

		int minionRandCount = UnityEngine.Random.Range(0,2);
		int minionCount = 0;

		// 선택된 몬스터
		int selectMonster = 0;

		// Stops when the wave total runs out, when the player dies, or when every per-type count
		// in monsterCount is used up (the break at the end of the loop).
		while(count != 0 && !player.IsDead() )
		{
			yield return null;
			// 몬스터 카운트 다운
			count--;
			// 보여지는 억스 카운트 
			emptyNum.text = Convert.ToString(count);

			// With more than three monster types left, picks alternate between the first two types
			// (the minions) and the whole range. After the minion streak passes minionRandCount (0
			// or 1), one pick is drawn from every type left.
			if(monsterCount.Count > 3)
			{
				if(minionCount > minionRandCount)
				{
					minionCount = 0;
					minionRandCount = UnityEngine.Random.Range(0,2);

					// 어떠한 몬스터가 나올지 선택됨.
					selectMonster = UnityEngine.Random.Range(0,monsterCount.Count);
				}
				else
				{
					minionCount++;
					// Indexes 0 and 1 are positions in the sorted keys, not monster ids. The
					// foreach below turns a position into a key.
					selectMonster = UnityEngine.Random.Range(0,2);
				}
			}
			else
			{
				// 어떠한 몬스터가 나올지 선택됨.
				selectMonster = UnityEngine.Random.Range(0,monsterCount.Count);
			}


			//선택된 몬스터가 몇번째 있는 몬스터인지도 선착 > 정리
			int i = 0;
			// SortedDictionary has no index access, so this walk maps a position 0..Count-1 to the
			// key at that position in key order.
			foreach(var item in monsterCount)
			{
				if(i == selectMonster)
				{
					selectMonster = item.Key;
					break;
				}
				i++;
			}
			// A coin flip picks the side. Each side waits its own random delay from the stage data
			// before the spawn, so spawns are spaced out in time.
			if(UnityEngine.Random.Range(0,2) == 0)
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(data.ltime_min,data.ltime_max));
				SpawnSelectMonster(SingletonBase<DataManager>.Instance.monsterManager.list[selectMonster],false);
			}	
			else
			{
				yield return new WaitForSeconds(UnityEngine.Random.Range(data.rtime_min,data.rtime_max));
				SpawnSelectMonster(SingletonBase<DataManager>.Instance.monsterManager.list[selectMonster],true);
			}			

			// Each spawn uses up one count of that type. A type is removed when its count reaches
			// zero, so it can no longer be drawn.
			if(monsterCount[selectMonster]-1 <= 0)
			{
				monsterCount.Remove(selectMonster);
			}
			else
			{
				monsterCount[selectMonster]--;
			}

			if(monsterCount.Count == 0)
				break;
		}
	}

	public void KillMonster(int exp, int coin)
	{		
		mCurrentMonsterKillCount++;

		Debug.Log(mCurrentMonsterKillCount + "/" + mBaseMonsterCount);
		
		mGainScore =  mGainScore + exp;
		mGainCoin = mGainCoin + coin;
		// Level points grow by 5% of exp plus coin for each kill. For example, exp 20 and coin 10
		// add 1.5 points, and the float keeps fractions between kills.
		mGainLvPoint = mGainLvPoint + (exp + coin) * 0.05f;

		// Checked after every kill, so the clear screen opens on the kill that meets the target.
		// On a boss stage it also needs bossDead.
		if(IsClear())
		{	
			bgm[mSelectBGM].StopSound();
			StageClear.PlaySound();
			ShowStageClear(true);
		}

	}

	public void ResultStage()
	{
		if(IsClear())
		{
			//Success
			GetItem();
			// 성공했어요 ! 라는 텍스트 이미지
			successImage.enabled = true;
			successBtn.SetActive(true);

			// 해당 레벨 스테이지의 고유넘버를 정렬.
			SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Sort();

		}
		else
		{
			//fail
			// 실패했어요 ! 라는 텍스트 이미지
			failImage.enabled = true;

			failBtn.SetActive(true);
		}

		adsButton.enabled = true;

		if(IsClear())
		{
			SuccessRewardText();
		}
		else
		{
			FailRewardText();
		}

		SingletonBase<DataManager>.Instance.ShowPlayAds();
	}

	public void ShowStageClearAds()
	{
		SingletonBase<DataManager>.Instance.unityAdsManager.ShowAds(KindAds.StageClear);
	}
	public void SuccessAdsReward()
	{
		Debug.Log("클리어 광고보상 획득");
		doubleScoreImage.enabled = true;
		doubleCoinImage.enabled = true;

		// Only a clear gets the doubled level-point mark; a failed stage shows just the doubled
		// score and coin.
		if(IsClear())
		{	
			doubleLvPointImage.enabled = true;
		}

		adsButton.enabled = false;

		// Set before the texts are redrawn, so they show the doubled values. The reward methods
		// read this flag later, in LoadScene.
		mShowAds = true;

		// 출력
		if(IsClear())
		{
			SuccessRewardText();
		}
		else
		{
			FailRewardText();
		}
	}

	public void LoadScene(string _name)
	{
		if(IsClear())
		{
			SuccessReward();
		}
		else
		{
			FailReward();
		}

		// bossStage for the next scene is set from itemStage of the current stage index.
		if(SingletonBase<DataManager>.Instance.itemStage[SingletonBase<DataManager>.Instance.currentStage] == (int)SpecialStage.Boss)
		{
			SingletonBase<DataManager>.Instance.bossStage = true;
		}
		else
		{
			SingletonBase<DataManager>.Instance.bossStage = false;
		}

		// screenshot이 있을까?
		GameObject sshot = GameObject.Find("__screenshot__");
		// null이 아녀?
		if(sshot != null)
		{
			// 없앰.
			// screenShot 기능 종료.
			TalroDor.SharingSystem.VSSHARE.DOHideScreenshotIcon();
			Destroy(sshot);
		}

		// 싱글톤에 저장된 savePlayerData 세이브
		SingletonBase<DataManager>.Instance.savePlayerData.Save ();
		// 씬넘버 던짐.
		SingletonBase<DataManager>.Instance.loadingManager.LoadScene(_name);
	}

	/// <summary>
	/// Rewards are paid here, before the scene changes, so an ad watched on the result screen still
	/// counts. Save runs after every change to savePlayerData.
	/// </summary>
	public void LoadScene(string _name, bool _nextStage)
	{

		if(IsClear())
		{
			SuccessReward();
		}
		else
		{
			FailReward();
		}

		if(SingletonBase<DataManager>.Instance.itemStage[SingletonBase<DataManager>.Instance.currentStage] == (int)SpecialStage.Boss)
		{
			SingletonBase<DataManager>.Instance.bossStage = true;
		}
		else
		{
			SingletonBase<DataManager>.Instance.bossStage = false;
		}



 		// When moving on, the boss flag comes from the floor moved to.
 		if(_nextStage)
 		{
			// 만약 앞전의 스테이지가 100번을 넘긴 스테이지면! 다음 레벨의 스테이지로 넘어가야지
			if((SingletonBase<DataManager>.Instance.currentStage+1)%100 == 0)
			{
				SingletonBase<DataManager>.Instance.currentLevelStage++;
			}

			// Stage index 998 (floor 999) is the last; past it, the stage stays the same.
			if(SingletonBase<DataManager>.Instance.currentStage != 998)
			{
				SingletonBase<DataManager>.Instance.currentStage++;	
			}			
			SingletonBase<DataManager>.Instance.bossStage = SingletonBase<DataManager>.Instance.itemStage[SingletonBase<DataManager>.Instance.currentStage] == (int)SpecialStage.Boss;
 		}

		// screenshot이 있을까?
		GameObject sshot = GameObject.Find("__screenshot__");
		// null이 아녀?
		if(sshot != null)
		{
			// 없앰.
			// screenShot 기능 종료.
			TalroDor.SharingSystem.VSSHARE.DOHideScreenshotIcon();
			Destroy(sshot);
		}

		// 싱글톤에 저장된 savePlayerData 세이브
		SingletonBase<DataManager>.Instance.savePlayerData.Save ();
		// 씬넘버 던짐.
		SingletonBase<DataManager>.Instance.loadingManager.LoadScene(_name);
	}
	public void NextStage()
	{
		LoadScene("PlayState",true);
	}

	public void RePlay()
	{
		LoadScene("PlayState");
	}

	public void ShowMenu(bool _value)
	{
		menuImg.SetActive(_value);
		if(_value)
		{
			// A timeScale of 0 pauses play and WaitForSeconds in the spawn coroutine. The escape
			// check uses frame yields, so it still runs.
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = SingletonBase<DataManager>.Instance.gameSpeed;
		}
	}

	public void ShowStageClear(bool _value = true)
	{
		stageClearImg.SetActive(_value);

		if(TalroDor.SharingSystem.VSSHARE.haveScreenshotAvailable)
		{
			if (TalroDor.SharingSystem.VSSHARE.GetButtonShareState() == TalroDor.SharingSystem.VSSHARE.ButtonShareState.Waiting)
			{	
				TalroDor.SharingSystem.VSSHARE.DOOpenScreenshotButton();
			}
		}
		ResultStage();
	}

	void InitStage()
	{
		mCurrentMonsterKillCount = 0;
		inputKeyAble = true;
		data = SingletonBase<DataManager>.Instance.GetStageData(SingletonBase<DataManager>.Instance.currentLevelStage, SingletonBase<DataManager>.Instance.currentStage+1);

		mBaseMonsterCount = data.totalMonsterNum;
		monsterCount = new SortedDictionary<int, int>();

		if(data.enemy1 != 0)
			monsterCount.Add(0,data.enemy1);

		if(data.enemy2 != 0)
			monsterCount.Add(1,data.enemy2);
		
		if(data.enemy3 != 0)
			monsterCount.Add(2,data.enemy3);
		
		if(data.enemy4 != 0)
			monsterCount.Add(3,data.enemy4);

		if(data.enemy5 != 0)
			monsterCount.Add(4,data.enemy5);

		if(data.enemy6 != 0)
			monsterCount.Add(5,data.enemy6);

		if(data.enemy7 != 0)
			monsterCount.Add(6,data.enemy7);

		if(data.enemy8 != 0)
			monsterCount.Add(7,data.enemy8);	

		if(data.enemy9 != 0)
			monsterCount.Add(8,data.enemy9);	

		if(data.enemy10 != 0)
			monsterCount.Add(9,data.enemy10);	

		if(data.enemy11 != 0)
			monsterCount.Add(10,data.enemy11);	

		if(data.enemy12 != 0)
			monsterCount.Add(11,data.enemy12);	

		if(data.enemy13 != 0)
			monsterCount.Add(12,data.enemy13);	

		if(data.enemy14 != 0)
			monsterCount.Add(13,data.enemy14);	

		if(data.enemy15 != 0)
			monsterCount.Add(14,data.enemy15);	

		if(data.enemy16 != 0)
			monsterCount.Add(15,data.enemy16);	

		if(data.enemy17 != 0)
			monsterCount.Add(16,data.enemy17);	

		if(data.enemy18 != 0)
			monsterCount.Add(17,data.enemy18);	

		if(data.enemy19 != 0)
			monsterCount.Add(18,data.enemy19);	

		if(data.enemy20 != 0)
			monsterCount.Add(19,data.enemy20);	

		if(data.enemy21 != 0)
			monsterCount.Add(20,data.enemy21);	

		if(data.enemy22 != 0)
			monsterCount.Add(21,data.enemy22);	

		if(data.enemy23 != 0)
			monsterCount.Add(22,data.enemy23);	

		if(data.enemy24 != 0)
			monsterCount.Add(23,data.enemy24);	

		if(data.enemy25 != 0)
			monsterCount.Add(24,data.enemy25);	

		if(data.enemy26 != 0)
			monsterCount.Add(25,data.enemy26);	

		if(data.enemy27 != 0)
			monsterCount.Add(26,data.enemy27);	

		if(data.enemy28 != 0)
			monsterCount.Add(27,data.enemy28);	

		if(data.enemy29 != 0)
			monsterCount.Add(28,data.enemy29);	

		if(data.enemy30 != 0)
			monsterCount.Add(29,data.enemy30);	
	}

	void GetItem()
	{
		// 아이템 스테이지 1번인 경우는 50%의 확률로 아이템 획득
		// 아이템 스테이지 2번 보스일 경우 무조건 아이템 획득
		if(data.getItem == (int)SpecialStage.Item || data.getItem == (int)SpecialStage.Boss)
		{
			if(SingletonBase<DataManager>.Instance.bossStage)
				ShowGetItem();
			else
			{
				if(UnityEngine.Random.Range(0,2) == 0)
					ShowGetItem();
			}

		}
	}

	/// <summary>
	/// Shows the item and keeps it: the first item of the table not yet held (none once all are
	/// held) and this floor as collected. A floor already collected gives nothing.
	/// </summary>
	void ShowGetItem()
	{
		if(SingletonBase<DataManager>.Instance.savePlayerData.getSpecialStageList.Contains((SpecialStage)SingletonBase<DataManager>.Instance.currentStage))
			return;
		getItemImg.SetActive(true);

		int _item = 0;
		while(SingletonBase<DataManager>.Instance.savePlayerData.itemList.Contains(_item))
			_item++;
		if(SingletonBase<DataManager>.Instance.GetItemData(_item) != null)
			SingletonBase<DataManager>.Instance.SaveGetItem(_item);
		SingletonBase<DataManager>.Instance.SaveSpecialStage(SingletonBase<DataManager>.Instance.currentStage);
	}

	public void SetHpGuage()
	{
		if(player.currentHp <=0)
			hpText.text = Convert.ToString(0) + "/" + Convert.ToString(player.data.hp);
		else
			hpText.text = Convert.ToString(player.currentHp) + "/" + Convert.ToString(player.data.hp);

		
		// The ratio can be 0 or below after death; fillAmount clamps it, but the colour math gets
		// the raw value.
		float percent = (float)player.currentHp/(float)player.data.hp;
		if(percent > 0.5f)
		{
			// Above half health the colour moves from the middle colour at 0.5 to the start colour
			// at 1.0. For example, 0.75 gives the halfway point.
			hpGuage.DOColor((mStartColor-mMiddleColr) * ((percent-0.5f)/0.5f)+mMiddleColr,.5f).SetEase(Ease.InOutExpo);
		}
		else
		{
			// At or below half health the colour moves from the end colour at 0 to the middle
			// colour at 0.5.
			hpGuage.DOColor((mMiddleColr-mEndColor) * ((percent-0.5f)/0.5f)+mMiddleColr, .5f).SetEase(Ease.InOutExpo);
		}

		hpGuage.fillAmount = percent;
	}

	void SuccessRewardText()
	{
		if(mShowAds)
		{
			scoreText.text = Convert.ToString(mGainScore*2);

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			// 있으면
			if(isClear)
			{
				// 이미 클리어 한 스테이지에요!
				coinText.text = Convert.ToString((int)((mGainCoin*2)*0.3f));
				lvPointText.text = Convert.ToString((int)((mGainLvPoint*2)*0.1f));
			}
			// 없으면
			else
			{
				coinText.text = Convert.ToString(mGainCoin*2);
				lvPointText.text = Convert.ToString((int)(mGainLvPoint*2));
			}
		}
		else
		{
			scoreText.text = Convert.ToString(mGainScore);

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			// 있으면
			if(isClear)
			{
				// 이미 클리어 한 스테이지에요!
				coinText.text = Convert.ToString((int)((mGainCoin)*0.3f));
				lvPointText.text = Convert.ToString((int)((mGainLvPoint)*0.1f));
			}
			// 없으면
			else
			{
				coinText.text = Convert.ToString(mGainCoin);
				lvPointText.text = Convert.ToString((int)(mGainLvPoint));
			}
		}
	}

	void FailRewardText()
	{
		if(mShowAds)
		{
			scoreText.text = Convert.ToString(mGainScore*2);

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}
			// 있으면 
			if(isClear)
			{
				// 이미 클리어 한 적이 있따 > 0.3%(0.6%) > 0.1%(0.3%)
				coinText.text = Convert.ToString((int)((mGainCoin*2)*0.3f*0.6f));
				lvPointText.text = Convert.ToString((int)((mGainLvPoint*2)*0.1f*0.3f));
			}
			// 없으면 > 0.6% > 0.3%
			else
			{
				coinText.text = Convert.ToString((int)((mGainCoin*2)*0.6f));
				lvPointText.text = Convert.ToString((int)((mGainLvPoint*2)*0.3f));
			}
		}
		else
		{
			scoreText.text = Convert.ToString(mGainScore);

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			if(isClear)
			{
				// 이미 클리어 한 적이 있따
				coinText.text = Convert.ToString((int)(mGainCoin*0.3f*0.6f));
				lvPointText.text = Convert.ToString((int)(mGainLvPoint*0.1f*0.3f));
			}
			else
			{
				coinText.text = Convert.ToString((int)(mGainCoin*0.6f));
				lvPointText.text = Convert.ToString((int)(mGainLvPoint*0.3f));
			}
		}
	}
	
	void SuccessReward()
	{
		// 코인이랑 경험치는 플레이어의 스테이지가 처음 한건지 확인을 한다.
		// 광고 시청 여부 체크 
		// true
		if(mShowAds)
		{
			// 최고 기록
			if(mGainScore*2 > SingletonBase<DataManager>.Instance.savePlayerData.highScore )	{
				SingletonBase<DataManager>.Instance.savePlayerData.highScore = mGainScore*2;
			}

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			//	있으면 > 코인 0.3% , 경험치 0.1% 
			if(isClear)
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (int)((mGainCoin*2)*0.3f);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)((mGainLvPoint*2)*0.1f);
			}
			//	없으면 > 코인 1% , 경험치 1% , 현재 클리어한 스테이지 리스트에 추가 
			else
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (mGainCoin*2);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)(mGainLvPoint*2);

				// Only the first clear adds the stage to the list, so later runs count as repeats.
				SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Add(SingletonBase<DataManager>.Instance.currentStage);
			}
				
		}
		// false 보상 X
		else
		{
			if(mGainScore > SingletonBase<DataManager>.Instance.savePlayerData.highScore )	{
				SingletonBase<DataManager>.Instance.savePlayerData.highScore = mGainScore;
			}

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			//	있으면 > 코인 0.3% , 경험치 0.1% 
			if(isClear)
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (int)((mGainCoin)*0.3f);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)((mGainLvPoint)*0.1f);
			}
			//	없으면 > 코인 1% , 경험치 1% , 현재 클리어한 스테이지 리스트에 추가 
			else
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (mGainCoin);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)(mGainLvPoint);

				SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Add(SingletonBase<DataManager>.Instance.currentStage);
			}
		}
	}

	void FailReward()
	{
		// 코인이랑 경험치는 플레이어의 스테이지가 처음 한건지 확인을 한다.
		// 광고 시청 여부 체크 
		// true
		if(mShowAds)
		{
			// 최고 기록
			if(mGainScore*2 > SingletonBase<DataManager>.Instance.savePlayerData.highScore )	{
				SingletonBase<DataManager>.Instance.savePlayerData.highScore = mGainScore*2;
			}

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			//	있으면 > 코인 0.3%(0.6%) , 경험치 0.1%(0.3%) 
			if(isClear)
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (int)((mGainCoin*2)*0.3f*0.6f);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)((mGainLvPoint*2)*0.1f*0.3f);
			}
			//	없으면 > 코인 1%(0.6%) , 경험치 1%(0.3%)
			else
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (int)((mGainCoin*2)*0.6f);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)((mGainLvPoint*2)*0.3f);
			}
				
		}
		// false 보상 X
		else
		{
			if(mGainScore > SingletonBase<DataManager>.Instance.savePlayerData.highScore )	{
				SingletonBase<DataManager>.Instance.savePlayerData.highScore = mGainScore;
			}

			// 현재 클리어를 할려는 스테이지의 고유 넘버를 가진 스테이지가 있는지 확인을 해야해.
			bool isClear = false;
			for(int i = 0 ; i < SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1).Count ; i++)
			{
				if(SingletonBase<DataManager>.Instance.savePlayerData.GetStageList(SingletonBase<DataManager>.Instance.currentLevelStage+1)[i] == SingletonBase<DataManager>.Instance.currentStage)
				{
					isClear = true;
					break;
				}
			}

			//	있으면 > 코인 0.6% 경험치 0.3% 
			if(isClear)
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (int)((mGainCoin)*0.3f*0.6f);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)((mGainLvPoint)*0.1f*0.3f);
			}
			//	없으면 > 코인 1%(0.6%) , 경험치 1%(0.3%)
			else
			{
				SingletonBase<DataManager>.Instance.savePlayerData.coin = SingletonBase<DataManager>.Instance.savePlayerData.coin+ (int)((mGainCoin)*0.6f);
				SingletonBase<DataManager>.Instance.savePlayerData.levelPoint = SingletonBase<DataManager>.Instance.savePlayerData.levelPoint + (int)((mGainLvPoint)*0.3f);
			}
		}
	}

	public void Deffend()
	{
		player.Deffend ();
		// Cancels any pending reset from an attack press, then clears both attack flags right
		// away.
		CancelInvoke ("ResetAtkBtnOfDeffend");
		ResetAtkBtnOfDeffend ();
	}

	public void LAtkButton()
	{
		lAtkBtn = true;

		player.SetLookDirection (false);

		Attack ();

		// The reset is set only when the other button is not held; pressing both within 0.14 s
		// keeps both flags for IsDeffendKey.
		if (!rAtkBtn) {
			Invoke ("ResetAtkBtnOfDeffend", 0.14f);
		}
	}

	public void RAtkButton()
	{
		rAtkBtn = true;

		player.SetLookDirection (true);

		Attack ();

		if (!lAtkBtn) {
			Invoke ("ResetAtkBtnOfDeffend", 0.14f);
		}
	}

	public void Skill1Button()
	{
		player.Skill1();
	}

	public void Skill2Button()
	{
		player.SetState(CharacterState.Skill2);
	}

	public void Skill3Button()
	{
		player.SetState(CharacterState.Skill3);
	}

	public void Skill4Button()
	{
		player.SetState(CharacterState.Skill4);
	}

	public void Skill5Button()
	{
		player.SetState(CharacterState.Skill5);
	}


	void Attack()
	{
		int rand = UnityEngine.Random.Range(0,100);

		// Draws 0–99: under 10 (10%) gives Attack3, 10–29 (20%) gives Attack2, and the other 70%
		// gives Attack1.
		if(rand < 10)
			player.SetState(CharacterState.Attack3);
		else if(rand < 30)
			player.SetState(CharacterState.Attack2);
		else
			player.SetState(CharacterState.Attack1);
	}

	void SetUI()
	{
		mStartColor =  new Color(0.36f,0.96f,0f);
		mMiddleColr =  new Color(1f,0.39f,0f);
		mEndColor = new Color(1f,0f,0f);

		emptyNum.text = Convert.ToString(mBaseMonsterCount);
		currentFloor.text = Convert.ToString(SingletonBase<DataManager>.Instance.currentStage+1)+"F";

		successImage.enabled = false;
		failImage.enabled = false;
		
		doubleScoreImage.enabled = false;
		doubleCoinImage.enabled = false;
		doubleLvPointImage.enabled = false;


		SetHpGuage();
	}

	/// <summary>
	/// 맵
	/// </summary>
	/// <param name="_num">스테이지 넘버</param>
	void LoadMap(int _num)
	{
		// Stage index ranges pick the backdrop: ≤100, 101–250, 251–550, 551–999. Indexes above
		// 999 turn on no map.
		if(_num <= 100)
		{
			map[0].SetActive(true);
		}
		else if(_num > 100 && _num <= 250)
		{
			map[1].SetActive(true);
		}
		else if(_num > 250 && _num <= 550)
		{
			map[2].SetActive(true);
		}
		else if(_num > 550 && _num <= 999)
		{
			map[3].SetActive(true);
		}
	}

	/// <summary>
	/// 선택된 몬스터를 생성 해줌.
	/// </summary>
	/// <param name="_selectMonster">SelectMonster : 선택된 몬스터</param>
	/// <param name="_rightDir">RightDir : 오른쪽 방향인가? </param>
	void SpawnSelectMonster(GameObject _selectMonster, bool _rightDir)
	{
		// 선택된 몬스터를 생성
		GameObject monster = Instantiate(_selectMonster);
		Monster monsterC = monster.GetComponent<Monster>();
		// 오른쪽 방향인가?
		if(_rightDir)
		{
			// 몬스터의 방향을 오른쪽으로 바뀌어 주고 
			// 위치를 오른쪽 스폰 포지션으로 잡아준다.
			monsterC.SetLookDirection(true);
			monster.transform.position = rightSpawnPoint.position;
			monster.transform.SetParent(rSpawnList.transform);

		}
		// 왼쪽 방향
		else
		{
			// 몬스터의 방향을 왼쪽으로 바뀌어 주고 
			// 위치를 왼쪽 스폰 포지션으로 잡아준다.
			monsterC.SetLookDirection(false);
			monster.transform.position = leftSpawnPoint.position;
			monster.transform.SetParent(lSpawnList.transform);
		}
	}

	void SpawnSelectBoss(GameObject _selectMonster, bool _rightDir, Vector3 _pos)
	{
		// 선택된 몬스터를 생성
		GameObject monster = Instantiate(_selectMonster);
		Monster monsterC = monster.GetComponent<Monster>();
		// 오른쪽 방향인가?
		if(_rightDir)
		{
			// 몬스터의 방향을 오른쪽으로 바뀌어 주고 
			// 위치를 오른쪽 스폰 포지션으로 잡아준다.
			monsterC.SetLookDirection(true);
			monster.transform.position = rightSpawnPoint.position+_pos;
			monster.transform.SetParent(rSpawnList.transform);

		}
		// 왼쪽 방향
		else
		{
			// 몬스터의 방향을 왼쪽으로 바뀌어 주고 
			// 위치를 왼쪽 스폰 포지션으로 잡아준다.
			monsterC.SetLookDirection(false);
			monster.transform.position = leftSpawnPoint.position+_pos;
			monster.transform.SetParent(lSpawnList.transform);
		}
	}

	public bool IsClear()
	{
		// A boss stage also needs bossDead; the kill count alone is not enough.
		if(SingletonBase<DataManager>.Instance.bossStage)
			return mCurrentMonsterKillCount >= mBaseMonsterCount && SingletonBase<DataManager>.Instance.bossDead;	
		
		return mCurrentMonsterKillCount >= mBaseMonsterCount;
	}

	public bool IsDeffendKey()
	{
		return (lAtkBtn || rAtkBtn) && !player.IsDeffend ();
	}

	public void ResetAtkBtnOfDeffend()
	{
		lAtkBtn = false;
		rAtkBtn = false;
	}
}
