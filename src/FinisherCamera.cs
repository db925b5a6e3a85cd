/*
 * Starts hidden and registers itself with the battle object manager on wake.
 */
using UnityEngine;

public class FinisherCamera : BaseGameCamera 
{
	protected override void OnAwake()
	{
		base.OnAwake();
		gameObject.SetActive(false);
		BattleObjectManager.Instance.finisherCamera = this;
	}

}
