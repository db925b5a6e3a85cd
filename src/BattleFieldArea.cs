using UnityEngine;
using System;

/// <summary>
/// バトルエリア.
/// </summary>
public class BattleFieldArea : Generic.BaseMonoBehaviour {
	#region 定数
	/// <summary>
	/// 東方向の回転補正.
	/// </summary>
	private const float ROTATION_EAST = 270f;

	/// <summary>
	/// 南方向の回転補正.
	/// </summary>
	private const float ROTATION_SOUTH = 0f;

	/// <summary>
	/// 西方向の回転補正.
	/// </summary>
	private const float ROTATION_WEST = 90f;

	/// <summary>
	/// 北方向の回転補正.
	/// </summary>
	private const float ROTATION_NORTH = 180f;
	#endregion

	/// <summary>
	/// タイプ.
	/// </summary>
	public int type;

	/// <summary>
	/// スポーンポイント.
	/// </summary>
	public SpawnPoint spawnPoint;

	/// <summary>
	/// フィニッシャー発射位置.
	/// </summary>
	public FinisherFiringPoint finisherFiringPoint;

	/// <summary>
	/// フィニッシャー着弾位置.
	/// </summary>
	public FinisherImpactPoint finisherImpactPoint;

	/// <summary>
	/// 回転のルート.
	/// </summary>
	public GameObject rotationRoot;

	/// <summary>
	/// 配置位置タイプ.
	/// </summary>
	private enum SpawnPontType {
		/// <summary>
		/// Values 1 to 6 pair left and right per rank; AddUnit does not read this enum, it picks a
		/// rank from unit.Type instead.
		/// </summary>
		LeftForward = 1,
		RightForward = 2,
		LeftMiddle = 3,
		RightMiddle = 4,
		LeftBack = 5,
		RightBack = 6
	}

	protected override void OnAwake() {
		base.OnAwake();

		// エリアタイプで回転方向を変更
		if (this.type == BattleFieldAreaType.EAST) {
			// Area type 1 is EAST in BattleFieldAreaType, so the rotation constants follow that
			// numbering; a type outside 1 to 4 leaves the root unrotated.
			this.rotationRoot.transform.Rotate(Vector3.up, BattleFieldArea.ROTATION_EAST);
		} else if (this.type == BattleFieldAreaType.SOUTH) {
			this.rotationRoot.transform.Rotate(Vector3.up, BattleFieldArea.ROTATION_SOUTH);
		} else if (this.type == BattleFieldAreaType.WEST) {
			this.rotationRoot.transform.Rotate(Vector3.up, BattleFieldArea.ROTATION_WEST);
		} else if (this.type == BattleFieldAreaType.NORTH) {
			this.rotationRoot.transform.Rotate(Vector3.up, BattleFieldArea.ROTATION_NORTH);
		}
	}

	/// <summary>
	/// スポーンポイントの情報.
	/// </summary>
	[Serializable]
	public class SpawnPoint {
		/// <summary>
		/// 前衛.
		/// </summary>
		public GameObject[] forward;

		/// <summary>
		/// 中衛.
		/// </summary>
		public GameObject[] middle;

		/// <summary>
		/// 後衛.
		/// </summary>
		public GameObject[] back;
	}

	/// <summary>
	/// フィニッシャー発射位置情報.
	/// </summary>
	[Serializable]
	public class FinisherFiringPoint {
		/// <summary>
		/// 左からの発射位置.
		/// </summary>
		public GameObject left;

		/// <summary>
		/// 中心からの発射位置.
		/// </summary>
		public GameObject center;

		/// <summary>
		/// 右からの発射点.
		/// </summary>
		public GameObject right;
	}

	/// <summary>
	/// フィニッシャー着弾位置情報.
	/// </summary>
	[Serializable]
	public class FinisherImpactPoint {
		/// <summary>
		/// 左からの着弾位置.
		/// </summary>
		public GameObject left;

		/// <summary>
		/// 中心からの着弾位置.
		/// </summary>
		public GameObject center;

		/// <summary>
		/// 右からの着弾位置.
		/// </summary>
		public GameObject right;
	};

	/// <summary>
	/// ユニットをエリアに追加.
	/// </summary>
	/// <param name="unit">Unit.</param>
	public void AddUnit(AllyUnit unit) {
		// Unit types 1, 2 and 3 map to the forward, middle and back ranks; any other type leaves
		// this null and the loop below would throw.
		GameObject[] spawnPoints = null;

		// ポイント種別に応じて追加先を変更
		if (unit.Type == UnitType.SHORT_RANGE) {
			spawnPoints = this.spawnPoint.forward;
		} else if (unit.Type == UnitType.MIDDLE_RANGE) {
			spawnPoints = this.spawnPoint.middle;
		} else if (unit.Type == UnitType.LONG_RANGE) {
			spawnPoints = this.spawnPoint.back;
		}

		// ユニットを追加
		GameObject spawnPointObj = null;
		for (var i = 0; i < spawnPoints.Length; i++)
		{
			// A point counts as free only while it has no children, since placed units are
			// parented under it.
			if (spawnPoints[i].transform.childCount == 0) {
				spawnPointObj = spawnPoints[i];
				break;
			}
		}
		// When every point in the rank is taken the unit is neither parented nor started, so the
		// caller keeps its object as it was.
		if (spawnPointObj == null) {
			// 空きなし
			return;
		}

		// スポーンポイントを親にする
		unit.gameObject.transform.SetParent(spawnPointObj.transform, false);

		// 攻撃を開始
		unit.StartAttack();

		// 出現エフェクト
		GameObject summonEffect = GameObject.Instantiate(BattleObjectManager.Instance.prefabs.summonEffect);
		// Parented first, then placed in world space at the summoned unit.
		summonEffect.transform.SetParent(transform, false);
		summonEffect.transform.position = unit.transform.position;
	}

	/// <summary>
	/// 敵キャラをエリアに追加.
	/// </summary>
	/// <param name="unit">Unit.</param>
	public void AddEnemyUnit(EnemyUnit unit) {
		// worldPositionStays is false, so the unit keeps its local values relative to the area;
		// SetInitialPosition then places it.
		unit.gameObject.transform.SetParent(transform, false);
		unit.Area = type;
		unit.SetInitialPosition();
	}

	/// <summary>
	/// フィニッシャー発射点を取得.
	/// </summary>
	/// <returns>The finisher firing point.</returns>
	/// <param name="type">Type.</param>
	public GameObject GetFinisherFiringPoint(int type) {
		// 1 is left and 2 is center; every other value, including 0, falls through to right.
		if (type == FinisherFiringPointType.LEFT) {
			return this.finisherFiringPoint.left;
		} else if (type == FinisherFiringPointType.CENTER) {
			return this.finisherFiringPoint.center;
		} else {
			return this.finisherFiringPoint.right;
		}
	}

	/// <summary>
	/// フィニッシャー着弾点を取得.
	/// </summary>
	/// <returns>The finisher impact point.</returns>
	/// <param name="type">Type.</param>
	public GameObject GetFinisherImpactPoint(int type) {
		// Same mapping as the firing point: 1 left, 2 center, anything else right.
		if(type == FinisherImpactPointType.LEFT) {
			return this.finisherImpactPoint.left;
		} else if (type == FinisherImpactPointType.CENTER) {
			return this.finisherImpactPoint.center;
		} else {
			return this.finisherImpactPoint.right;
		}
	}
}
