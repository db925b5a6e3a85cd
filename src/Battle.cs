/*
 * Runs one battle as a lazily created singleton. It holds the match state (fever, clear, game
 * over, time over, continue, kill count and earned coins) and turns player input and unit actions
 * into shots, damage and BattleEvent notifications. Callers set the click ray with
 * SetClickPointRay, then Fire computes impactPoint and dispatches FIRE. Units call AttackToEnemy,
 * FireEnemy and the Damage methods, which read the same flags and mostly do nothing while the
 * finisher effect plays. Castle damage goes through UpdateCastleHp to GameClear, which banks coins
 * into the saved UserData. Several actions are split into a method that dispatches an event and a
 * Complete or Start method that finishes the state change.
 */
using Generic.BaseStructure;
using Generic.Events;
using Generic.Util;
using Mad2D;
using PicaVoxel;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Battle : EventDispatcher, IInitialize
{
    // Battleが発行するイベント名(BattleEventと同じ文字列)
    public const string EVENT_NAME_MOVE_LEFT = BattleEvent.MOVE_LEFT;
    /// <summary>
    /// These aliases let listeners subscribe through Battle, but not every event dispatched below
    /// has one: FIRE, SUMMON, TIME_OVER, UPDATE_CASTLE_HP and others are raised only with
    /// BattleEvent names.
    /// </summary>
    public const string EVENT_NAME_MOVE_RIGHT = BattleEvent.MOVE_RIGHT;
    public const string EVENT_NAME_DAMAGE_PLAYER = BattleEvent.DAMAGE_PLAYER;
    public const string EVENT_NAME_DIE_PLAYER = BattleEvent.DIE_PLAYER;
    public const string EVENT_NAME_CONTINUE = BattleEvent.CONTINUE;
    public const string EVENT_NAME_START_GAME_CLEAR_EFFECT = BattleEvent.START_GAME_CLEAR_EFFECT;
    public const string EVENT_NAME_FIRE_FINISHER = BattleEvent.FIRE_FINISHER;
    public const string EVENT_NAME_START_FEVER_TIME = BattleEvent.START_FEVER_TIME;
    public const string EVENT_NAME_END_FEVER_TIME = BattleEvent.END_FEVER_TIME;
    public const string EVENT_NAME_SHOW_NOTICE = BattleEvent.SHOW_NOTICE;

    /// <summary>
    /// Backing field for Instance; Release sets it back to null so the next access builds a fresh
    /// Battle with every flag at its default.
    /// </summary>
    static Battle instance;

    /// <summary>
    /// インスタンス
    /// </summary>
    public static Battle Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first access, or after Release, and not from the scene itself, so
                // Initialize must still be called before battle methods are used.
                instance = new Battle();
            }
            return instance;
        }
    }

    /// <summary>
    /// フィーバー中かどうか
    /// </summary>
    public bool Fever
    {
        get
        {
            return this.fever;
        }
    }

    /// <summary>
    /// ステージ
    /// </summary>
    public Stage Stage
    {
        get
        {
            return this.stage;
        }
    }

    /// <summary>
    /// トレジャー
    /// </summary>
    public Treasure Treasure
    {
        get
        {
            return this.treasure;
        }
    }

    /// <summary>
    /// ゲームオーバー
    /// </summary>
    public bool GemeOver
    {
        get
        {
            return this.gemeOver;
        }
    }

    /// <summary>
    /// 弾着ポイント
    /// </summary>
    public Vector3 impactPoint;

    /// <summary>
    /// 着弾したオブジェクト
    /// </summary>
    public GameObject targetObject;

    /// <summary>
    /// クリック座標から出るRay
    /// </summary>
    Ray clickPointRay;

    /// <summary>
    /// ステージ
    /// </summary>
    Stage stage;

    /// <summary>
    /// トレジャー
    /// </summary>
    Treasure treasure;

    /// <summary>
    /// フィーバー中かどうか
    /// </summary>
    bool fever;

    /// <summary>
    /// タイムオーバーかどうか
    /// </summary>
    bool timeOver;

    /// <summary>
    /// ゲームオーバーかどうか
    /// </summary>
    bool gemeOver;

    /// <summary>
    /// ゲームに勝利したかどうか
    /// </summary>
    bool isGameClear;

    /// <summary>
    /// ゲームに敗北したかどうか
    /// </summary>
    bool isLordDown;

    /// <summary>
    /// 敵を倒した数
    /// </summary>
    int enemyDownCount;

    /// <summary>
    /// 獲得コイン
    /// </summary>
    int coin;

    /// <summary>
    /// Written only by ShowNoticeMessage just before SHOW_NOTICE is dispatched, so handlers read
    /// the current pair through NoticeMessage1 and NoticeMessage2.
    /// </summary>
    string noticeMessage1;
    string noticeMessage2;

    /// <summary>
    /// ゲームに勝利したかどうか
    /// </summary>
    public bool IsGameClear
    {
        get
        {
            return this.isGameClear;
        }
    }

    /// <summary>
    /// ゲームに敗北したかどうか
    /// </summary>
    public bool IsLordDown
    {
        get
        {
            return this.isLordDown;
        }

        set
        {
            this.isLordDown = value;
        }
    }

    /// <summary>
    /// タイムオーバーかどうか
    /// </summary>
    public bool IsTimeOver
    {
        get
        {
            return this.timeOver;
        }
    }

    /// <summary>
    /// 敵を倒した数
    /// </summary>
    public int EnemyDownCount
    {
        get
        {
            return this.enemyDownCount;
        }
    }

    /// <summary>
    /// 獲得コイン
    /// </summary>
    public int Coin
    {
        get
        {
            return this.coin;
        }
    }

    /// <summary>
    /// おしらせメッセージ１
    /// </summary>
    public string NoticeMessage1
    {
        get
        {
            return this.noticeMessage1;
        }
    }

    /// <summary>
    /// おしらせメッセージ２
    /// </summary>
    public string NoticeMessage2
    {
        get
        {
            return this.noticeMessage2;
        }
    }

    /// <summary>
    /// コンティニューしたかどうか
    /// </summary>
    public bool Continued
    {
        get
        {
            return this.continued;
        }
    }

    /// <summary>
    /// デストラクタ
    /// </summary>
    public void Release()
    {
        // Listeners are dropped before the singleton is cleared, so handlers registered on this
        // instance are not kept once a new Battle is created.
        this.RemoveAllListeners();
        instance = null;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Initialize()
    {
        // The "as" cast yields null both when no parameter was passed and when it is another
        // parameter type; both cases fall back to stage id 1.
        BattleSceneParameter param = Scene.Parameter as BattleSceneParameter;
        if (param == null)
        {
            param = new BattleSceneParameter(1);
        }

        // Only the advert reward flag is reset here; the other flags rely on a fresh instance
        // after Release to start false.
        this.givingMovieAdvertisementRewawrd = false;

        this.stage = new Stage();
        this.stage.Initialize(param.id);

        this.treasure = new Treasure();

        Party.Instance.Initialize();

        // ヒットポイントのゲージを表示する
        List<UnitBase> enemyList = BattleUnitManager.Instance.GetEnemyList(BattleFieldAreaType.SOUTH);
        // Gauges are shown only for enemies in the SOUTH area returned by GetEnemyList.
        foreach (UnitBase unit in enemyList)
        {
            unit.ShowHitPointGauge();
        }

        // 準備完了
        this.DispatchEvent(new Generic.Events.Event("complete"));
    }

    /// <summary>
    /// 現在のカメラを取得する
    /// </summary>
    /// <returns>カメラ</returns>
    public Camera GetCurrentCamera()
    {
        // The fever flag set by StartFeverEffect picks the camera key, so rays during fever come
        // from the fever camera.
        string key = (this.fever) ? "FeverTimeCamera" : "BattleMainCamera";

        BaseCameraBehaviour cameraBehaviour = CameraManager.Instance.Get(key);
        if (cameraBehaviour == null)
        {
            return null;
        }
        return cameraBehaviour.Camera;
    }

    /// <summary>
    /// クリックしたスクリーン位置のRayを作成する
    /// </summary>
    public void SetClickPointRay()
    {
        Camera camera = this.GetCurrentCamera();
        if (camera == null)
        {
            // With no camera the previous clickPointRay is kept, so Fire would reuse the last ray.
            return;
        }

        this.clickPointRay = camera.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(this.clickPointRay.origin, this.clickPointRay.direction * 40.0f, Color.red, 2.0f);
    }

    /// <summary>
    /// 射撃処理
    /// </summary>
    public void Fire()
    {
        // Once game over or clear is reached, no shot is made and FIRE is not dispatched.
        if (this.gemeOver || this.isGameClear)
        {
            return;
        }

        if (BattleObjectManager.Instance.finisherEffect.IsPlaying)
        {
            return;
        }

        if (!BattleObjectManager.Instance.player.IsAttackable())
        {
            return;
        }

        Vector3? point = null;

        // Fire uses clickPointRay as last set by SetClickPointRay, so that call must come first
        // each click.
        if (this.fever)
        {
            // フィーバー中は障害物を貫通するため直接Rayから座標を取得しに行く
            this.impactPoint = this.clickPointRay.GetPoint(40.0f);
        }
        else
        {
            // ボクセルの戦闘にヒットするオブジェクトを探す
            List<PicaVoxelObject> pvoList = new List<PicaVoxelObject>();
            // The nearest object hit wins, so an enemy in front of the castle is hit first.
            pvoList.Add(BattleObjectManager.Instance.castle.PicaVoxelObject);
            List<UnitBase> enemyList = BattleUnitManager.Instance.GetEnemyList();
            foreach (UnitBase unit in enemyList)
            {
                pvoList.Add(unit.PicaVoxelObject);
            }

            foreach (PicaVoxelObject pvo in pvoList)
            {
                Vector3? hit = pvo.GetPoint(this.clickPointRay);
                // Keeps whichever hit is closest to the ray origin; for example, hits at 12 and 30
                // units leave the 12-unit point.
                if (hit != null && (point == null || Vector3.Distance(this.clickPointRay.origin, hit.Value) < Vector3.Distance(this.clickPointRay.origin, point.Value)))
                {
                    point = hit;
                }
            }

            // A ray that misses every listed object still fires, at the point 40 units along the
            // ray.
            if (point == null)
            {
                // 戦闘にヒットするのがない場合は最大距離から座標を取得する
                point = this.clickPointRay.GetPoint(40.0f);
            }

            this.impactPoint = point.Value;

            // ★距離制限をつける（至近距離で攻撃しようとしても撃てないようにする）
            float limit = 44.0f;  // 労働者が最大踏み込んだ状態が指定
            Vector3 playerPosition = BattleUnitManager.Instance.PlayerUnit.transform.position;
            // Example: a point 60 units from the player is replaced by the point 44 units from the
            // player along the direction VectorUtil.GetTargetDirection returns; a point 30 units
            // away is left as is. The fever branch skips this limit.
            if (Vector3.Distance(playerPosition, point.Value) > limit)
            {
                Vector3 xzDirection = VectorUtil.GetTargetDirection(playerPosition, point.Value);
                Ray ray = new Ray(playerPosition, xzDirection);
                this.impactPoint = ray.GetPoint(limit);
            }
        }

        // Listeners read impactPoint during this event, so it must be assigned before the
        // dispatch.
        this.DispatchEvent(new BattleEvent(BattleEvent.FIRE, 0));
    }

    /// <summary>
    /// 城のヒットポイントを更新する
    /// </summary>
    public void UpdateCastleHp()
    {
        Castle castle = BattleObjectManager.Instance.castle;

        // ダメージによる色変更
        castle.UpdateHitPoint();

        // The HP update event goes out first, so listeners see the final hit before the clear
        // effect event.
        this.DispatchEvent(new BattleEvent(BattleEvent.UPDATE_CASTLE_HP, 0));

        // May be true on every later hit as well; GameClear's own guard keeps the coin award and
        // clear effect to one time.
        if (castle.GetHitPointPercentage() <= GameConfig.CLEAR_CASTLE_HITPOINT_PERCENTAGE)
        {
            // 城のヒットポイントが15%以下でゲームクリア
            this.GameClear();
        }
    }

    /// <summary>
    /// ゲームオーバー
    /// </summary>
    public void GameOver()
    {
        BattleScore score = new BattleScore();
        // Math.Ceiling rounds a fractional quotient up, so 12.3 becomes 13 coins. There is no
        // repeat guard here, so each call adds coins to the saved total again. Game-over flags are
        // set by TimeOver and DiePlayer, not here.
        this.coin = (int)Math.Ceiling(score.GetTotalScore() / GameConfig.GAME_OVER_COIN_COEFFICIENT);

        UserData userData = SaveDataManager.Instance.Load<UserData>();
        userData.coin += this.coin;
        userData.Save();
    }

    /// <summary>
    /// ゲームに勝利した
    /// </summary>
    public void GameClear()
    {
        // Makes GameClear idempotent: the stage is cleared, coins saved and the effect event
        // dispatched once per battle.
        if (this.isGameClear)
        {
            return;
        }

        this.isGameClear = true;

        // ステージを勝利状態にする
        this.stage.Clear();

        BattleScore score = new BattleScore();
        this.coin = (int)Math.Ceiling(score.GetTotalScore() / GameConfig.GAME_CLEAR_COIN_COEFFICIENT);

        UserData userData = SaveDataManager.Instance.Load<UserData>();
        userData.coin += this.coin;
        userData.Save();

        this.DispatchEvent(new BattleEvent(BattleEvent.START_GAME_CLEAR_EFFECT, 0));
    }

    /// <summary>
    /// 攻撃する
    /// </summary>
    /// <param name="shooter">射撃するユニット</param>
    public void AttackToEnemy(UnitBase shooter)
    {
        // 自分と近い位置にいる敵一覧を取得
        List<UnitBase> enemyList = BattleUnitManager.Instance.GetEnemyList(shooter.Area, shooter.Type);
        // Only enemies that match the shooter's area and type and report IsAttackTarget can be
        // chosen.
        enemyList = enemyList.Where(unit => unit.IsAttackTarget()).ToList();

        if (enemyList.Count == 0)
        {
            // ターゲットの敵がいない場合は城壁を狙う
            Castle castle = BattleObjectManager.Instance.castle;
            List<PicaVoxel.Voxel> voxelList = castle.PicaVoxelObject.ActiveVoxels;
            // A castle with no active voxels leaves nothing to hit, so no bullet is created.
            if (voxelList.Count == 0)
            {
                return;
            }

            // Integer rolls are scaled by a tenth, so a roll of 37 gives 3.7; this aims at a finer
            // grid than GetAllyAttackCastle, which uses whole units.
            Vector3 aimPosition = new Vector3(
                    MathUtil.Random(-50, 100) / 10f,
                    MathUtil.Random(0, 100) / 10f,
                    MathUtil.Random(-50, 100) / 10f);
            Vector3 xzDirection = VectorUtil.GetTargetDirection(shooter.transform.position, aimPosition);
            Ray ray = new Ray(shooter.transform.position, xzDirection);

            // デバッグ用表示
            Debug.DrawRay(ray.origin, ray.direction * 100.0f, Color.yellow, 2.0f);

            Vector3? point = castle.PicaVoxelObject.GetPoint(ray);
            if (point == null)
            {
                // If the random ray misses the castle voxels, this shot is skipped and no bullet
                // is spawned.
                return;
            }

            // A null receiver makes the private overload fire at the surface point instead of at a
            // unit.
            UnitBase dummy = null;
            this.AttackToEnemy(shooter, dummy, point.Value);
        }
        else
        {
            int rand = MathUtil.Random(0, enemyList.Count);
            UnitBase receiver = enemyList[rand];
            // The zero vector is ignored because a receiver is given, so the bullet homes on that
            // unit.
            Vector3 dummy = new Vector3();
            this.AttackToEnemy(shooter, receiver, dummy);
        }
    }

    /// <summary>
    /// 攻撃する
    /// </summary>
    /// <param name="shooter">射撃するユニット</param>
    /// <param name="receiver">射撃されるユニット</param>
    /// <param name="point">射撃されるオブジェクト表面の座標</param>
    void AttackToEnemy(UnitBase shooter, UnitBase receiver, Vector3 point)
    {
        GameObject prefab = BattleObjectManager.Instance.prefabs.bullet;

        GameObject bulletObject = GameObject.Instantiate(prefab);
        bulletObject.name = prefab.name;

        // 発射口の座標にする
        bulletObject.transform.position = shooter.GetTargetPoint();

        Bullet bullet = bulletObject.GetComponent<Bullet>();
        // Uses Unity's object truth test, so a null or destroyed receiver also falls back to
        // firing at the point.
        if (receiver)
        {
            bullet.Fire(shooter, receiver);
        }
        else
        {
            bullet.Fire(shooter, point);
        }
    }

    /// <summary>
    /// 敵が射撃する
    /// </summary>
    /// <param name="shooter">射撃するユニット</param>
    /// <returns>射撃したかどうか</returns>
    public bool FireEnemy(UnitBase shooter)
    {
        // 自分と近い位置にいる味方一覧を取得
        List<UnitBase> allyList = BattleUnitManager.Instance.GetAllyUnitList(shooter.Area, shooter.Type);
        // Enemy bullets target allies of the same area and type that report IsAttackTarget; the
        // player is a fallback only when the shooter shares the player's area.
        allyList = allyList.Where(unit => unit.IsAttackTarget()).ToList();

        PlayerUnit player = BattleUnitManager.Instance.PlayerUnit;
        UnitBase receiver = null;
        if (allyList.Count > 0)
        {
            int rand = MathUtil.Random(0, allyList.Count);
            receiver = allyList.ElementAt(rand);
        }
        else if (shooter.Area == player.Area)
        {
            // 味方がいない場合は同じエリアのプレイヤーを狙う
            receiver = player;
        }

        if (receiver == null)
        {
            // Returning false tells the caller that no shot was made, for example when the shooter
            // is in another area than the player and no ally is targetable.
            return false;
        }

        GameObject prefab = BattleObjectManager.Instance.prefabs.enemyBullet;

        GameObject bulletObject = GameObject.Instantiate(prefab);
        bulletObject.name = prefab.name;

        // 発射口の座標にする
        bulletObject.transform.position = shooter.GetTargetPoint();

        EnemyBullet bullet = bulletObject.GetComponent<EnemyBullet>();
        bullet.Fire(shooter, receiver);

        return true;
    }

    /// <summary>
    /// 味方の攻撃対象を取得する
    /// </summary>
    /// <param name="shooter">射撃するユニット</param>
    /// <returns>攻撃対象のユニット</returns>
    public UnitBase GetAllyAttackTarget(UnitBase shooter)
    {
        // Unlike AttackToEnemy, this filters by area only and does not check IsAttackTarget; an
        // empty area returns null.
        List<UnitBase> enemyList = BattleUnitManager.Instance.GetEnemyList(shooter.Area);
        if (enemyList.Count == 0)
        {
            return null;
        }

        int rand = MathUtil.Random(0, enemyList.Count);
        return enemyList[rand];
    }

    /// <summary>
    /// 味方が狙う城壁の座標を取得する
    /// </summary>
    /// <param name="shooter">射撃するユニット</param>
    /// <returns>城壁表面の座標</returns>
    public Vector3? GetAllyAttackCastle(UnitBase shooter)
    {
        Castle castle = BattleObjectManager.Instance.castle;
        List<PicaVoxel.Voxel> voxelList = castle.PicaVoxelObject.ActiveVoxels;
        if (voxelList.Count == 0)
        {
            return null;
        }

        // Whole-unit rolls, unlike the tenths used in AttackToEnemy; null is returned when the
        // castle has no active voxels or the ray misses them.
        Vector3 aimPosition = new Vector3(
                MathUtil.Random(-5, 10),
                MathUtil.Random(0, 10),
                MathUtil.Random(-5, 10));
        Vector3 xzDirection = VectorUtil.GetTargetDirection(shooter.transform.position, aimPosition);
        Ray ray = new Ray(shooter.transform.position, xzDirection);

        // デバッグ用表示
        Debug.DrawRay(ray.origin, ray.direction * 100.0f, Color.yellow, 2.0f);

        return castle.PicaVoxelObject.GetPoint(ray);
    }

    /// <summary>
    /// 召喚する
    /// </summary>
    /// <param name="unitId">ユニットID</param>
    public void Summon(int unitId)
    {
        // ユニットを生成する
        UnitFactory factory = new UnitFactory();
        // The new ally is registered with BattleUnitManager before SUMMON is dispatched, so
        // handlers can already find it by unitId.
        AllyUnit ally = factory.Create(unitId);

        BattleUnitManager.Instance.AddAllyUnit(ally);

        this.DispatchEvent(new BattleEvent(BattleEvent.SUMMON, unitId));
    }

    /// <summary>
    /// 敵にダメージを与える
    /// </summary>
    /// <param name="shooter">射撃したユニット</param>
    /// <param name="receiver">射撃されたユニット</param>
    public void DamageToEnemy(UnitBase shooter, UnitBase receiver)
    {
        // Hits during the receiver's damage interval or on an already dead unit are dropped, so
        // one death counts once.
        if (receiver.DamageInterval || receiver.IsDead())
        {
            return;
        }

        if (BattleObjectManager.Instance.finisherEffect.IsPlaying)
        {
            return;
        }

        int power = 1;
        // Unity truth test: a missing or destroyed shooter still deals a default 1 damage.
        if (shooter)
        {
            power = shooter.Power;
        }

        receiver.Damage(power);

        if (receiver.IsDead())
        {
            this.enemyDownCount++;

            string message = NoticeMessageText.GetEnemyKnockoutCountMessage(this.enemyDownCount);
            // An empty string from GetEnemyKnockoutCountMessage means this kill count has no
            // notice; otherwise the count is formatted into the second line.
            if (message != string.Empty)
            {
                string countMessage = string.Format(NoticeMessageText.ENEMY_KNOCKOUT_COUNT_TEXT, this.enemyDownCount);
                this.ShowNoticeMessage(message, countMessage);
            }
        }
    }

    /// <summary>
    /// 味方にダメージを与える
    /// </summary>
    /// <param name="shooter">射撃したユニット</param>
    /// <param name="receiver">射撃されたユニット</param>
    public void DamageToAlly(UnitBase shooter, UnitBase receiver)
    {
        // Damage applies only when shooter and receiver have the same Type; any other pairing is
        // ignored.
        if (shooter.Type != receiver.Type)
        {
            return;
        }

        if (BattleObjectManager.Instance.finisherEffect.IsPlaying)
        {
            return;
        }

        receiver.Damage(shooter.Power);

        if (receiver.IsDead())
        {
            // The event carries the dead unit's UnitId as its value.
            this.DispatchEvent(new BattleEvent(BattleEvent.DEAD_ALLY_UNIT, receiver.UnitId));
        }
    }

    /// <summary>
    /// プレイヤーにダメージを与える
    /// </summary>
    /// <param name="bullet">敵の弾</param>
    /// <param name="receiver">射撃されたユニット</param>
    public void DamageToPlayer(EnemyBullet bullet, UnitBase receiver)
    {
        if (BattleObjectManager.Instance.finisherEffect.IsPlaying)
        {
            return;
        }

        // The player takes no damage after a clear or during fever; otherwise every hit deals
        // exactly 1 and raises DAMAGE_PLAYER.
        if (this.isGameClear || this.fever)
        {
            return;
        }

        receiver.Damage(1);

        this.DispatchEvent(new BattleEvent(BattleEvent.DAMAGE_PLAYER, 0));
    }

    /// <summary>
    /// ファイナッシャーを発動する
    /// </summary>
    /// <param name="unitId">ユニットID</param>
    public void FireFinisher(int unitId)
    {
        // Only an id that resolves to an AllyUnit raises FIRE_FINISHER; unknown ids or other unit
        // kinds are ignored.
        AllyUnit ally = BattleUnitManager.Instance.GetAllyUnit(unitId) as AllyUnit;
        if (ally == null)
        {
            return;
        }

        this.DispatchEvent(new BattleEvent(BattleEvent.FIRE_FINISHER, unitId));
    }

    /// <summary>
    /// ステージを移動する
    /// </summary>
    /// <param name="left">左かどうか</param>
    public void Move(bool left)
    {
        // IsMovable blocks moving during fever, after a clear or game over, while the player
        // moves, during the finisher or while suspended.
        if (!this.IsMovable())
        {
            return;
        }

        // ゲージを非表示にする
        BattleUIManager.Instance.gauges.HideGauges();

        // エリアを次に移動する
        PlayerUnit unit = BattleUnitManager.Instance.PlayerUnit;

        if (left)
        {
            // The area changes right away, before the move event, so handlers already see the
            // target area on the player unit.
            unit.Area = BattleFieldAreaType.GetLeftArea(unit.Area);
            this.DispatchEvent(new BattleEvent(BattleEvent.MOVE_LEFT, 0));
        }
        else
        {
            unit.Area = BattleFieldAreaType.GeRightArea(unit.Area);
            this.DispatchEvent(new BattleEvent(BattleEvent.MOVE_RIGHT, 0));
        }
    }

    /// <summary>
    /// ステージを移動した
    /// </summary>
    public void CompleteMove()
    {
        // ゲージを表示する
        if (!this.Fever)
        {
            // During fever the gauges are left hidden.
            BattleUIManager.Instance.gauges.ShowGauges();
        }
    }
    
    /// <summary>
    /// フィーバーを開始する
    /// </summary>
    public void StartFeverEffect()
    {
        // A second call during fever, or a call after clear, is ignored; the flag is set before
        // the effect event so the camera switch in GetCurrentCamera applies at once.
        if (this.fever || this.isGameClear)
        {
            return;
        }

        this.fever = true;
        this.DispatchEvent(new BattleEvent(BattleEvent.START_FEVER_EFFECT, 0));
    }

    /// <summary>
    /// フィーバーを開始する
    /// </summary>
    public void StartFeverTime()
    {
        // Only dispatches; the fever flag has already been set by StartFeverEffect.
        this.DispatchEvent(new BattleEvent(BattleEvent.START_FEVER_TIME, 0));
    }

    /// <summary>
    /// フィーバーを終了する
    /// </summary>
    public void EndFeverTime()
    {
        // Fever ends only if it started, so END_FEVER_TIME is never raised twice in a row.
        if (!this.fever)
        {
            return;
        }

        this.fever = false;
        this.DispatchEvent(new BattleEvent(BattleEvent.END_FEVER_TIME, 0));
    }

    /// <summary>
    /// タイムオーバーにする
    /// </summary>
    public void TimeOver()
    {
        if (this.isGameClear)
        {
            return;
        }

        // Time over sets both flags; DiePlayer sets only gemeOver. Neither has any effect after a
        // clear.
        this.timeOver = true;
        this.gemeOver = true;
        this.DispatchEvent(new BattleEvent(BattleEvent.TIME_OVER, 0));
    }

    /// <summary>
    /// プレイヤー死亡演出を行う
    /// </summary>
    public void DiePlayer()
    {
        if (this.isGameClear)
        {
            return;
        }

        this.gemeOver = true;
        this.DispatchEvent(new BattleEvent(BattleEvent.DIE_PLAYER, 0));
    }

    /// <summary>
    /// 攻撃速度アップ
    /// </summary>
    public void StartAttackSpeedUp()
    {
        this.DispatchEvent(new BattleEvent(BattleEvent.START_ATTACK_SPEED_UP, 0));
    }

    /// <summary>
    /// おしらせメッセージを表示する
    /// </summary>
    /// <param name="message1">メッセージ１</param>
    /// <param name="message2">メッセージ２</param>
    public void ShowNoticeMessage(string message1, string message2)
    {
        // Both messages are stored before the dispatch so SHOW_NOTICE handlers can read them
        // through the properties.
        this.noticeMessage1 = message1;
        this.noticeMessage2 = message2;

        this.DispatchEvent(new BattleEvent(BattleEvent.SHOW_NOTICE, 0));
    }

    bool givingMovieAdvertisementRewawrd;

    /// <summary>
    /// 動画広告の報酬を与える
    /// </summary>
    public bool GivingMovieAdvertisementRewawrd()
    {
        // The flag is cleared only in Initialize, so the advert reward is granted once per battle;
        // a repeat call returns false without touching the save.
        if (this.givingMovieAdvertisementRewawrd)
        {
            return false;
        }
        this.givingMovieAdvertisementRewawrd = true;

        UserData userData = SaveDataManager.Instance.Load<UserData>();
        userData.coin += GameConfig.MOVIE_ADBERTISEMENT_REWARD_COIN;
        userData.Save();

        // Uses the same "complete" name as the event from Initialize, so listeners for that name
        // receive both.
        this.DispatchEvent(new BattleEvent("complete", 0));

        return true;
    }

    bool continued;

    /// <summary>
    /// コンティニューする
    /// </summary>
    public void Continue()
    {
        // continued is set only by CompleteContinue, so Continue can dispatch CONTINUE again until
        // that completion call runs.
        if (this.continued)
        {
            return;
        }

        this.DispatchEvent(new BattleEvent(BattleEvent.CONTINUE, 0));
    }


    /// <summary>
    /// コンティニューした
    /// </summary>
    public void CompleteContinue()
    {
        // Clears gemeOver but leaves timeOver as it was, so IsTimeOver can stay true after a
        // continue.
        this.continued = true;
        this.gemeOver = false;
    }

    /// <summary>
    /// 城が被弾してもよいかどうか
    /// </summary>
    /// <returns></returns>
    public bool IsLordReceivableDamage()
    {
        // Castle damage is refused during fever, after a clear or during game over.
        if (this.fever)
        {
            return false;
        }

        if (this.IsGameClear)
        {
            return false;
        }

        if (this.gemeOver)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// ステージ移動が可能かどうか
    /// </summary>
    private bool IsMovable()
    {
        if (this.fever)
        {
            return false;
        }

        if (this.IsGameClear)
        {
            return false;
        }

        if (this.gemeOver)
        {
            return false;
        }

        // IsMovable checks the same three flags as IsLordReceivableDamage, and also blocks while
        // the player is moving, the finisher plays or Root is suspended.
        if (BattleObjectManager.Instance.player.Moving)
        {
            return false;
        }

        if (BattleObjectManager.Instance.finisherEffect.IsPlaying)
        {
            return false;
        }

        if (Root.Instance.IsSupend())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 時間制限が施行できるかどうか
    /// </summary>
    public bool IsTimeLimitEnable()
    {
        // The same checks as IsMovable except player movement, so the timer keeps running while
        // the player moves between areas.
        if (this.fever)
        {
            return false;
        }

        if (this.IsGameClear)
        {
            return false;
        }

        if (this.gemeOver)
        {
            return false;
        }

        if (BattleObjectManager.Instance.finisherEffect.IsPlaying)
        {
            return false;
        }

        if (Root.Instance.IsSupend())
        {
            return false;
        }

        return true;
    }
}
