/*
 * Ally unit that adds nothing to AllyUnit; OnAwake only runs the base setup.
 */
using UnityEngine;

public class ShortRangeUnit : AllyUnit {
	protected override void OnAwake() {
		base.OnAwake();
	}
}
