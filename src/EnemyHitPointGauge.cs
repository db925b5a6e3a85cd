/*
 * Drives an enemy's hit-point bar. On awake it caches the EnergyBar and the follow component, then
 * places the bar above a target object, passes values to the bar and swaps an icon sprite by unit
 * range type. Show does nothing once the battle is cleared, and OnFinished hides the bar only when
 * its current value has reached zero.
 */
using UnityEngine;
using UnityEngine.UI;
using EnergyBarToolkit;
using Generic.UI;

public class EnemyHitPointGauge : BaseUIBehaviour, IGauge
{
	public Sprite iconS;
	public Sprite iconM;
	public Sprite iconL;
	public GameObject icon;

	private EnergyBar energyBar;
	private EnergyBarFollowObject energyBarFollowObject;
	
	protected override void OnAwake()
	{
		base.OnAwake();

		energyBar = GetComponent<EnergyBar>();
		energyBarFollowObject = GetComponent<EnergyBarFollowObject>();
	}

	public void SetFollowObject(GameObject value)
	{
		// Scales a 100-unit lift by screen height over GameConfig.SCREEN_HEIGHT so the bar keeps
		// the same relative height at any resolution; a screen twice the configured height gives
		// an offset of 200.
		float offsetHeight = 100 * ((float)Screen.height / GameConfig.SCREEN_HEIGHT);

		energyBarFollowObject.followObject = value;
		energyBarFollowObject.offset = new Vector3(0, offsetHeight, 0);
	}

	public void SetValue(float value)
	{
		energyBar.SetValueF(value);
	}

	public void Show()
	{
		if (Battle.Instance.IsGameClear) {
			return;
		}

		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnFinished()
	{
		if (energyBar.valueCurrent == 0) {
			Hide();
		}
	}

	/// <summary>
	/// A type matching none of the three range constants leaves the current sprite unchanged.
	/// </summary>
	public void SetIcon(int type)
	{
		Image iconImage = icon.GetComponent<Image>();
		if (type == UnitType.SHORT_RANGE) {
			iconImage.sprite = iconS;
		}
		else if (type == UnitType.MIDDLE_RANGE) {
			iconImage.sprite = iconM;
		}
		else if (type == UnitType.LONG_RANGE) {
			iconImage.sprite = iconL;
		}
	}
}
