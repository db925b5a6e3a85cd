/*
 * Looks up enemy unit master rows by id in the list that MasterDataManager holds.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;
using Generic.Data;
using Generic.Util;

public class EnemyUnitDao
{
	private List<MasterEnemyUnitDto> list;

	public EnemyUnitDao ()
	{
		list = MasterDataManager.Instance.EnemyUnit;
	}

	public MasterEnemyUnitDto Get (int id)
	{
		// If several rows share an id, the last one wins; an unknown id returns null.
		return list.Where(dto => dto.id == id).LastOrDefault();
	}
}
