/*
 * Enemy unit that adds nothing to EnemyUnit; OnAwake only runs the base setup.
 */
using UnityEngine;

public class ShortRangeEnemyUnit : EnemyUnit {
	protected override void OnAwake() {
		base.OnAwake();
	}
}
