/// <summary>
/// Holds the player's saved progress (upgrade levels, score, coins, item counts, owned items,
/// special stages and ten per-chapter cleared-stage lists) and moves it to and from Unity
/// PlayerPrefs. Save first sets each count field from its list's Count, then writes the single
/// values, then each list as a count key plus one key per index, and finally flushes to disk. Load
/// reads every key back with a default for any missing one and makes sure every list is non-null.
/// It then moves cleared stages from the old single-list format into the chapter lists and saves at
/// once. Save reads every list's Count, so it needs the non-null lists that Load guarantees.
/// </summary>
public class SavePlayerData
{
	/// <summary>
	/// Loads as 1 when its key is missing; every other int field defaults to 0.
	/// </summary>
	public int level;
	public int hpPoint;			//체력 레벨
	public int powerPoint;		//스킬 위력 증가 레벨
	public int timePoint;		//스킬 지속시간 증가 레벨
	public int armorPoint;		//방어력 증가 레벨
	public int highScore;		//내 최고 점수
	public int levelPoint;      //습득 포인트
	public int coin;            //재화 코인
	public int heal_ItemNum;            //힐 아이템 수
	public int shield_ItemNum;          //쉴드 아이템 수
	/// <summary>
	/// Mirrors itemList.Count as of the last Save or Load; changes to itemList in between do not
	/// update it.
	/// </summary>
	public int itemKindsNum = 0;        //아이템 종류 갯수
	/// <summary>
	/// Entry i is stored under "ItemKey" + i, so the third item goes to "ItemKey2".
	/// </summary>
	public System.Collections.Generic.List<int> itemList;

	/// <summary>
	/// Chapter N uses keys "clearStageKindsNum" + N and "ClearStage" + N + index, so chapter 1's
	/// first entry is "ClearStage10". Like itemKindsNum, each count lags its list until the next
	/// Save or Load.
	/// </summary>
	public int clearStageKindsNum1 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList1;

	public int clearStageKindsNum2 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList2;

	public int clearStageKindsNum3 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList3;

	public int clearStageKindsNum4 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList4;

	public int clearStageKindsNum5 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList5;

	public int clearStageKindsNum6 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList6;

	public int clearStageKindsNum7 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList7;

	public int clearStageKindsNum8 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList8;

	public int clearStageKindsNum9 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList9;

	public int clearStageKindsNum10 = 0;       //클리어한 스테이지 갯수
	public System.Collections.Generic.List<int> clearStageList10;

	public int getItemStageKindsNum = 0;        //특별 아이템 종류 갯수
	/// <summary>
	/// Each SpecialStage is written as its int value under "GetItemStage" + index and cast back to
	/// the enum by Load.
	/// </summary>
	public System.Collections.Generic.List<SpecialStage> getSpecialStageList;
	/// <summary>
	/// The only float field; it is written with SetFloat and defaults to 0 on Load.
	/// </summary>
	public float feverGuage;         //피버모드 게이지

	//저장
	public void Save()
	{
		// Counts are refreshed from the lists before anything is written, so the stored count
		// always matches the number of index keys written below.
		itemKindsNum = itemList.Count;   //아이템 종류 갯수
		getItemStageKindsNum = getSpecialStageList.Count;



		UnityEngine.PlayerPrefs.SetInt("itemKindsNum", itemKindsNum);
		UnityEngine.PlayerPrefs.SetInt("getItemStageKindsNum", getItemStageKindsNum);

		UnityEngine.PlayerPrefs.SetInt("level", level);
		UnityEngine.PlayerPrefs.SetInt("hpPoint", hpPoint);
		UnityEngine.PlayerPrefs.SetInt("powerPoint", powerPoint);
		UnityEngine.PlayerPrefs.SetInt("timePoint", timePoint);
		UnityEngine.PlayerPrefs.SetInt("armorPoint", armorPoint);
		UnityEngine.PlayerPrefs.SetInt("highScore", highScore);
		UnityEngine.PlayerPrefs.SetInt("levelPoint", levelPoint);
		UnityEngine.PlayerPrefs.SetInt("coin", coin);
		UnityEngine.PlayerPrefs.SetInt("heal_ItemNum", heal_ItemNum);
		UnityEngine.PlayerPrefs.SetInt("shield_ItemNum", shield_ItemNum);
		UnityEngine.PlayerPrefs.SetFloat("feverGuage", feverGuage);

		// Index keys past the count that an earlier, longer save left behind stay in PlayerPrefs;
		// Load never reads past the stored count, so it ignores them.
		for (int i = 0; i < itemKindsNum; i++)
		{
			UnityEngine.PlayerPrefs.SetInt("ItemKey" + i, itemList[i]);//저장
		}

		for (int i = 0; i < getItemStageKindsNum; i++)
		{
			UnityEngine.PlayerPrefs.SetInt("GetItemStage" + i, (int)getSpecialStageList[i]);//저장
		}

		// SaveStage also updates each chapter's count field through its ref parameter.
		SaveStage(1, ref clearStageKindsNum1, ref clearStageList1);
		SaveStage(2, ref clearStageKindsNum2, ref clearStageList2);
		SaveStage(3, ref clearStageKindsNum3, ref clearStageList3);
		SaveStage(4, ref clearStageKindsNum4, ref clearStageList4);
		SaveStage(5, ref clearStageKindsNum5, ref clearStageList5);
		SaveStage(6, ref clearStageKindsNum6, ref clearStageList6);
		SaveStage(7, ref clearStageKindsNum7, ref clearStageList7);
		SaveStage(8, ref clearStageKindsNum8, ref clearStageList8);
		SaveStage(9, ref clearStageKindsNum9, ref clearStageList9);
		SaveStage(10, ref clearStageKindsNum10, ref clearStageList10);

		// Writes all the Set calls above to disk in one step.
		UnityEngine.PlayerPrefs.Save();//PlayerPrefs 파일 로컬에 저장
		UnityEngine.Debug.Log("플레이어 데이터 저장");
	}
	//로드
	public void Load()
	{
		//레벨
		if (UnityEngine.PlayerPrefs.HasKey("level"))
			level = UnityEngine.PlayerPrefs.GetInt("level");
		else
			level = 1;

		//체력 레벨
		if (UnityEngine.PlayerPrefs.HasKey("hpPoint"))
			hpPoint = UnityEngine.PlayerPrefs.GetInt("hpPoint");
		else
			hpPoint = 0;

		//스킬 위력레벨
		if (UnityEngine.PlayerPrefs.HasKey("powerPoint"))
			powerPoint = UnityEngine.PlayerPrefs.GetInt("powerPoint");
		else
			powerPoint = 0;

		//스킬 지속시간  레벨
		if (UnityEngine.PlayerPrefs.HasKey("timePoint"))
			timePoint = UnityEngine.PlayerPrefs.GetInt("timePoint");
		else
			timePoint = 0;

		//방어력 레벨
		if (UnityEngine.PlayerPrefs.HasKey("armorPoint"))
			armorPoint = UnityEngine.PlayerPrefs.GetInt("armorPoint");
		else
			armorPoint = 0;

		//highScore
		if (UnityEngine.PlayerPrefs.HasKey("highScore"))
			highScore = UnityEngine.PlayerPrefs.GetInt("highScore");
		else
			highScore = 0;

		//남은 레벨포인트
		if (UnityEngine.PlayerPrefs.HasKey("levelPoint"))
			levelPoint = UnityEngine.PlayerPrefs.GetInt("levelPoint");
		else
			levelPoint = 0;


		//재화코인
		if (UnityEngine.PlayerPrefs.HasKey("coin"))
			coin = UnityEngine.PlayerPrefs.GetInt("coin");
		else
			coin = 0;

		//힐 아이템 
		if (UnityEngine.PlayerPrefs.HasKey("heal_ItemNum"))
			heal_ItemNum = UnityEngine.PlayerPrefs.GetInt("heal_ItemNum");
		else
			heal_ItemNum = 0;

		//쉴드 아이템 
		if (UnityEngine.PlayerPrefs.HasKey("shield_ItemNum"))
			shield_ItemNum = UnityEngine.PlayerPrefs.GetInt("shield_ItemNum");
		else
			shield_ItemNum = 0;

		//피버모드 게이지 
		if (UnityEngine.PlayerPrefs.HasKey("feverGuage"))
			feverGuage = UnityEngine.PlayerPrefs.GetFloat("feverGuage");
		else
			feverGuage = 0f;

		//아이템 종류갯수 
		if (UnityEngine.PlayerPrefs.HasKey("itemKindsNum"))
		{
			itemKindsNum = UnityEngine.PlayerPrefs.GetInt("itemKindsNum");

			// A positive count replaces the list's contents with the stored entries. A zero count
			// or a missing key leaves an existing list as it is and only replaces null with an
			// empty list.
			if (itemKindsNum > 0)
			{
				if (itemList == null)
				{
					itemList = new System.Collections.Generic.List<int>();
				}
				itemList.Clear();

				for (int i = 0; i < itemKindsNum; i++)
				{
					// GetInt returns 0 for an index key that does not exist.
					itemList.Add(UnityEngine.PlayerPrefs.GetInt("ItemKey" + i));
				}
			}
			else
			{
				//아이템을 얻은게 없습니다.
				if (itemList == null)
				{
					itemList = new System.Collections.Generic.List<int>();
				}
			}

		}
		else
		{
			itemKindsNum = 0;

			if (itemList == null)
			{
				itemList = new System.Collections.Generic.List<int>();
			}
		}



		// Follows the same scheme as the item list, casting each stored int back to SpecialStage.
		if (UnityEngine.PlayerPrefs.HasKey("getItemStageKindsNum"))
		{
			getItemStageKindsNum = UnityEngine.PlayerPrefs.GetInt("getItemStageKindsNum");

			if (getItemStageKindsNum > 0)
			{
				if (getSpecialStageList == null)
				{
					getSpecialStageList = new System.Collections.Generic.List<SpecialStage>();
				}
				getSpecialStageList.Clear();

				for (int i = 0; i < getItemStageKindsNum; i++)
				{
					getSpecialStageList.Add((SpecialStage)UnityEngine.PlayerPrefs.GetInt("GetItemStage" + i));
				}
			}
			else
			{
				//아이템을 얻은게 없습니다.
				if (getSpecialStageList == null)
				{
					getSpecialStageList = new System.Collections.Generic.List<SpecialStage>();
				}
			}

		}
		else
		{
			getItemStageKindsNum = 0;

			if (getSpecialStageList == null)
			{
				getSpecialStageList = new System.Collections.Generic.List<SpecialStage>();
			}
		}


		// Chapters must load before the migration below, because LoadStage makes every chapter
		// list non-null and the migration adds to those lists through GetStageList.
		LoadStage(1, ref clearStageKindsNum1, ref clearStageList1);
		LoadStage(2, ref clearStageKindsNum2, ref clearStageList2);
		LoadStage(3, ref clearStageKindsNum3, ref clearStageList3);
		LoadStage(4, ref clearStageKindsNum4, ref clearStageList4);
		LoadStage(5, ref clearStageKindsNum5, ref clearStageList5);
		LoadStage(6, ref clearStageKindsNum6, ref clearStageList6);
		LoadStage(7, ref clearStageKindsNum7, ref clearStageList7);
		LoadStage(8, ref clearStageKindsNum8, ref clearStageList8);
		LoadStage(9, ref clearStageKindsNum9, ref clearStageList9);
		LoadStage(10, ref clearStageKindsNum10, ref clearStageList10);

		//예전 세이브 데이터
		if (UnityEngine.PlayerPrefs.HasKey("clearStageKindsNum"))
		{
			// In the old save format every cleared stage sat in one flat list, encoded as
			// chapterIndex*100 + stage. For example, 305 means chapter index 3 (chapter 4), stage
			// 5; the chapter's list keeps the whole floor number, as a clear adds it.
			int clearStageKindsNum = UnityEngine.PlayerPrefs.GetInt("clearStageKindsNum");
			if (clearStageKindsNum > 0)
			{
				for (int i = 0; i < clearStageKindsNum; i++)
				{

					// A stored value of 1000 or more gives an index above 9, which no case
					// matches, so that entry is dropped while its key is still deleted below.
					int CurrentDID = UnityEngine.PlayerPrefs.GetInt("ClearStage" + i) / 100;//현재 세이브데이터 스테이지 구하기
					int CurrentSID = UnityEngine.PlayerPrefs.GetInt("ClearStage" + i);//현재 세이브데이터 스테이지 구하기

					switch (CurrentDID)
					{
						// Case k adds to chapter k+1's list, after any entries already loaded for
						// that chapter and without checking for duplicates.
						case 0:
							//1-챕터
							GetStageList(1).Add(CurrentSID);
							break;
						case 1:
							//2-챕터
							GetStageList(2).Add(CurrentSID);
							break;
						case 2:
							//3-챕터
							GetStageList(3).Add(CurrentSID);
							break;
						case 3:
							//4-챕터
							GetStageList(4).Add(CurrentSID);
							break;
						case 4:
							//5-챕터
							GetStageList(5).Add(CurrentSID);
							break;
						case 5:
							//6-챕터
							GetStageList(6).Add(CurrentSID);
							break;
						case 6:
							//7-챕터
							GetStageList(7).Add(CurrentSID);
							break;
						case 7:
							//8-챕터
							GetStageList(8).Add(CurrentSID);
							break;
						case 8:
							//9-챕터
							GetStageList(9).Add(CurrentSID);
							break;
						case 9:
							//10-챕터
							GetStageList(10).Add(CurrentSID);
							break;
					}

					//이전 세이브 데이터 삭제
					UnityEngine.PlayerPrefs.DeleteKey("ClearStage" + i);
				}
			}

			//이전 세이브 데이터 삭제
			UnityEngine.PlayerPrefs.DeleteKey("clearStageKindsNum");
			// Writes the moved stages and their counts at once, before the old keys' removal can
			// reach the disk without them.
			Save();
		}


		UnityEngine.Debug.Log("플레이어 데이터 로드");
	}

	/// <summary>
	/// Loads one chapter, chosen by number, into the count and list fields passed by ref, so the
	/// same code serves all ten chapters. With _num 3 it reads "clearStageKindsNum3" and then
	/// "ClearStage30", "ClearStage31" and so on.
	/// </summary>
	public void LoadStage(int _num, ref int clearStageKindsNum, ref System.Collections.Generic.List<int> clearStageList)
	{
		if (UnityEngine.PlayerPrefs.HasKey("clearStageKindsNum" + System.Convert.ToString(_num)))
		{

			clearStageKindsNum = UnityEngine.PlayerPrefs.GetInt("clearStageKindsNum" + System.Convert.ToString(_num));

			if (clearStageKindsNum > 0)
			{
				if (clearStageList == null)
				{
					clearStageList = new System.Collections.Generic.List<int>();
				}
				// Clearing before refilling stops a repeated Load from duplicating entries.
				clearStageList.Clear();

				for (int i = 0; i < clearStageKindsNum; i++)
				{
					clearStageList.Add(UnityEngine.PlayerPrefs.GetInt("ClearStage" + System.Convert.ToString(_num) + i));
				}
			}
			else
			{
				//클리어한 스테이지가 없습니다.
				if (clearStageList == null)
				{
					clearStageList = new System.Collections.Generic.List<int>();
				}
			}

		}
		else
		{
			clearStageKindsNum = 0;

			if (clearStageList == null)
			{
				clearStageList = new System.Collections.Generic.List<int>();
			}
		}
	}

	/// <summary>
	/// Counterpart of LoadStage with the same key pattern. It sets the caller's count field to the
	/// list's Count before writing, so the list must not be null.
	/// </summary>
	public void SaveStage(int _num, ref int clearStageKindsNum, ref System.Collections.Generic.List<int> clearStageList)
	{
		clearStageKindsNum = clearStageList.Count;

		UnityEngine.PlayerPrefs.SetInt("clearStageKindsNum" + System.Convert.ToString(_num), clearStageKindsNum);

		for (int i = 0; i < clearStageKindsNum; i++)
		{
			UnityEngine.PlayerPrefs.SetInt("ClearStage" + System.Convert.ToString(_num) + i, clearStageList[i]);//저장
		}
	}

	/// <summary>
	/// Returns the chapter's count field as of the last Save or Load, not the live list size. Any
	/// value outside 1 to 10 logs a message and returns 0.
	/// </summary>
	public int GetStageNum(int _num)
	{
		switch (_num)
		{
			case 0:
			default:
				UnityEngine.Debug.Log("1~10사이의 값을 입력하세요.");
				return 0;
			case 1:
				return clearStageKindsNum1;
			case 2:
				return clearStageKindsNum2;
			case 3:
				return clearStageKindsNum3;
			case 4:
				return clearStageKindsNum4;
			case 5:
				return clearStageKindsNum5;
			case 6:
				return clearStageKindsNum6;
			case 7:
				return clearStageKindsNum7;
			case 8:
				return clearStageKindsNum8;
			case 9:
				return clearStageKindsNum9;
			case 10:
				return clearStageKindsNum10;
		}
	}

	/// <summary>
	/// Returns the chapter's own list object, so adding to it changes what Save writes. Outside 1
	/// to 10 it logs a message and returns null.
	/// </summary>
	public System.Collections.Generic.List<int> GetStageList(int _num)
	{
		switch (_num)
		{
			case 0:
			default:
				UnityEngine.Debug.Log("1~10사이의 값을 입력하세요.");
				return null;
			case 1:
				return clearStageList1;
			case 2:
				return clearStageList2;
			case 3:
				return clearStageList3;
			case 4:
				return clearStageList4;
			case 5:
				return clearStageList5;
			case 6:
				return clearStageList6;
			case 7:
				return clearStageList7;
			case 8:
				return clearStageList8;
			case 9:
				return clearStageList9;
			case 10:
				return clearStageList10;
		}
	}
}
