/*
 * Builds the whole battle scene in one call to Build, which uses helper makers for the result,
 * game over, pause, field, player, lord, fever field and finisher effect. The controller variable
 * stays null until almost the end, so every tap and button handler reaches it through a lambda or
 * Func that is read at click time, not at build time. Kit.Clips gives an object animator states as
 * (state, seconds, message) entries, and each message names a method that answers it. SecondClip
 * chains a second state after a first clip's message. GameOverClips switches the game over panels
 * by the animator's current state.
 */
using Generic.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The battle scene: the battle UI (gauges, unit icons, time limit, notices, result, game over, pause), then under Root
// the castle, the four areas, the cannon (player) with its camera, the lord, the fever field and the finisher effect.
// The UI is made first, so the parts that register themselves in BattleUIManager are there when the units wake;
// the controller is made last, as its Awake starts the initialize cue that needs the rest awake.
public static partial class BattleScene
{
    /// <summary>
    /// These are local positions under Player and the fever field: the main camera sits 6 behind
    /// and 5 above the player unit, and the fever shoot point shares its place with the fever
    /// camera.
    /// </summary>
    static readonly Vector3 PlayerUnitPosition = new Vector3(0f, 0f, -20f);
    static readonly Vector3 MainCameraPosition = new Vector3(0f, 5f, -26f);
    static readonly Vector3 FeverCameraPosition = new Vector3(0f, 3f, -10f);
    static readonly Vector3 CameraTarget = new Vector3(0f, 2f, 0f);

    public static void Build()
    {
        // The lambdas below capture this variable and not its value, so they see the controller
        // that is assigned at the end of Build.
        BattleController controller = null;

        GameObject canvas = Kit.MakeUI("BattleUI");
        BattleUIManager ui = Kit.Add<BattleUIManager>(canvas);
        ui.prefabs = MakeUIPrefabs();
        ui.feverBackground = Kit.MakeImage("FeverBackground", canvas).gameObject;
        Kit.Add<FeverTimeBackEffect>(ui.feverBackground);
        BattleTapHitArea tapArea = Kit.Add<BattleTapHitArea>(Kit.MakeUI("BattleTapHitArea", canvas));
        // onTap is set to a new UnityEvent here so the listener can be added at once.
        tapArea.onTap = new UnityEvent();
        tapArea.onTap.AddListener(() => controller.OnTap());
        ui.enemyGauges = Kit.MakeUI("Gauges", canvas);
        Kit.Add<Gauges>(ui.enemyGauges);

        GameObject header = Kit.MakeUI("BattleHeader", canvas);
        BattleHeader battleHeader = Kit.Add<BattleHeader>(header);
        battleHeader.castleHpGaugeObject = Bar("CastleHpGauge", header);
        Kit.Add<CastleHpGauge>(battleHeader.castleHpGaugeObject);
        Kit.Add<CastleHpPercentage>(Kit.MakeText("CastleHpPercentage", header).gameObject);
        battleHeader.lordHpGaugeObject = Bar("LordHpGauge", header);
        Kit.Add<LordHpGauge>(battleHeader.lordHpGaugeObject);

        ui.playerInfo = Kit.MakeUI("BattlePlayerInfo", canvas);
        Kit.Add<BattlePlayerInfo>(ui.playerInfo);
        Kit.Add<PlayerHitPointGauge>(Bar("PlayerHitPointGauge", ui.playerInfo));
        GameObject iconList = Kit.MakeUI("BattleUnitIconList", ui.playerInfo);
        Kit.Add<BattleUnitIconList>(iconList);
        // Three icons, UnitIcon1 to UnitIcon3, are made in the list.
        for (int n = 1; n <= 3; n++)
        {
            MakeUnitIcon(iconList, n);
        }

        Kit.Add<TimeLimit>(Kit.MakeText("TimeLimit", canvas).gameObject);
        // ReadyGo plays Playing for 2 seconds, and OnPlayingComplete is sent at its end.
        Kit.Clips(Kit.Add<ReadyGo>(Kit.MakeText("ReadyGo", canvas, "READY... GO!").gameObject).gameObject,
            ("Playing", 2f, "OnPlayingComplete"));
        GameObject fever = Kit.MakeUI("Fever", canvas);
        Kit.Add<Fever>(fever).LordImageObject = Kit.MakeImage("FeverLordImage", fever).gameObject;
        Kit.MakeText("FeverText", fever, "FEVER TIME!");
        Kit.Clips(fever, ("Playing", 2f, "OnPlayingComplete"));
        // The 3, 2, 1 of the last seconds are the clip's pictures.
        Kit.Clips(Kit.Add<FeverTimeCountDown>(Kit.MakeImage("FeverTimeCountDown", canvas).gameObject).gameObject,
            ("Playing", 1f, null));
        Kit.Clips(Kit.Add<Knockout>(Kit.MakeText("Knockout", canvas, "KNOCKOUT!").gameObject).gameObject,
            ("Playing", 1.5f, "OnComplete"));
        Kit.Clips(Kit.Add<GameClear>(Kit.MakeText("GameClear", canvas, "STAGE CLEAR!").gameObject).gameObject,
            ("Playing", 2.5f, "OnPlayingComplete"));

        GameObject notice = Kit.MakeUI("BattleNotice", canvas);
        BattleNotice battleNotice = Kit.Add<BattleNotice>(notice);
        battleNotice.messagePrefab = MakeNoticeMessagePrefab();
        battleNotice.messages = Kit.MakeUI("Messages", notice);

        // These get a Func and not the controller, because the controller does not exist yet; each
        // button calls controller() when it is clicked.
        MakeResult(canvas, () => controller);
        MakeGameOver(canvas, () => controller);
        MakePause(canvas, () => controller);
        Kit.Add<FPSCounter>(Kit.MakeText("FPSCounter", canvas).gameObject);
        ui.transitionEffectObject = Kit.MakeTransition(canvas).gameObject;
        Kit.MakePopup(canvas);

        // Root holds the world: the object and unit managers, castle, field, player, lord, fever
        // field, finisher effect and fireworks.
        GameObject root = Kit.Make("Root");
        Kit.Add<Root>(root);
        BattleObjectManager objects = Kit.Add<BattleObjectManager>(Kit.Make("BattleObjectManager", root));
        objects.prefabs = MakeObjectPrefabs();
        Kit.Add<BattleUnitManager>(Kit.Make("BattleUnitManager", root));
        Kit.Add<Castle>(Kit.Make("Castle", root));
        MakeField(root);
        MakePlayer(root);
        MakeLord(root);
        MakeFeverField(root);
        MakeFinisherEffect(root);
        GameObject fireworks = Kit.Make("Fireworks", root);
        Kit.Add<Fireworks>(fireworks);
        Kit.Clips(fireworks, ("Playing", 2f, null));

        // Assigning the captured variable here completes the wiring of every handler set up above.
        controller = Kit.Add<BattleController>(Kit.Make("BattleController"));
        // After the controller, so its first count comes after the castle has loaded.
        Kit.Add<VoxelActiveCount>(Kit.MakeText("VoxelActiveCount", canvas).gameObject);
    }

    /// <summary>
    /// A UI object with an EnergyBar; FollowBar in BattlePrefabs.cs passes a null parent.
    /// </summary>
    static GameObject Bar(string name, GameObject parent)
    {
        GameObject go = Kit.MakeUI(name, parent);
        Kit.Add<EnergyBar>(go);
        return go;
    }

    /// <summary>
    /// An empty marker at a local position under parent; spawn points, firing points, shoot points
    /// and cameras are all placed this way.
    /// </summary>
    static GameObject Point(string name, GameObject parent, Vector3 localPosition)
    {
        GameObject go = Kit.Make(name, parent);
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>
    /// trigger is true for bullets and false for the bodies of the units, player and lords.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger)
    {
        BoxCollider box = Kit.Add<BoxCollider>(go);
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// For n = 2 the parts are UnitIcon2Image, UnitIcon2Button, UnitIcon2HitPointGauge,
    /// UnitIcon2FinisherGauge (a Slider), UnitIcon2FinisherMax, UnitIcon2RecoveryGauge and
    /// UnitIcon2BuffEffect.
    /// </summary>
    static void MakeUnitIcon(GameObject list, int n)
    {
        string name = "UnitIcon" + n;
        GameObject go = Kit.MakeUI(name, list);
        BattleUnitIcon icon = Kit.Add<BattleUnitIcon>(go);
        Kit.Add<CharacterIconImage>(Kit.MakeImage(name + "Image", go).gameObject);
        // BattleUnitIcon wires the button to its own OnClick.
        icon.buttonObject = Kit.MakeButton(name + "Button", go, null, "").gameObject;
        icon.hitPointGaugeObject = Bar(name + "HitPointGauge", go);
        Kit.Add<AllyHitPointGauge>(icon.hitPointGaugeObject);
        icon.finisherGaugeObject = Kit.MakeUI(name + "FinisherGauge", go);
        Kit.Add<Slider>(icon.finisherGaugeObject);
        icon.finisherGaugeMaxIcon = Kit.MakeImage(name + "FinisherMax", go);
        icon.recoveryGaugeObject = Bar(name + "RecoveryGauge", go);
        // The recovery gauge starts empty.
        icon.recoveryGaugeObject.GetComponent<EnergyBar>().valueCurrent = 0;
        icon.buffEffectObject = Kit.MakeImage(name + "BuffEffect", go).gameObject;
    }

    /// <summary>
    /// Seven score rows, each a label and a counting value, go to BattleResult; the watch-movie
    /// part opens with a 0.5 second Start clip.
    /// </summary>
    static void MakeResult(GameObject canvas, System.Func<BattleController> controller)
    {
        GameObject go = Kit.MakeUI("BattleResult", canvas);
        BattleResult result = Kit.Add<BattleResult>(go);
        result.StageClearScoreObject = Row(go, "StageClear", "Stage clear bonus");
        result.TimeBonusScoreObject = Row(go, "TimeBonus", "Time bonus");
        result.FeverBonusScoreObject = Row(go, "FeverBonus", "Fever bonus");
        result.LordBonusScoreObject = Row(go, "LordBonus", "Lord bonus");
        result.EnemyBonusScoreObject = Row(go, "EnemyBonus", "Enemy bonus");
        result.TotalScoreObject = Row(go, "Total", "Total");
        result.CoinObject = Row(go, "Coin", "Coins");
        GameObject movie = Kit.MakeUI("GetCoinWatchMovie", go);
        Kit.Add<GetCoinWatchMovie>(movie);
        Kit.Clips(movie, ("Start", 0.5f, null));
        result.getCoinWatchMovieObject = movie;
        result.coinGet = Kit.MakeText("CoinGet", movie, "Watch a movie and get 100 coins").gameObject;
        result.coinGetButton = Kit.MakeButton("WatchMovieButton", movie, () => controller().OnClickWatchMovie(), "Watch");
        Kit.MakeButton("ResultRetryButton", go, () => controller().OnClickResultRetryButton(), "Retry");
        Kit.MakeButton("ResultHomeButton", go, () => controller().OnClickResultHomeButton(), "Home");
    }

    /// <summary>
    /// Row(go, "Coin", "Coins") makes CoinLabel and CoinScore; only the value text gets
    /// TextCountUpEffect and is returned.
    /// </summary>
    static GameObject Row(GameObject parent, string name, string label)
    {
        Kit.MakeText(name + "Label", parent, label);
        GameObject value = Kit.MakeText(name + "Score", parent).gameObject;
        Kit.Add<TextCountUpEffect>(value);
        return value;
    }

    static void MakeGameOver(GameObject canvas, System.Func<BattleController> controller)
    {
        GameObject go = Kit.MakeUI("GameOver", canvas);
        GameOver gameOver = Kit.Add<GameOver>(go);
        // Of these states, only ContinuationGameOver sends a message at its end, OnCompletePlay.
        Animator animator = Kit.Clips(go,
            ("First", 0.1f, null),
            ("ContinuationGameOver", 1f, "OnCompletePlay"),
            ("ChangeExitWait", 0.5f, null),
            ("GameOver", 1f, null),
            ("ExitWait", 0.5f, null));
        gameOver.background = Kit.MakeImage("GameOverBackground", go).gameObject;
        gameOver.gameOver = Kit.MakeText("GameOverTitle", go, "GAME OVER").gameObject;
        gameOver.cannon = Kit.MakeImage("GameOverCannon", go).gameObject;
        Kit.Clips(gameOver.cannon, ("Idle", 1f, null));

        GameObject ask = Kit.MakeUI("ContinuePanel", go);
        Kit.MakeText("ContinueText", ask, "Continue? Watch a movie to revive");
        gameOver.continueGauge = Kit.MakeImage("ContinueGauge", ask).gameObject;
        // The gauge starts hidden, and GameOverClips shows the Yes and No answers only while it is
        // active during ContinuationGameOver.
        gameOver.continueGauge.SetActive(false);
        GameObject answers = Kit.MakeUI("ContinueAnswers", ask);
        Kit.MakeButton("ContinueYesButton", answers, () => controller().OnClickGameOverYesButton(), "Yes");
        Kit.MakeButton("ContinueNoButton", answers, () => controller().OnClickGameOverNoButton(), "No");

        GameObject end = Kit.MakeUI("GameOverPanel", go);
        Kit.MakeText("GameOverCoinLabel", end, "Coins");
        gameOver.CoinObject = Kit.MakeText("GameOverCoin", end).gameObject;
        Kit.Add<TextCountUpEffect>(gameOver.CoinObject);
        // Retry uses OnClickGameOverYesButton, the same handler as the continue Yes button, and
        // Home uses OnClickGameOverOkButton.
        Kit.MakeButton("GameOverRetryButton", end, () => controller().OnClickGameOverYesButton(), "Retry");
        Kit.MakeButton("GameOverHomeButton", end, () => controller().OnClickGameOverOkButton(), "Home");

        // Added last, so it gets the animator and the finished panels made above.
        GameOverClips clips = Kit.Add<GameOverClips>(go);
        clips.animator = animator;
        clips.common = new[] { gameOver.background, gameOver.gameOver };
        clips.ask = new[] { ask };
        clips.answers = answers;
        clips.gauge = gameOver.continueGauge;
        clips.end = new[] { end };
    }

    static void MakePause(GameObject canvas, System.Func<BattleController> controller)
    {
        GameObject overlay = Kit.MakeUI("PauseOverlay", canvas);
        GameObject go = Kit.MakeUI("PausePopup", overlay);
        PausePopup popup = Kit.Add<PausePopup>(go);
        // Open and Close take 0.2 seconds each, and Close sends OnCompleteCloseAnimation at its
        // end.
        popup.animator = Kit.Clips(go, ("Open", 0.2f, null), ("Close", 0.2f, "OnCompleteCloseAnimation"));
        // Time is stopped while the popup is open.
        popup.animator.updateMode = AnimatorUpdateMode.UnscaledTime;
        Kit.MakeText("PauseTitle", go, "PAUSE");
        popup.performance = Kit.MakeUI("Performance", go);
        Kit.MakeButton("SimpleModeButton", popup.performance, popup.OnChangedSimpleMode, "Simple mode");
        popup.checkmark = Kit.MakeText("SimpleModeCheckmark", popup.performance, "[x] Simple mode").gameObject;
        // The checkmark starts in step with the saved performanceSimple setting.
        popup.checkmark.SetActive(SaveDataManager.Instance.Load<UserConfig>().performanceSimple);
        Button resume = Kit.MakeButton("ResumeButton", go, null, "Resume");
        Kit.Add<ResumeButton>(resume.gameObject).overlay = overlay;
        // The button is made with no action and then wired to ResumeButton.OnClick once that
        // component exists; the pause button below is wired the same way.
        resume.onClick.AddListener(resume.GetComponent<ResumeButton>().OnClick);
        Kit.MakeButton("PauseRetryButton", go, () => controller().OnClickRetryButton(), "Retry");
        Kit.MakeButton("PauseHomeButton", go, () => controller().OnClickHomeButton(), "Home");

        Button pause = Kit.MakeButton("PauseButton", canvas, null, "Pause");
        PauseButton pauseButton = Kit.Add<PauseButton>(pause.gameObject);
        pauseButton.overlay = overlay;
        pauseButton.pausePopup = popup;
        pause.onClick.AddListener(pauseButton.OnClick);
    }

    // Area-local places (the SOUTH side, -z; each area's rotation root turns them to its side).
    static void MakeField(GameObject root)
    {
        GameObject go = Kit.Make("BattleField", root);
        BattleField field = Kit.Add<BattleField>(go);
        // All four areas come from the same maker and differ only in type.
        field.EastArea = MakeArea("EastArea", BattleFieldAreaType.EAST, go);
        field.SouthArea = MakeArea("SouthArea", BattleFieldAreaType.SOUTH, go);
        field.WestArea = MakeArea("WestArea", BattleFieldAreaType.WEST, go);
        field.NorthArea = MakeArea("NorthArea", BattleFieldAreaType.NORTH, go);
        // Upper, middle and lower are heights 5, 3 and 1 over the field's centre, shared by all
        // areas.
        field.UpperArea = Point("UpperArea", go, new Vector3(0f, 5f, 0f));
        field.MiddleArea = Point("MiddleArea", go, new Vector3(0f, 3f, 0f));
        field.LowerArea = Point("LowerArea", go, new Vector3(0f, 1f, 0f));
    }

    /// <summary>
    /// All points are children of Rotation, so turning it moves them together. The spawn rows widen
    /// going back: x ±2.5 at z -12, ±4 at -14 and ±5.5 at -16. Firing points are 4 up at z -14 with
    /// x -6, 0 and 6; impact points are 2 up at the centre with x -1.5, 0 and 1.5.
    /// </summary>
    static GameObject MakeArea(string name, int type, GameObject field)
    {
        GameObject go = Kit.Make(name, field);
        BattleFieldArea area = Kit.Add<BattleFieldArea>(go);
        area.type = type;
        GameObject r = Kit.Make("Rotation", go);
        area.rotationRoot = r;
        area.spawnPoint = new BattleFieldArea.SpawnPoint();
        area.spawnPoint.forward = new[] { Point("Forward1", r, new Vector3(-2.5f, 0f, -12f)), Point("Forward2", r, new Vector3(2.5f, 0f, -12f)) };
        area.spawnPoint.middle = new[] { Point("Middle1", r, new Vector3(-4f, 0f, -14f)), Point("Middle2", r, new Vector3(4f, 0f, -14f)) };
        area.spawnPoint.back = new[] { Point("Back1", r, new Vector3(-5.5f, 0f, -16f)), Point("Back2", r, new Vector3(5.5f, 0f, -16f)) };
        area.finisherFiringPoint = new BattleFieldArea.FinisherFiringPoint();
        area.finisherFiringPoint.left = Point("FiringLeft", r, new Vector3(-6f, 4f, -14f));
        area.finisherFiringPoint.center = Point("FiringCenter", r, new Vector3(0f, 4f, -14f));
        area.finisherFiringPoint.right = Point("FiringRight", r, new Vector3(6f, 4f, -14f));
        area.finisherImpactPoint = new BattleFieldArea.FinisherImpactPoint();
        area.finisherImpactPoint.left = Point("ImpactLeft", r, new Vector3(-1.5f, 2f, 0f));
        area.finisherImpactPoint.center = Point("ImpactCenter", r, new Vector3(0f, 2f, 0f));
        area.finisherImpactPoint.right = Point("ImpactRight", r, new Vector3(1.5f, 2f, 0f));
        return go;
    }

    static void MakePlayer(GameObject root)
    {
        GameObject go = Kit.Make("Player", root);
        Player player = Kit.Add<Player>(go);
        // Die sends OnFallDown, which SecondClip answers by playing Fallen; Fallen sends
        // OnDieComplete and Revive sends OnCompleteRvive.
        Kit.Clips(go, ("Die", 1f, "OnFallDown"), ("Fallen", 1f, "OnDieComplete"), ("Revive", 1f, "OnCompleteRvive"));
        Kit.Add<SecondClip>(go).next = "Fallen";
        GameObject unit = Point("PlayerUnit", go, PlayerUnitPosition);
        Box(unit, new Vector3(0f, 1f, 0f), new Vector3(1.5f, 2f, 1.5f), false);
        player.playerUnit = Kit.Add<PlayerUnit>(unit);
        GameObject cameraObject = Point("BattleMainCamera", go, MainCameraPosition);
        // LookAt runs after the position is set and aims at CameraTarget in world space.
        cameraObject.transform.LookAt(CameraTarget);
        Kit.Add<Camera>(cameraObject);
        BloomPro bloom = Kit.Add<BloomPro>(cameraObject);
        Kit.Add<Reaktion.JitterMotion>(cameraObject);
        player.mainCamera = Kit.Add<BattleMainCamera>(cameraObject);
        // The BloomPro added above is handed to BattleMainCamera.
        player.mainCamera.bloomPro = bloom;
    }

    // Load shows and hides the lord by its timer; the fever lord waits at the origin for the fever field.
    static void MakeLord(GameObject root)
    {
        GameObject go = Kit.Make("Load", root);
        Kit.Add<Timer>(go);
        Load load = Kit.Add<Load>(go);
        load.loadUnitObject = Kit.Make("LordUnit", go);
        // The lord unit uses the same body box as the enemy and ally units.
        Box(load.loadUnitObject, new Vector3(0f, 1.5f, 0f), new Vector3(1.2f, 2.6f, 1.2f), false);
        Kit.Add<LordUnit>(load.loadUnitObject);

        load.feverLordUnitObject = Kit.Make("FeverTimeLordUnit", go);
        Kit.Add<Rigidbody>(load.feverLordUnitObject);
        // A 2 × 2 × 2 box centred 1 up spans heights 0 to 2, so its bottom sits at the object's
        // origin.
        Box(load.feverLordUnitObject, new Vector3(0f, 1f, 0f), new Vector3(2f, 2f, 2f), false);
        FeverTimeLordUnit feverLord = Kit.Add<FeverTimeLordUnit>(load.feverLordUnitObject);
        feverLord.TreasureEffectObject = Point("TreasureEffect", load.feverLordUnitObject, new Vector3(0f, 1f, 0f));
        // The treasure prefab is built here and kept on the TreasureEffect point, 1 up in the
        // fever lord.
        Kit.Add<TreasureEffect>(feverLord.TreasureEffectObject).treasurePrefab = MakeTreasurePrefab();
    }

    /// <summary>
    /// The unit positions are x -2, 0 and 2 at z -6, and each FeverUnitJump is numbered 0 to 2. The
    /// camera shares the shoot point's position but is made under root, not under the field.
    /// </summary>
    static void MakeFeverField(GameObject root)
    {
        GameObject go = Kit.Make("FeverTimeField", root);
        Kit.Add<Timer>(go);
        FeverTimeField field = Kit.Add<FeverTimeField>(go);
        field.shootPoint = Point("ShootPoint", go, FeverCameraPosition);
        field.unitPositions = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            field.unitPositions[i] = Point("UnitPosition" + (i + 1), go, new Vector3(-2f + 2f * i, 0f, -6f));
            Kit.Add<FeverUnitJump>(field.unitPositions[i]).number = i;
        }
        GameObject cameraObject = Point("FeverTimeCamera", root, FeverCameraPosition);
        cameraObject.transform.LookAt(new Vector3(0f, 1f, 0f));
        Kit.Add<Camera>(cameraObject);
        Kit.Add<FeverTimeCamera>(cameraObject);
    }

    static void MakeFinisherEffect(GameObject root)
    {
        GameObject go = Kit.Make("FinisherEffect", root);
        FinisherEffect effect = Kit.Add<FinisherEffect>(go);
        // Start sends OnCompleteZoomOut, SecondClip answers it with ZoomIn, and ZoomIn sends
        // OnComplete at its end.
        Kit.Clips(go, ("Start", 1f, "OnCompleteZoomOut"), ("ZoomIn", 1f, "OnComplete"));
        Kit.Add<SecondClip>(go).next = "ZoomIn";
        effect.effectPoint = Point("EffectPoint", go, new Vector3(0f, 1f, 0f));
        effect.cameraObject = Point("FinisherCamera", go, new Vector3(0f, 3f, -6f));
        Kit.Add<Camera>(effect.cameraObject);
        Kit.Add<FinisherCamera>(effect.cameraObject);
        // Only the flash prefab is built as an asset; the effect point and the camera are scene
        // objects.
        using (EngineHost.BuildingAssets())
        {
            effect.effectPrefab = Kit.Make("FinisherFlash");
        }
    }
}

// A Unity clip can send several animation events; a stand-in clip sends one at its end. On the first clip's message
// this plays the clip that sends the next: the player's "Die" (falls, then dies) and the finisher's "Start" (zoomed out,
// then back).
public class SecondClip : MonoBehaviour
{
    /// <summary>
    /// The state to play when the first clip's message arrives.
    /// </summary>
    public string next;

    /// <summary>
    /// Both handlers do the same thing; the player's Die and the finisher's Start send different
    /// messages, so each needs its own method.
    /// </summary>
    void OnFallDown()
    {
        GetComponent<Animator>().Play(next);
    }

    void OnCompleteZoomOut()
    {
        GetComponent<Animator>().Play(next);
    }
}

// Stands in for what the game over clips show and hide: the continue question in "ContinuationGameOver", its answers
// once the clip has ended and the continue gauge runs, the coins and the way out in the game over states, nothing
// before or after a continue ("First").
public class GameOverClips : MonoBehaviour
{
    public Animator animator;
    public GameObject[] common;
    public GameObject[] ask;
    public GameObject[] end;
    public GameObject answers;
    public GameObject gauge;

    /// <summary>
    /// Start runs Update once, so the panels match the animator's state from the start.
    /// </summary>
    void Start()
    {
        Update();
    }

    void Update()
    {
        // In ChangeExitWait, asking is false and over is true, so the background and title stay,
        // the continue panel hides and the end panel shows; in First, everything is hidden.
        string state = animator.CurrentState;
        bool asking = state == "ContinuationGameOver";
        bool over = state == "GameOver" || state == "ChangeExitWait" || state == "ExitWait";
        Kit.SetActive(common, asking || over);
        Kit.SetActive(ask, asking);
        Kit.SetActive(end, over);
        // The answers need both the ContinuationGameOver state and an active gauge.
        answers.SetActive(asking && gauge.activeSelf);
    }
}
