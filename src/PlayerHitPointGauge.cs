/*
 * Player's hit-point bar that registers with BattleUIManager so callers can reach it there.
 */
using Generic.UI;
using UnityEngine;
using EnergyBarToolkit;

public class PlayerHitPointGauge : BaseUIBehaviour, IGauge
{
	private EnergyBar energyBar;
	
	protected override void OnAwake()
	{
		base.OnAwake();

		energyBar = GetComponent<EnergyBar>();
		BattleUIManager.Instance.playerHitPointGauge = this;
	}

	public void SetValue(float value)
	{
		// Treats the value as a fraction and truncates to whole points, so 0.456 becomes 45.
		energyBar.SetValueCurrent((int)(value * 100));
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
