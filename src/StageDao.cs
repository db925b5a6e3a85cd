/*
 * Filters the stage and stage layout master lists held by MasterDataManager. A stage is found by
 * stage number, alone or with a sub number. Layout rows are found by stage id, alone or with a
 * type.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;
using Generic.Data;
using Generic.Util;

public class StageDao
{
	private List<MasterStageDto> stageList;
	private List<MasterStageLayoutDto> layoutList;

	public StageDao ()
	{
		stageList = MasterDataManager.Instance.StageData;
		layoutList = MasterDataManager.Instance.StageLayoutData;
	}

	/// <summary>
	/// ステージを取得する
	/// </summary>
	/// <param name="stageNumber">Stage number.</param>
	public List<MasterStageDto> GetStage (int stageNumber)
	{
		// Returns a new list that is empty when nothing matches, so the caller can change it
		// without touching the master data list.
		return stageList.Where(dto => dto.stageNumber == stageNumber)
			.ToList();
	}

	/// <summary>
	/// 指定したステージの情報を取得
	/// </summary>
	/// <param name="stageNumber">Stage number.</param>
	/// <param name="stageSubNumber">Stage sub number.</param>
	public MasterStageDto GetStage (int stageNumber, int stageSubNumber)
	{
		// Returns null when no row matches; if several rows share both numbers, the last one in
		// list order wins.
		return stageList.Where(dto => dto.stageNumber == stageNumber
		                       && dto.stageSubNumber == stageSubNumber)
			.LastOrDefault();
	}

	/// <summary>
	/// 指定したステージの配置情報を取得(敵、お宝)
	/// </summary>
	/// <param name="stageId">Stage identifier.</param>
	public List<MasterStageLayoutDto> GetStageLayout (int stageId)
	{
		return layoutList.Where(dto => dto.stageId == stageId)
			.ToList();
	}

	public List<MasterStageLayoutDto> GetStageLayout (int stageId, int type)
	{
		// The type argument is compared with MasterStageLayoutDto.type, and an empty list comes
		// back when nothing matches.
		return layoutList.Where(dto => dto.stageId == stageId
		                        && dto.type == type)
			.ToList();
	}
}
