/*
 * Tracks a castle's hit points as the number of active voxels in a PicaVoxel model. Load builds or
 * reuses the castle model and sets the starting HP. UpdateHitPoint then recounts the voxels, plays
 * a hit sound when the count drops, and shows a notice as HP crosses a 20 percent step. Load must
 * run before UpdateHitPoint, GetHpValue or GetHitPointPercentage, because they read the voxel
 * object without a null check.
 */
using UnityEngine;

/// <summary>
/// 城.
/// </summary>
public class Castle : Generic.BaseMonoBehaviour {
	/// <summary>
	/// 城のオブジェクト.
	/// </summary>
	public GameObject castleObject;

	/// <summary>
	/// VoxelObject.
	/// </summary>
	private PicaVoxelObject picaVoxelObject;

	/// <summary>
	/// VoxelObject呼び出し用プロパティ.
	/// </summary>
	/// <value>The pica voxel object.</value>
	public PicaVoxelObject PicaVoxelObject {
		get {
			return this.picaVoxelObject;
		}
	}

	/// <summary>
	/// 現在のHP.
	/// </summary>
	private int hitPoint;

	/// <summary>
	/// 最大HP.
	/// </summary>
	private int maxHitPoint;

	protected override void OnAwake() {
		base.OnAwake();

		// Registers itself so other battle code can reach the castle through the shared manager.
		BattleObjectManager.Instance.castle = this;
	}


	public void Load() {
		if (this.castleObject == null) {
			// This branch runs only when no model is assigned in the scene. The path joins the
			// castle prefab folder with the current stage's prefab name, so the stage must already
			// be initialized.
			string prefab = ResourcePath.VOXEL_PREFAB_CASTLE + Battle.Instance.Stage.CastlePrefab;
			GameObject prefabObj = Resources.Load(prefab) as GameObject;
			this.castleObject = GameObject.Instantiate(prefabObj) as GameObject;
			this.castleObject.name = prefabObj.name;
			this.castleObject.transform.SetParent(this.transform, false);
		}

		// PicaVoxelObjectのセットアップ
		this.picaVoxelObject = this.castleObject.GetComponent<PicaVoxelObject>();
		// A model without a PicaVoxelObject gets one added and initialized before its voxels are
		// counted.
		if (this.picaVoxelObject == null) {
			this.picaVoxelObject = this.castleObject.AddComponent<PicaVoxelObject>();
			this.picaVoxelObject.Initialize();
		}

		// Current and maximum HP both start at the voxel count, so HP reads 100 percent right
		// after Load.
		this.maxHitPoint = this.hitPoint = this.picaVoxelObject.ActiveVoxelCount;
	}

	/// <summary>
	/// HPを更新.
	/// </summary>
	public void UpdateHitPoint() {
		int beforeHp = hitPoint;
		
		this.picaVoxelObject.UpdateActiveVoxelCount();
		this.hitPoint = this.picaVoxelObject.ActiveVoxelCount;
		
		// 破損SE
		if (beforeHp > hitPoint) {
			SE.Play(SoundPath.SE_HIT_CASTLE, true);
		}
		
		// 破損のパーセンテージ
		float beforePercent = ((float)beforeHp/(float)maxHitPoint)*100f;
		float percent = ((float)hitPoint/(float)maxHitPoint)*100f;
		// A branch fires only when this update moves HP across its threshold, and only the first
		// matching branch runs. With a maximum of 1000, going from 850 to 550 shows only the
		// RATE20 pair.
		if (beforePercent > 80f && percent <= 80f) {
			Battle.Instance.ShowNoticeMessage(NoticeMessageText.CASTLE_DESTRUCTION_RATE20_MESSAGE, NoticeMessageText.CASTLE_DESTRUCTION_RATE20_TEXT);
		} else if (beforePercent > 60f && percent <= 60f) {
			Battle.Instance.ShowNoticeMessage(NoticeMessageText.CASTLE_DESTRUCTION_RATE40_MESSAGE, NoticeMessageText.CASTLE_DESTRUCTION_RATE40_TEXT);
		} else if (beforePercent > 40f && percent <= 40f) {
			Battle.Instance.ShowNoticeMessage(NoticeMessageText.CASTLE_DESTRUCTION_RATE60_MESSAGE, NoticeMessageText.CASTLE_DESTRUCTION_RATE60_TEXT);
		} else if (beforePercent > 20f && percent <= 20f) {
			Battle.Instance.ShowNoticeMessage(NoticeMessageText.CASTLE_DESTRUCTION_RATE80_MESSAGE, NoticeMessageText.CASTLE_DESTRUCTION_RATE80_TEXT);
		}
	}

	/// <summary>
	/// HPを取得.
	/// </summary>
	/// <value>The hp.</value>
	public int Hp {
		get {
			// Reports 0 until Load has attached a voxel object.
			if(this.picaVoxelObject == null) {
				return 0;
			}

			return this.hitPoint;
		}
	}

	/// <summary>
	/// 最大HPを取得.
	/// </summary>
	/// <value>The max hp.</value>
	public int MaxHp {
		get {
			if(this.picaVoxelObject == null) {
				return 0;
			}

			// スタート地点でのボクセル数からHPを算出
			return this.picaVoxelObject.StartActiveVoxelCount;
		}
	}

	/// <summary>
	/// HPをパーセンテージで取得.
	/// </summary>
	/// <returns>The hp value.</returns>
	public float GetHpValue() {
		return (float)this.picaVoxelObject.ActiveVoxelCount / (float)this.picaVoxelObject.StartActiveVoxelCount;
	}

	public float GetHitPointPercentage() {
		return (float)this.picaVoxelObject.ActiveVoxelCount / (float)this.picaVoxelObject.StartActiveVoxelCount * 100;
	}
}
