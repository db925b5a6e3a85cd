/*
 * Alternates the lord between visible and hidden on one shared Timer: it waits 5 s, shows the lord
 * for 3 s, hides it, and repeats. Each handler unsubscribes itself before subscribing the next, so
 * only one handler is attached at a time. The cycle stops for good once the lord is dead.
 */
using UnityEngine;
using Generic;

public class Load : BaseMonoBehaviour
{
	const float APPEARS_INTERVAL = 5f;
	const float APPEARS_TIME = 3f;
	
	public GameObject loadUnitObject
;
	public GameObject feverLordUnitObject;
	
	Timer timer;
	
	public Load()
	{}
	
	protected override void OnAwake()
	{
		base.OnAwake();
		timer = GetComponent<Timer>();
		
		lordUnit = loadUnitObject.GetComponent<LordUnit>();
		
		StartAppearTimer();
	}
	
	LordUnit lordUnit;
	
	public void StartAppearTimer()
	{
		timer.onTimer += OnAppearTimer;
		timer.StartTimer(APPEARS_INTERVAL);
	}
	
	void OnAppearTimer()
	{
		timer.onTimer -= OnAppearTimer;
		
		// A dead lord ends the cycle, because no further timer is started.
		if(lordUnit.IsDead())
			return;
		
		lordUnit.Appear();
		
		timer.onTimer += OnHideTimer;
		timer.StartTimer(APPEARS_TIME);
	}
	
	void OnHideTimer()
	{
		timer.onTimer -= OnHideTimer;
		
		if(lordUnit.IsDead())
			return;
		
		lordUnit.Hide();
		StartAppearTimer();
	}
}
