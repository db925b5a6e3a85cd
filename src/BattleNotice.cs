/*
 * Stacks battle notice messages. Each show-notice event from Battle pushes every still-visible
 * message up one slot, then spawns a fresh message from the prefab under the messages parent and
 * fills it with Battle's two notice strings. The list tracks live messages, and each one removes
 * itself through its onComplete event just before it destroys itself.
 */
using UnityEngine;
using System.Collections.Generic;
using Generic.Events;
using Generic.UI;
using Generic;

/// <summary>
/// バトルテロップ
/// </summary>
public class BattleNotice : BaseUIBehaviour {

	//通知しているメッセージのプレハブ
	public GameObject messagePrefab;

	//メッセージを入れておく場所（親）
	public GameObject messages;

	//通知メッセージのリスト
	private List<BattleNoticeMessage> list;

	protected override void OnAwake () {
		base.OnAwake();

		RectTransform.anchoredPosition = Vector2.zero;

		list = new List<BattleNoticeMessage> ();

		Battle.Instance.AddListener(Battle.EVENT_NAME_SHOW_NOTICE, OnShowNotice);
	}

	/// <summary>
	/// メッセージの通知を開始
	/// </summary>
	/// <param name="e">Event data.</param>
	private	void OnShowNotice(IEvent e)
	{
		//先に居たメッセージを上にあげる
		foreach (BattleNoticeMessage message in list) {
			
			//すでに非表示になっているなら
			if (message.IsHiding)
				continue;

			// Hiding messages are skipped because UpPosition does nothing for them; a waiting
			// message slides at once, and one still entering reserves the move.
			message.UpPosition ();
		}

		//生成
		GameObject messageObject	= Instantiate(messagePrefab) as GameObject;
		messageObject.name			= messagePrefab.name;
		messageObject.transform.SetParent(messages.transform, false);

		BattleNoticeMessage top		= messageObject.GetComponent<BattleNoticeMessage> ();
		top.onComplete += OnCompleteMessage;
		top.Show (Battle.Instance.NoticeMessage1,Battle.Instance.NoticeMessage2);

		list.Add (top);
	}

	/// <summary>
	///	メッセージが完了したら
	/// </summary>
	/// <param name="value">Value.</param>
	private	void OnCompleteMessage(BattleNoticeMessage value)
	{
		value.onComplete -= OnCompleteMessage;
		list.Remove (value);
	}
}
