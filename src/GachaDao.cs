/*
 * Exposes the gacha unit master list and the total of its ratio values.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;
using Generic.Data;
using Generic.Util;

public class GachaDao
{
	private List<MasterGachaUnitDto> list;

	public GachaDao ()
	{
		list = MasterDataManager.Instance.GachaUnit;
	}

	public List<MasterGachaUnitDto> List { get { return list; } }

	public int GetTotalRatio ()
	{
		// Adds up every row's ratio, so ratios 70 and 30 give 100; an empty list gives 0.
		return list.Sum(dto => dto.ratio);
	}
}
