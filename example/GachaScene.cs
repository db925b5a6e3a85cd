/*
 * Builds the gacha scene: the controller and UI manager, a camera with antialiasing, the
 * ResultUnit holder, a canvas with coin and price texts, and the GachaUI panels. GachaUI's
 * animator has Idle, Playing for PlayingSeconds and Result. GachaUIClips plays Result when
 * Playing's OnCompletePlay arrives, and every frame shows the parts that match the current state.
 * The controller is made first, so its handlers can be passed straight to the buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// The gacha scene: a draw for 300 coins, its result (name, stars, NEW, the unit's model turning) and the way back.
public static class GachaScene
{
    /// <summary>
    /// The length of the Playing clip; OnCompletePlay arrives when it ends.
    /// </summary>
    public const float PlayingSeconds = 3f;

    public static void Build()
    {
        GachaController controller = Kit.Add<GachaController>(Kit.Make("GachaController"));
        Kit.Add<GachaUIManager>(Kit.Make("GachaUIManager"));

        GameObject cameraObject = Kit.Make("GachaCamera");
        cameraObject.transform.position = new Vector3(0f, 1.5f, -6f);
        cameraObject.transform.LookAt(new Vector3(0f, 1f, 0f));
        Kit.Add<Camera>(cameraObject);
        Antialiasing antialiasing = Kit.Add<Antialiasing>(cameraObject);
        Kit.Add<GachaCamera>(cameraObject).antialiasing = antialiasing;

        // The holder the drawn unit's model is put under and turned with.
        GameObject resultUnit = Kit.Make("ResultUnit");
        Kit.Add<ResultUnit>(resultUnit);

        GameObject canvas = Kit.MakeUI("Canvas");
        Kit.MakeText("CoinLabel", canvas, "Coins");
        Kit.Add<GachaCoin>(Kit.MakeText("CoinText", canvas).gameObject);
        Kit.MakeText("PriceLabel", canvas, "Price");
        Kit.Add<GachaAmount>(Kit.MakeText("AmountText", canvas).gameObject);

        GameObject ui = Kit.MakeUI("GachaUI", canvas);
        Kit.Add<GachaUI>(ui);
        Animator animator = Kit.Clips(ui,
            ("Idle", 1f, null),
            ("Playing", PlayingSeconds, "OnCompletePlay"),
            ("Result", 1f, null));

        GameObject idle = Kit.MakeUI("IdlePanel", ui);
        Kit.MakeButton("TapArea", idle, controller.OnClickTapArea, "Tap to draw");
        Kit.MakeButton("ReturnButton", idle, controller.OnClickReturnButton, "Return");

        GameObject playing = Kit.MakeUI("PlayingPanel", ui);
        Kit.MakeText("PlayingText", playing, "Drawing...");

        GameObject result = Kit.MakeUI("GachaResult", ui);
        GachaResult gachaResult = Kit.Add<GachaResult>(result);
        ResultBackground background = Kit.Add<ResultBackground>(Kit.MakeImage("ResultBackground", result).gameObject);
        // The three backgrounds are loaded by Resources path and held by ResultBackground as low,
        // middle and high.
        background.low = Resources.Load<Sprite>("Textures/Gacha/result_bg_low");
        background.middle = Resources.Load<Sprite>("Textures/Gacha/result_bg_middle");
        background.high = Resources.Load<Sprite>("Textures/Gacha/result_bg_high");
        gachaResult.rarityObject = Kit.MakeText("RarityStar", result).gameObject;
        Kit.Add<RarityStar>(gachaResult.rarityObject);
        gachaResult.nameObject = Kit.MakeText("UnitName", result).gameObject;
        gachaResult.newObject = Kit.MakeText("New", result, "NEW").gameObject;
        Kit.MakeButton("OkButton", result, controller.OnClickResultOkButton, "OK");

        GachaUIClips clips = Kit.Add<GachaUIClips>(ui);
        clips.animator = animator;
        clips.idle = new[] { idle };
        clips.playing = new[] { playing };
        // ResultUnit is not under the canvas, but it is shown and hidden together with the result
        // panel.
        clips.result = new[] { result, resultUnit };

        Kit.MakeTransition(canvas);
        Kit.MakePopup(canvas);
    }
}

// Stands in for what the gacha UI's animation clips show and hide (Unity animates those parts' active state),
// and for the animator controller's move from "Playing" to "Result" when the roll animation ends.
public class GachaUIClips : MonoBehaviour
{
    public Animator animator;
    public GameObject[] idle;
    public GameObject[] playing;
    public GameObject[] result;

    void Start()
    {
        // Starts in Idle and sets the panels once before the first Update.
        animator.Play("Idle");
        Apply();
    }

    void Update()
    {
        Apply();
    }

    void OnCompletePlay()
    {
        animator.Play("Result");
        Apply();
    }

    /// <summary>
    /// The idle parts stay visible during Playing too, and only Result hides them; in Result, the
    /// result panel and ResultUnit are the only parts shown.
    /// </summary>
    void Apply()
    {
        string state = animator.CurrentState;
        Kit.SetActive(idle, state != "Result");
        Kit.SetActive(playing, state == "Playing");
        Kit.SetActive(result, state == "Result");
    }
}
