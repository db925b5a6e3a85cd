/*
 * An ally type for middle range that adds no behaviour to AllyUnit.
 */
using UnityEngine;
using Generic.Util;

public class MiddleRangeUnit : AllyUnit
{
	public MiddleRangeUnit()
	{
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
	}
}
