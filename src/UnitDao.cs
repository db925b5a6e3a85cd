/*
 * Looks up unit master rows by id.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;
using Generic.Data;
using Generic.Util;

public class UnitDao
{
	private List<MasterUnitDto> list;

	public UnitDao ()
	{
		list = MasterDataManager.Instance.Unit;
	}

	public MasterUnitDto Get (int id)
	{
		// Throws InvalidOperationException for an unknown id; if several rows share the id, the
		// first match is returned.
		return list.Where(dto => dto.id == id).First();
	}
}
