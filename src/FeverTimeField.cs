using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// フィーバータイムフィールド.
/// </summary>
public class FeverTimeField : Generic.BaseMonoBehaviour {
	/// <summary>
	/// フィーバータイム。
	/// </summary>
	private const float TIME = 15f;

	/// <summary>
	/// カウントダウンの開始時間
	/// </summary>
	private const float COUNT_DOWN_TIME = 3f;

	/// <summary>
	/// タイマー.
	/// </summary>
	private Timer timer;

	/// <summary>
	/// 射撃点.
	/// </summary>
	public GameObject shootPoint;

	/// <summary>
	/// タイマーカウント.
	/// </summary>
	private int timerCount;

	/// <summary>
	/// ユニットポジション配列.
	/// </summary>
	public GameObject[] unitPositions;

	protected override void OnAwake() {
		base.OnAwake();

		this.timer = GetComponent<Timer>();
		// The field stays hidden until the start_fever_time event arrives.
		this.gameObject.SetActive(false);
		BattleObjectManager.Instance.feverTimeField = this;

		// フィーバータイムフィールド開始イベント
		Battle.Instance.AddListener (BattleEvent.START_FEVER_TIME, OnStartFeverTime);

		// フィーバータイム終了イベント
		Battle.Instance.AddListener (BattleEvent.END_FEVER_TIME, OnEndFeverTime);
	}

	private void OnEndFeverTime(Generic.Events.IEvent e) {
		// A knockout ends fever time before the timer does, so the handler is removed here too.
		this.timer.onTimer -= this.OnTimer;
		BGM.Play(SoundPath.BGM_BATTLE, true, true);
		if (BattleUIManager.Instance.timeLimit.BgmSpeedUp) {
			// Restores the faster pitch the timer uses when battle music had already been sped up
			// before fever time.
			BGM.ChangePitch(GameConfig.BGM_SPEED_UP_PITCH);
		}
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// フィーバータイムフィールド開始イベント
	/// </summary>
	/// <param name="e">E.</param>
	private void OnStartFeverTime(Generic.Events.IEvent e) {
		// Resets the fever lord unit before the field is shown for this round.
		BattleUnitManager.Instance.FeverTimeLordUnit.Reset ();
		this.gameObject.SetActive(true);

		foreach (GameObject ground in this.unitPositions) {
			FeverUnitJump unitJump = ground.GetComponent<FeverUnitJump>();
			unitJump.Action();
		}

		// タイマー開始
		this.StartTimer();
	}

	/// <summary>
	/// フィーバータイム経過タイマーを開始.
	/// </summary>
	private void StartTimer() {
		this.timerCount = 0;
		// Subscribed on every start and removed when fever time ends, so each fever round holds a
		// single handler.
		this.timer.onTimer += this.OnTimer;
		this.timer.StartTimer (1f, true);
	}

	/// <summary>
	/// タイマー経過イベント.
	/// </summary>
	private void OnTimer() {
		this.timerCount++;
		// Ticks are one second apart, so fever time ends on the 15th tick.
		if (this.timerCount >= TIME) {
			// フィーバータイム終了
			this.CompleteFeverTime();
			return;
		}
		
		// 三秒前のカウントダウン
		int time = 15 - timerCount;
		if (time >= 0 && time <= COUNT_DOWN_TIME) {
			BattleUIManager.Instance.feverTimeCountDown.Show();
		}
	}

	/// <summary>
	/// フィーバータイムの終了.
	/// </summary>
	private void CompleteFeverTime() {
		this.timer.onTimer -= this.OnTimer;
		this.timer.StopTimer();
		// Deactivated here as well as in OnEndFeverTime, which EndFeverTime may lead to.
		this.gameObject.SetActive(false);

		foreach (GameObject ground in this.unitPositions) {
			FeverUnitJump unitJump = ground.GetComponent<FeverUnitJump>();
			unitJump.Stop();
		}

		// フィーバータイム終了イベントを送信
		Battle.Instance.EndFeverTime();
	}

	/// <summary>
	/// ユニットの生成とセットを行う
	/// </summary>
	public void SetAllyUnit() {
		Dictionary<int, MasterUnitDto> dic = Party.Instance.Member;
		int setUnitCount = 0;

		foreach(KeyValuePair<int, MasterUnitDto> pairUnits in dic) {
			string prefab = ResourcePath.VOXEL_PREFAB_UNIT + pairUnits.Value.unitPrefab;
			GameObject prefabObj = Resources.Load(prefab) as GameObject;
			GameObject instance = GameObject.Instantiate(prefabObj);
			instance.tag = Tags.UNIT;
			// One position per party member in dictionary order; a party larger than unitPositions
			// throws.
			instance.transform.SetParent(this.unitPositions[setUnitCount].transform, false);

			setUnitCount++;
		}
	}
}
