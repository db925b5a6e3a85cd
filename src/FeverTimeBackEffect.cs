/*
 * Component for the fever time background; its Awake only runs the base setup.
 */
using UnityEngine;

/// <summary>
/// フィーバータイム背景.
/// </summary>
public class FeverTimeBackEffect : Generic.BaseMonoBehaviour {
	protected override void OnAwake() {
		base.OnAwake();
	}
}
