/*
 * Shows a bar that follows a target object and displays a value. On awake it caches the EnergyBar
 * and the follow component and subscribes to the fever-time events. The bar deactivates itself
 * when START_FEVER_TIME fires.
 */
using Generic.Events;
using Generic.UI;
using UnityEngine;
using EnergyBarToolkit;

public class FeverCountGauge : BaseUIBehaviour
{
	private EnergyBar energyBar;
	private EnergyBarFollowObject energyBarFollowObject;

	protected override void OnAwake()
	{
		base.OnAwake();
		
		energyBar = GetComponent<EnergyBar>();
		energyBarFollowObject = GetComponent<EnergyBarFollowObject>();

		Battle.Instance.AddListener(BattleEvent.START_FEVER_TIME, OnStartFeverTime);
		Battle.Instance.AddListener(BattleEvent.END_FEVER_TIME, OnEndFeverTime);
	}
	
	private void OnEndFeverTime(IEvent e)
	{
	}
	
	private void OnStartFeverTime(IEvent e)
	{
		gameObject.SetActive(false);
	}
	
	public void SetFollowObject(GameObject value)
	{
		// The offset is 100 scaled by screen height over GameConfig.SCREEN_HEIGHT, so the bar sits
		// at the same relative height above the followed object on every resolution.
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
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
