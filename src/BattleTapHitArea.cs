using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using Generic.UI;
using Generic;

/// <summary>
/// バトルにタップ可能エリアを設ける
/// </summary>
public class BattleTapHitArea : MonoBehaviour, IPointerDownHandler {

	/// <summary>
	///	タップした時の処理
	/// </summary>
	public	UnityEvent onTap;

	/// <summary>
	///	タップした時のイベント
	/// </summary>
	/// <param name="eventData">Data.</param>
	public	void OnPointerDown(PointerEventData eventData)
	{
		//リザルト中は操作できない
		if (Battle.Instance.IsGameClear || Battle.Instance.GemeOver)
			return;
	
		//タップイベント実行
		onTap.Invoke ();
	}

}
