/*
 * Base class for gauges: SetValue passes a value from 0 to 1 to the EnergyBar on the same object,
 * and Show and Hide set the object active or inactive.
 */
using UnityEngine;
using Generic.UI;

/// <summary>
/// ゲージUIの基底クラス.
/// </summary>
public class GaugeBase : BaseUIBehaviour {

	/// <summary>
	/// 値を設定する(0-1).
	/// </summary>
	public virtual void SetValue( float value ){
		GetComponent<EnergyBar>().SetValueF(value);
	}

	public virtual void Show(){
		gameObject.SetActive(true);
	}

	public virtual void Hide(){
		gameObject.SetActive(false);
	}
}
