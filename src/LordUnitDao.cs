/*
 * Looks up lord unit master rows by id.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;
using Generic.Data;
using Generic.Util;

public class LordUnitDao
{
	private List<MasterLordUnitDto> list;

	public LordUnitDao ()
	{
		list = MasterDataManager.Instance.LordUnit;
	}

	public MasterLordUnitDto Get (int id)
	{
		// First throws InvalidOperationException when no row has the id; if several rows share it,
		// the first one wins.
		return list.Where(dto => dto.id == id).First();
	}
}
