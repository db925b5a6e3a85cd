/*
 * Persistent user state: owned units, party slots keyed by number, stage progress, story entries
 * and coins, saved and loaded through SaveDataManager. A new save gets Initialize, which seeds one
 * starting unit into party slot 1, adds a UserStageData built with 1 and sets the starting coins,
 * then saves. A loaded save gets Expand, which creates the story dictionary if the stored data had
 * none.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Generic.Data;

public class UserData : ISaveData
{
	private bool initialize;
	private List<AllyUnitData> units;
	private Dictionary<int, AllyUnitData> partyMember;
	private List<UserStageData> stageData;
	private Dictionary<int, UserStoryData> story;

	/// <summary>
	/// ユーザーの所持金
	/// </summary>
	public int coin;


	public UserData ()
	{
		units = new List<AllyUnitData>();
		partyMember = new Dictionary<int, AllyUnitData>();
		stageData = new List<UserStageData>();
		story = new Dictionary<int, UserStoryData>();
	}

	public List<AllyUnitData> Units { get { return units; } }

	public Dictionary<int, AllyUnitData> PartyMember { get { return partyMember; } }

	public List<UserStageData> StageData { get { return stageData; } }
	
	public Dictionary<int, UserStoryData> Story { get { return story; } }


	public void Initialize ()
	{
		if (initialize) {
			return;
		}

		SetInitialData();
		UnityEngine.Debug.Log("!!ユーザーの初期データを登録しました!!");

		initialize = true;
		Save();
	}

	private void SetInitialData ()
	{
		partyMember = new Dictionary<int, AllyUnitData>();

		AllyUnitData unit1 = new AllyUnitData(GameConfig.PLAYER_INITIAL_UNIT_ID);

		// The same object goes into both partyMember and units, so changes to one show up in the
		// other.
		partyMember[1] = unit1;

		units.Add(unit1);

		stageData = new List<UserStageData>();
		stageData.Add(new UserStageData(1));

		// 初期ゴールド
		coin = GameConfig.PLAYER_INITIAL_COIN;
	}

	public void Save ()
	{
		SaveDataManager.Instance.Save<UserData>(this);
	}

	public void Expand ()
	{
		if (story == null) {
			story = new Dictionary<int, UserStoryData>();
		}
	}

	/// <summary>
	/// ユニットの取得 IDから
	/// </summary>
	/// <returns>The component.</returns>
	/// <param name="unitId">Unit identifier.</param>
	public AllyUnitData GetUnitData (int unitId)
	{
		// Returns null if the user owns no unit with that id; if there are duplicates, the one
		// added last wins.
		return units.Where(dto => dto.UnitId == unitId)
			.LastOrDefault();
	}
}
