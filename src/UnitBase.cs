/*
 * Base for battle units. It builds a PicaVoxel model as a child from a prefab, tracks hit points
 * against an optional gauge, and handles death, respawn, facing and a short jump. OnAwake creates
 * the model if none is assigned, sets 5 hit points and records the starting pose. Damage leads
 * through Die to an explosion and hiding, and Recovery rebuilds the model and restores that pose.
 * Only units in the Wait state can be targeted, and Dead units take no damage.
 */
using UnityEngine;

public class UnitBase : Generic.BaseMonoBehaviour {
	public GameObject voxelPrefab;				//!< ボクセルプレハブ
	public GameObject unitObject;				//!< ユニットオブジェクト.

	protected PicaVoxelObject picaVoxelObject;	//!< PicaVoxelObject

	private string picaVoxelObjectTag;

	public GameObject AttackVoxelPrefab;
	protected UnitState state = UnitState.Initialize;

	private int unitId = 0;
	private int kind = 0;
	private int type = 0;
	private int maxHitPoint = 0;
	private int hitPoint = 0;
	private bool damageInterval = false;				//!< ダメージインターバル
	/// <summary>
	/// Battle field side, compared with BattleFieldAreaType values in GetDirectionAngle and with
	/// the player's area in IsPlayerArea.
	/// </summary>
	private int area = 0;
	private int power = 1;

	private IGauge hitPointGauge;

	private Vector3 defaultPosition;
	private Quaternion returnQuaternion;

	//=================================================================================
	//!< プロパティ.

	//ダメージインターバル中かどうか
	public bool DamageInterval { get { return damageInterval; } }
	public int Kind { get { return kind; } }
	public int UnitId { get { return unitId; } protected set { unitId = value; } }
	public int Type { get { return type; } protected set { type = value; } }
	public int Area { get { return area; } set { area = value; } }
	public int Power { get { return power; } protected set { power = value; } }
	public PicaVoxelObject PicaVoxelObject { get { return picaVoxelObject; } }

	public UnitBase(int kind) {
		this.kind = kind;
		this.power = 1;	
	}

	protected enum UnitState {
		Initialize = 1,
		Wait = 2,
		Finisher = 3,
		Dead = 4,
	}

	//=================================================================================
	//!< 関数.
	public virtual void ShowHitPointGauge(){
		if(this.hitPointGauge != null){
			this.hitPointGauge.Show();
		}
	}
	public virtual void HideHitPointGauge(){
		if(this.hitPointGauge != null){
			this.hitPointGauge.Hide();
		}
	}

	protected void SetMaxHitPoint(int value = 5) {
		this.hitPoint = this.maxHitPoint = value;
	}

	protected override void OnAwake() {
		base.OnAwake();
		this.state = UnitState.Initialize;

		//オブジェクトが存在しない場合はプレハブから作る
		if (this.unitObject == null) {
			// Builds the model from voxelPrefab with no tag; a null prefab leaves unitObject null.
			this.CreateUnitObejct(this.voxelPrefab);
		}

		this.SetMaxHitPoint(5);

		//初期位置を記録
		this.defaultPosition = this.transform.position;
		this.returnQuaternion = this.transform.rotation;

		this.state = UnitState.Wait;
	}

	//プレハブから読み込む
	public void Reload() {
		// Reuses the prefab and tag of the last CreateUnitObejct call, so a tag given then is
		// applied again.
		this.CreateUnitObejct(this.voxelPrefab, this.picaVoxelObjectTag);
	}

	//プレハブを元に作る
	protected void CreateUnitObejct(GameObject prefab, string objectTag = "") {
		if (prefab == null) {
			return;
		}

		// Instantiate adds a (Clone) suffix to the name, so the prefab name is copied back.
		this.unitObject = Instantiate(prefab) as GameObject;
		this.unitObject.name = prefab.name;
		this.picaVoxelObjectTag = objectTag;
		if (this.picaVoxelObjectTag != string.Empty) {
			this.unitObject.tag = this.picaVoxelObjectTag;
		}

		//Voxel
		this.picaVoxelObject = this.unitObject.GetComponent<PicaVoxelObject>();
		if (this.picaVoxelObject == null) {
			this.picaVoxelObject = this.unitObject.AddComponent<PicaVoxelObject>();
			// Initialize is called only on a component added here, not on one the prefab already
			// carries.
			this.picaVoxelObject.Initialize();
		}

		this.unitObject.transform.position = new Vector3(0f, 1f, 0f);
		// With worldPositionStays false, the (0, 1, 0) set above becomes a local offset one unit
		// above the unit's origin.
		this.unitObject.transform.SetParent (this.transform,false);

		this.voxelPrefab = prefab;
	}

	public void LoadAttackVoxelPrefab(string attackPrefab){
		string path = ResourcePath.VOXEL_PREFAB_ATTACK + attackPrefab;
		this.AttackVoxelPrefab = Resources.Load(path) as GameObject;
	}

	public void SetHitPointGauge(IGauge gauge) {
		this.hitPointGauge = gauge;
	}
	
	//HPゲージ 1-0
	protected virtual void SetHpGaugeValue(float value) {
		if (value > this.maxHitPoint) value = this.maxHitPoint;
		if (this.hitPointGauge != null) {
			this.hitPointGauge.SetValue(value);
		}
	}
	
	/// <summary>
	/// Ignored while dead or within 0.1 s of the last hit. A hit that leaves hit points at or below
	/// zero calls Die, and any other hit starts the interval. For example, max 5, hit points 2 and
	/// damage 4 give -2 and a gauge ratio of -0.4.
	/// </summary>
	public virtual void Damage(int value) {
		if (this.state == UnitState.Dead || this.damageInterval) return;

		this.hitPoint -= value;           //!< HPを減らす.
		if (this.hitPoint <= 0) {		//!< 0以下になったら死亡.
			this.Die();
		} else {
			this.damageInterval = true;
		}

		this.SetHpGaugeValue((float)this.hitPoint/(float)this.maxHitPoint);
		// Invoke looks the method up by name, so renaming DamageIntervalEnd stops the interval
		// from ending; a dead unit is hidden there 0.1 s after the killing hit.
		this.Invoke("DamageIntervalEnd", 0.1f);

	}

	private void DamageIntervalEnd(){
		this.damageInterval = false;

		if(this.state == UnitState.Dead){
			this.gameObject.SetActive(false);
		}
	}

	protected virtual void Die() {
		if (this.state == UnitState.Dead) return;
		this.state = UnitState.Dead;

		Explode();
	}
	
	public virtual bool IsDead() {
		return this.state == UnitState.Dead || this.hitPoint <= 0;
	}


	public void Explode() {
		if(this.picaVoxelObject){ 
			this.picaVoxelObject.Explode (1.0f);
		}
	}

	public virtual void Recovery() {
		//オブジェクト破棄
		this.DestroyCharacterObejct();
		this.Reload();

		this.hitPoint = this.maxHitPoint;
		this.SetHpGaugeValue(1);

		this.damageInterval = false;
		this.state = UnitState.Wait;
		this.transform.position = this.defaultPosition;
		this.transform.rotation = this.returnQuaternion;
		this.gameObject.SetActive(true);
	}

	//ターゲットポイント計算
	public Vector3 GetTargetPoint() {
		return this.gameObject.transform.position + new Vector3(0.0f, 1.5f, 0.0f);
	}

	// キャラクターのオブジェクトを削除
	public void DestroyCharacterObejct() {
		UnityEngine.Object.Destroy(this.unitObject);
		this.unitObject = null;
	}

	public bool IsPlayerArea() {
		return (this.Area == BattleUnitManager.Instance.PlayerUnit.Area);
	}

	public void SetPosition(Vector3 position) {
		this.gameObject.transform.position = position;
		// Reset to no rotation; SetRotate then turns the unit by the area angle.
		this.gameObject.transform.rotation = Quaternion.identity;
		this.SetRotate ();
	}

	protected void SetRotate(){
		// Rotate turns relative to the current rotation, so only SetPosition, which resets the
		// rotation first, gives an absolute facing.
		this.gameObject.transform.Rotate (Vector3.up, this.GetDirectionAngle());
	}

	protected float GetDirectionAngle() {
		// EAST faces -90, WEST 90 and NORTH 180; any other area value keeps 0.
		if (this.area == BattleFieldAreaType.EAST) {
			return -90f;
		}
		else if (this.area == BattleFieldAreaType.WEST) {
			return 90f;
		}
		else if (this.area == BattleFieldAreaType.NORTH) {
			return 180f;
		}
		return 0f;
	}

	public bool IsDown() {
		// Euler angles come back between 0 and 360, so upright means within 2 degrees of 0: an x
		// of 5 counts as down, while 359 does not. Each && pair binds before the ||, so a tilt on
		// either axis is enough.
		if (this.transform.localEulerAngles.x < 358f && this.transform.localEulerAngles.x > 2f
		    || this.transform.localEulerAngles.z < 358f && this.transform.localEulerAngles.z > 2f
		    ) {
			return true;
		}
		return false;
	}

	protected virtual bool IsPossibleJump() {
		return true;
	}

	//ジャンプ
	public void Jump() {
		if (!this.IsPossibleJump()) {
			return;
		}
		// startY is read when Jump is called, so a jump started in mid-air is measured from that
		// height.
		this.startY = this.gameObject.transform.position.y;
		this.Up();
	}

	private float startY;

	//上へ移動
	private void Up() {
		// Rises one unit in 0.3 s easing out, then Down returns to startY in 0.3 s easing in, 0.6
		// s in all. iTween calls oncomplete by method name, so renaming OnMoveUpComplete or
		// OnMoveDownComplete breaks the chain.
		iTween.MoveTo(this.gameObject,
		              iTween.Hash("y" , this.startY + 1.0f,
		            "time" , 0.3f,
		            "easetype" , iTween.EaseType.easeOutCubic,
		            "oncomplete" , "OnMoveUpComplete"));
	}
	
	//上完了
	private void OnMoveUpComplete() {
		this.Down();
	}

	//下へ移動
	private void Down() {
		iTween.MoveTo(this.gameObject,
		              iTween.Hash("y" , this.startY,
		            "time" , 0.3f,
		            "easetype" , iTween.EaseType.easeInCubic,
		            "oncomplete" , "OnMoveDownComplete"));
	}
	
	private void OnMoveDownComplete() {
	}

	public virtual bool IsAttackTarget() {
		if (this.state != UnitState.Wait) {
			return false;
		}
		return true;
	}

	//HP回復
	public void RecoveryHitPoint(int value) {
		// Clamps at the maximum: max 5, hit points 4, plus 3 gives 5 and a gauge ratio of 1. The
		// state does not change, so a Dead unit still reports IsDead.
		this.hitPoint += value;
		if (this.hitPoint > this.maxHitPoint) {
			this.hitPoint = this.maxHitPoint;
		}
		
		this.SetHpGaugeValue((float)this.hitPoint/(float)this.maxHitPoint);
	}
}
