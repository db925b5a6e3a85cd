using UnityEngine;

/// <summary>
/// フィニッシャーベース.
/// </summary>
public class BaseFinisher : Generic.BaseMonoBehaviour {
	/// <summary>
	/// 発射点のタイプ.
	/// </summary>
	private int firingPointType;

	/// <summary>
	/// 着弾点のタイプ.
	/// </summary>
	private int impactPointType;

	/// <summary>
	/// 着弾点位置.
	/// </summary>
	public Transform impactPoint;

	/// <summary>
	/// フィニッシャー情報
	/// </summary>
	private MasterUnitDto dto;

	/// <summary>
	/// 完了イベント.
	/// </summary>
	public event OnCompleteHandler onComplete;
	/// <summary>
	/// Fired once a finisher's flight has finished.
	/// </summary>
	public delegate void OnCompleteHandler();

	protected override void OnAwake() {
		base.OnAwake();
	}
	
	/// <summary>
	/// フィニッシャー発射.
	/// </summary>
	public virtual void Fire() {
	}

	/// <summary>
	/// データをセットする.
	/// </summary>
	/// <param name="dto">Dto.</param>
	public void SetData(MasterUnitDto dto) {
		this.dto = dto;
	}

	/// <summary>
	/// 発射点と着弾点を設定する.
	/// </summary>
	/// <param name="firingPointType">Firing point type.</param>
	/// <param name="impactPointType">Impact point type.</param>
	public void SetPointType(int firingPointType, int impactPointType) {
		this.firingPointType = firingPointType;
		this.impactPointType = impactPointType;
	}
	
	/// <summary>
	/// 発射点を取得する.
	/// </summary>
	/// <returns>The finisher firing point.</returns>
	/// <param name="area">Area.</param>
	public GameObject GetFinisherFiringPoint(int area) {
		// 現在の戦場エリアを取得
		BattleField battleField = BattleObjectManager.Instance.battleField;
		// The area number picks which of the four areas supplies the point; which point within it
		// comes from SetPointType.
		BattleFieldArea battleFieldArea = battleField.GetArea(area);

		// 現在のエリアに設置されている発射点を取得
		return battleFieldArea.GetFinisherFiringPoint(this.firingPointType);
	}
	
	/// <summary>
	/// 着弾点を取得する.
	/// </summary>
	/// <returns>The finisher impact point.</returns>
	/// <param name="area">Area.</param>
	public GameObject GetFinisherImpactPoint(int area) {
		// 現在の戦場エリアを取得
		BattleField battleField = BattleObjectManager.Instance.battleField;
		BattleFieldArea battleFieldArea = battleField.GetArea(area);

		// 現在のエリアに設置されている着弾点を取得
		return battleFieldArea.GetFinisherImpactPoint(this.impactPointType);
	}

	/// <summary>
	/// 完了時の処理を呼び出す.
	/// </summary>
	protected void OnComplete() {
		if (this.onComplete != null) {
			this.onComplete ();
		}
	}

	/// <summary>
	/// 敵ユニット全体に固定値のダメージ.
	/// </summary>
	protected void DamageToAllEnemyUnit() {
		// 敵ユニットリストの取得
		var enemyUnitList = BattleUnitManager.Instance.GetEnemyList();
		
		// 全ての敵にダメージ
		foreach (UnitBase enemyUnit in enemyUnitList) {
			// Applies the same fixed value from the unit data to every enemy; SetData must have
			// run first or this dereferences null.
			enemyUnit.Damage((int)this.dto.finisherEffectValue);
		}

		// エフェクト（SE）
		SE.Play(SoundPath.SE_ENTIRE_ATTACK, true);
	}

	/// <summary>
	/// 自分のHPをデータベースの値だけ回復.
	/// </summary>
	protected void RecoveryPlayer() {
		// プレイヤーのHPを回復
		BattleUnitManager.Instance.PlayerUnit.RecoveryHitPoint ((int)this.dto.finisherEffectValue);

		// エフェクト（SE）
		SE.Play(SoundPath.SE_HEAL, true);
	}

	/// <summary>
	/// 攻撃スピードアップ.
	/// </summary>
	protected void SpeedUpAllyUnit() {
		// バトルに攻撃スピードアップフラグを追加
		Battle.Instance.StartAttackSpeedUp();
		
		// エフェクト（SE）
		SE.Play(SoundPath.SE_BUFF, true);
	}
}
