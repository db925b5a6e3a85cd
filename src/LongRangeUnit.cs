/*
 * An ally type for long range that adds no behaviour to AllyUnit.
 */
using UnityEngine;
using Generic.Util;

public class LongRangeUnit : AllyUnit
{
	public LongRangeUnit()
	{
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
	}
}
