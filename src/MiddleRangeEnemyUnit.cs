/*
 * An enemy type for middle range that adds no behaviour to EnemyUnit.
 */
using UnityEngine;
using Generic.Util;

public class MiddleRangeEnemyUnit : EnemyUnit
{
	public MiddleRangeEnemyUnit()
	{
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
	}
}
