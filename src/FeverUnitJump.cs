/*
 * Makes an object bob in a loop: it rises 0.2 units in 0.2 s, falls back in 0.2 s, pauses 0.02 s
 * and repeats. Action records the resting position and starts the loop after a delay of number/4
 * seconds, so numbered objects start one after another, for example number 3 waits 0.75 s. Stop
 * puts the object back at the recorded position and cancels pending Invoke calls.
 */
using System;
using Generic;
using Generic.Util;
using UnityEngine;

public class FeverUnitJump : BaseMonoBehaviour
{
	public int number;
	Vector3 startPosition;
	
	public FeverUnitJump ()
	{
	}
	
	protected override void OnAwake()
	{
		base.OnAwake();
	}
	
	public void Stop()
	{	
		gameObject.transform.position = startPosition;
		CancelInvoke();
	}
	
	public void Action()
	{	
		startPosition = gameObject.transform.position;
		Invoke("Up",(float)number/4);
		iTween.Stop(gameObject);
	}
	
	void Up()
	{	
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject,iTween.Hash("y",startPosition.y+0.2f,
			"time",0.2f,"easetype",iTween.EaseType.easeOutCubic,"oncomplete","OnMoveUpComplete"));
	}
	
	void OnMoveUpComplete()
	{	
		Down();
	}
	
	void Down()
	{
		iTween.MoveTo(gameObject,iTween.Hash("y",startPosition.y,
			"time",0.2f,"easetype",iTween.EaseType.easeInCubic,"oncomplete","OnMoveDownComplete"));
	}
	
	void OnMoveDownComplete()
	{
		Invoke("Up",0.02f);
	}
}
