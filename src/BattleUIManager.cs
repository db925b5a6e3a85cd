/*
 * Central battle HUD hub: a lazily found singleton that other UI components register into and that
 * hides or shows gauges in response to Battle events. Fever start, time over, player death and
 * game clear each hide every tracked enemy HP gauge plus the fever count gauge. Fever end turns
 * the fever background off and re-shows HP gauges for the player's lane. Gauges come from the two
 * Create methods, which instantiate prefabs under the shared gauges container and record them for
 * those bulk hides.
 */
using UnityEngine;
using System.Collections.Generic;
using Generic.Events;

public class BattleUIManager : MonoBehaviourEventDispatcher , IInitialize {
	public static BattleUIManager Instance
	{
		get
		{
			// Found once by a scene search and cached; OnDestroy clears the cache so a later scene
			// searches again instead of keeping a destroyed object.
			if( instance == null ) instance = GameObject.FindObjectOfType(typeof(BattleUIManager)) as BattleUIManager;
			return instance;
		}
	}
	[SerializeField]
	public Prefab prefabs;

	public VoxelActiveCount VoxelActiveCount;
	public BattleUnitIconList unitIconList;
	public GameObject enemyGauges;
	public GameObject playerInfo;
	public BattleHeader header;
	public LordHpGauge lordHpGauge;
	public FeverTimeCountDown feverTimeCountDown;
	public BattleResult battleResult;
	public GameOver gameOver;
	public GameClear gameClear;
	public Knockout knockout;
	public Fever fever;
	public TimeLimit timeLimit;
	public ReadyGo readyGo;
	public PlayerHitPointGauge playerHitPointGauge;
	public GameObject transitionEffectObject;
	public GameObject feverBackground;
	public Gauges gauges;
	/// <summary>
	/// Every gauge made by CreateEnemyHitPointGauge is kept here for the bulk Hide calls, and
	/// nothing is ever removed.
	/// </summary>
	List<EnemyHitPointGauge> enemyHitPointGauges;
	/// <summary>
	/// Holds only the latest CreateFeverCountGauge result; the hide handlers expect it to exist
	/// before their events fire.
	/// </summary>
	FeverCountGauge feverCountGauge;
	static BattleUIManager instance;

	[System.Serializable]
	public class Prefab {
		public GameObject enemyHitPointGauge;
		public GameObject feverCountGauge;
	}

	void OnDestroy(){
		instance = null;
	}
	protected override void OnAwake(){
		base.OnAwake();

		enemyHitPointGauges = new List<EnemyHitPointGauge>();
		feverBackground.SetActive(false);
		
		Battle.Instance.AddListener(BattleEvent.START_FEVER_EFFECT , OnStartFeverEffect );
		Battle.Instance.AddListener(BattleEvent.END_FEVER_TIME , OnEndFeverTime );
		Battle.Instance.AddListener(BattleEvent.TIME_OVER , OnGameOver );
		Battle.Instance.AddListener(BattleEvent.DIE_PLAYER , OnGameOver );
		Battle.Instance.AddListener(BattleEvent.START_GAME_CLEAR_EFFECT , OnGameClearEffect );
	}

	public override void Initialize(){

		timeLimit.Initialize();
		// Listeners hear of completion only after the time limit has been set up.
		DispatchEvent(new Generic.Events.Event("complete"));
	}

	
	void OnGameClearEffect( IEvent e ){
		foreach( EnemyHitPointGauge gauge in enemyHitPointGauges ){
			gauge.Hide();
		}
		feverCountGauge.Hide();
	}
	
	void OnGameOver( IEvent e ){
		foreach( EnemyHitPointGauge gauge in enemyHitPointGauges ){
			gauge.Hide();
		}
		feverCountGauge.Hide();
	}

	void OnEndFeverTime( IEvent e ){
		feverBackground.SetActive(false);
		int lane = BattleUnitManager.Instance.PlayerUnit.Area;
		// Only enemies and the lord in the player's current lane get their gauges back, not units
		// in other lanes.
		List<UnitBase> units = BattleUnitManager.Instance.GetEnemyAndLordList(lane);
		foreach( UnitBase unit in units ){
			unit.ShowHitPointGauge();
		}
	}

	void OnStartFeverEffect(IEvent e){

		foreach( EnemyHitPointGauge gauge in enemyHitPointGauges ){
			gauge.Hide();
		}
		feverCountGauge.Hide();
		feverBackground.SetActive(true);
	}
 
	public EnemyHitPointGauge CreateEnemyHitPointGauge(){
		GameObject prefab = prefabs.enemyHitPointGauge;
		GameObject o = GameObject.Instantiate(prefab) as GameObject;
		// Copying the prefab name drops the "(Clone)" suffix that Unity appends.
		o.name = prefab.name;
		// With worldPositionStays false, the prefab keeps its local layout relative to the gauges
		// container.
		o.transform.SetParent( gauges.transform , false );
		EnemyHitPointGauge gauge = o.GetComponent<EnemyHitPointGauge>();
		enemyHitPointGauges.Add(gauge);
		return gauge;
	}

	public FeverCountGauge CreateFeverCountGauge(){
		GameObject prefab = prefabs.feverCountGauge;
		GameObject o = GameObject.Instantiate(prefab) as GameObject;
		o.name = prefab.name;
		o.transform.SetParent( gauges.transform , false );
		FeverCountGauge gauge = o.GetComponent<FeverCountGauge>();
		feverCountGauge = gauge;
		return gauge;
	}

}
