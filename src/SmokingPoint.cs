using UnityEngine;

/// <summary>
/// 煙の出る地点のコンポーネント.
/// </summary>
public class SmokingPoint : Generic.BaseMonoBehaviour {
	/// <summary>
	/// エフェクト.
	/// </summary>
	public GameObject effect;

	protected override void OnAwake() {
		base.OnAwake();

		// 初期状態は非表示
		this.effect.SetActive(false);
	}

	/// <summary>
	/// エフェクトを表示.
	/// </summary>
	public void ShowEffect() {
		this.effect.SetActive(true);
	}
}
