/*
 * Swaps which HP gauge the battle header shows: Battle's fever-time start event hides the castle
 * gauge and shows the lord gauge, and the end event reverses it. OnAwake caches both gauge
 * components before it registers the listeners, so the handlers find them set, and it publishes
 * itself as BattleUIManager's header.
 */
using UnityEngine;
using Generic.Events;
using Generic;
using Generic.UI;

public class BattleHeader : BaseMonoBehaviour {

	public GameObject castleHpGaugeObject;
	public GameObject lordHpGaugeObject;
	private CastleHpGauge castleHpGauge;
	private LordHpGauge lordHpGauge;

	protected override void OnAwake () {
		base.OnAwake ();

		castleHpGauge = castleHpGaugeObject.GetComponent<CastleHpGauge>();
		lordHpGauge = lordHpGaugeObject.GetComponent<LordHpGauge> ();

		BattleUIManager.Instance.header = this;

		Battle.Instance.AddListener(Battle.EVENT_NAME_START_FEVER_TIME, OnStartFeverTime);
		Battle.Instance.AddListener(Battle.EVENT_NAME_END_FEVER_TIME, OnEndFeverTime);
	}
	/// <summary>
	///	フィーバータイム終了
	/// </summary>
	/// <param name="e">Event data.</param>
	private void OnEndFeverTime(IEvent e)
	{
		castleHpGauge.Show ();
		lordHpGauge.Hide ();
	}

	/// <summary>
	///	フィーバータイム開始
	/// </summary>
	/// <param name="e">Event data.</param>
	private void OnStartFeverTime(IEvent e)
	{
		castleHpGauge.Hide ();
		lordHpGauge.Show ();
	}
}
