/*
 * Finds the story row with a given id.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

using LitJson;
using Generic.Data;
using Generic.Util;

public class StoryDao
{
	private List<MasterStoryDto> list;

	public StoryDao ()
	{
		list = MasterDataManager.Instance.Story;
	}

	public MasterStoryDto Get (int id)
	{
		// First throws InvalidOperationException when the id is missing, rather than returning
		// null.
		return list.Where(dto => dto.id == id).First();
	}
}
