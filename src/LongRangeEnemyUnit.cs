/*
 * An enemy type for long range that adds no behaviour to EnemyUnit.
 */
using UnityEngine;
using Generic.Util;

public class LongRangeEnemyUnit : EnemyUnit
{
	public LongRangeEnemyUnit()
	{
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
	}
}
