/*
 * A story row holds an id and its text, copied from MasterStoryEntity.Param.
 */
using UnityEngine;

public class MasterStoryDto
{
	public int id;
	public string text;

	public MasterStoryDto ()
	{
	}

	public void SetParam (MasterStoryEntity.Param param)
	{
		id = param.id;
		text = param.text;
	}
}
