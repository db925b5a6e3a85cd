/*
 * Holds one stage's master data and unit layouts and places them on the battle field. Initialize
 * loads everything from StageDao and must run before any property, Layout or Clear, because they
 * all read the loaded stage record. Layout spawns enemies and sets up the lord and fever units.
 * Clear unlocks the next stage in the saved user data.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// ステージクラス.
/// </summary>
public class Stage {
	#region メンバ

	/// <summary>
	/// ステージマスターデータ.
	/// </summary>
	private MasterStageDto stageData;

	/// <summary>
	/// ステージ敵レイアウトデータ.
	/// </summary>
	private List<MasterStageLayoutDto> enemyUnitLayout;
	
	/// <summary>
	/// ステージ味方レイアウトデータ.
	/// </summary>
	private List<MasterStageLayoutDto> loadUnitLayout;

	/// <summary>
	/// ステージ敵ユニットマスターデータ.
	/// </summary>
	private List<MasterEnemyUnitDto> enemyUnits;
	#endregion
	
	/// <summary>
	/// ステージID.
	/// </summary>
	/// <value>The stage identifier.</value>
	public int StageId {
		get {
			return this.stageData.id;
		}
	}
	
	/// <summary>
	/// 城のプレファブ名.
	/// </summary>
	/// <value>The castle prefab.</value>
	public string CastlePrefab {
		get {
			return this.stageData.castlePrefab;
		}
	}
	
	/// <summary>
	/// 制限時間.
	/// </summary>
	/// <value>The time limit.</value>
	public float TimeLimit {
		get {
			return this.stageData.timeLimit;
		}
	}
	
	/// <summary>
	/// ロードキャラクターレイアウトデータ.
	/// </summary>
	/// <value>The load unit layout.</value>
	public List<MasterStageLayoutDto> LoadUnitLayout {
		get {
			return this.loadUnitLayout;
		}
	}
	
	/// <summary>
	/// ステージ情報を初期化.
	/// </summary>
	/// <param name="id">識別番号.</param>
	public void Initialize(int id) {
		var stageDao = new StageDao ();

		this.stageData = stageDao.GetStage (id, 1);
		// Both layout lists are looked up by the loaded record's own id, so the stage record must
		// be fetched first.
		this.loadUnitLayout = stageDao.GetStageLayout(this.stageData.id, StageLayoutType.LOAD);
		this.enemyUnitLayout = stageDao.GetStageLayout(this.stageData.id, StageLayoutType.ENEMY_UNIT);

		UnityEngine.Debug.Log ("enemyUnitLayout Count=" + this.enemyUnitLayout.Count);
		UnityEngine.Debug.Log ("loadUnitLayout Count=" + this.loadUnitLayout.Count);
		UnityEngine.Debug.Log ("stageNumber=" + this.stageData.stageNumber);
		UnityEngine.Debug.Log ("stageSubNumber=" + this.stageData.stageSubNumber);
	}
	
	/// <summary>
	/// ステージ情報を配置.
	/// </summary>
	public void Layout() {
		BattleField battleField = BattleObjectManager.Instance.battleField;
		// With no battle field registered, nothing is placed, including the lord and fever units.
		if(battleField == null) {
			return;
		}

		// 敵ユニットレイアウト
		var enemyUnitFactory = new EnemyUnitFactory();
		foreach(MasterStageLayoutDto layoutData in this.enemyUnitLayout) {
			// One enemy is created and added per layout row, in list order.
			EnemyUnit enemyUnit = enemyUnitFactory.Create(layoutData);
			battleField.AddEnemyUnit(enemyUnit);

			// 前衛なら体力ゲージを表示
			if(enemyUnit.Area == BattleFieldAreaType.SOUTH) {
				enemyUnit.ShowHitPointGauge ();
			}
		}

		// 自軍ロードバーレイアウト
		if(this.loadUnitLayout != null && this.loadUnitLayout.Count > 0) {
			// The lord unit is set up only when the stage has lord layout rows. A null or empty
			// list skips it and also skips the fever gauge load.
			LordUnit lordUnit = BattleUnitManager.Instance.LordUnit;
			lordUnit.SetParameter(this.loadUnitLayout, this.stageData);
			lordUnit.Load();
			BattleUIManager.Instance.fever.Load(1);
		}
		
		// フィーバーユニットレイアウト
		BattleObjectManager.Instance.feverTimeField.SetAllyUnit();
	}
	
	/// <summary>
	/// クリア.
	/// </summary>
	public void Clear () {
		// Stages unlock in id order, so clearing stage 5 looks up stage 6.
		var nextStageId = this.stageData.id + 1;
		var stageDao = new StageDao ();
		var nextStageData = stageDao.GetStage (nextStageId, 1);
		if (nextStageData == null) {
			// ステージ最後
			return;
		}

		var userData = SaveDataManager.Instance.Load<UserData> ();
		// If the stage is already unlocked, clearing stage 5 again finds the stage 6 entry and
		// returns without saving, so each id is stored once.
		foreach (UserStageData clearData in userData.StageData) {
			if(clearData.Id == nextStageId) {
				return;
			}
		}
		// On the first clear, the next stage's entry is appended and the user data is written
		// back.
		userData.StageData.Add(new UserStageData(nextStageId));
		userData.Save ();
	}
}
