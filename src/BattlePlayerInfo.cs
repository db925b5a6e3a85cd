/*
 * Hides the player info panel for the length of fever time by deactivating its GameObject on
 * Battle's start event and reactivating it on the end event.
 */
using UnityEngine;
using Generic;
using Generic.Events;
using Generic.UI;
using UnityEngine.UI;

public class BattlePlayerInfo : BaseMonoBehaviour {

	protected override void OnAwake () {
		base.OnAwake ();

		Battle.Instance.AddListener(Battle.EVENT_NAME_START_FEVER_TIME, OnStartFeverTime);
		Battle.Instance.AddListener(Battle.EVENT_NAME_END_FEVER_TIME, OnEndFeverTime);
	}

	private	void	OnEndFeverTime(IEvent e)
	{
		gameObject.SetActive (true);
	}

	private	void	OnStartFeverTime(IEvent e)
	{
		gameObject.SetActive (false);

	}

}
