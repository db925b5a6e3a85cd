/*
 * Builds the stage select scene entirely in code. It first creates the controller, the UI manager,
 * the banner, the camera and DetailUnit. It then adds a root canvas whose sections are children
 * created in a fixed order. Most buttons call methods on the single StageSelectController, while
 * the settings, how-to-play and credits sections call handlers on their own components. Loops copy
 * their index into a new local before a lambda captures it, and HowToPlayClips resets the page
 * buttons every frame while its Animator is in the Open state.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The stage select scene: the top menu, the stage list and party, the member select and unit detail, the stories,
// the settings, how to play, the credits, the debug buttons, the banner, the popup and the transition.
public static class StageSelectScene
{
    /// <summary>
    /// StageCount sets the number of stage buttons and also the number of story texts. UnitCount
    /// sets the number of member icons, which get unit ids 1 to 16.
    /// </summary>
    public const int StageCount = 9;
    public const int UnitCount = 16;

    public static void Build()
    {
        // The controller is created first because every section builder below binds its buttons to
        // this instance's methods.
        StageSelectController controller = Kit.Add<StageSelectController>(Kit.Make("StageSelectController"));
        Kit.Add<StageSelectUIManager>(Kit.Make("StageSelectUIManager"));
        Kit.Add<BannerAdvertisement>(Kit.Make("BannerAdvertisement"));

        // The unit detail's model turns in front of this camera.
        GameObject cameraObject = Kit.Make("StageSelectCamera");
        // The camera sits at (0, 1, -5) and looks at (0, 1, 0), so it faces straight along +z at
        // the same height, 5 units away.
        cameraObject.transform.position = new Vector3(0f, 1f, -5f);
        cameraObject.transform.LookAt(new Vector3(0f, 1f, 0f));
        Kit.Add<Camera>(cameraObject);
        Kit.Add<DetailUnit>(Kit.Make("DetailUnit"));

        // The canvas has no parent. The transition and the popup are added last, so they come
        // after every section among the canvas's children.
        GameObject canvas = Kit.MakeUI("Canvas");
        BuildTopMenu(canvas, controller);
        BuildStageList(canvas, controller);
        BuildMemberSelect(canvas, controller);
        BuildStories(canvas, controller);
        BuildSettings(canvas, controller);
        BuildHowToPlay(canvas);
        BuildCredits(canvas);
        Kit.MakeTransition(canvas);
        Kit.MakePopup(canvas);
    }

    static void BuildTopMenu(GameObject canvas, StageSelectController controller)
    {
        GameObject ui = Kit.MakeUI("TopMenu", canvas);
        Kit.Add<StageSelectTopMenuUI>(ui);
        Kit.MakeButton("StageButton", ui, controller.OnClickStageButton, "ステージ");
        Kit.MakeButton("StoryButton", ui, controller.OnClickStoryButton, "ストーリー");
        Kit.MakeButton("GachaButton", ui, controller.OnClickGachaButton, "ガチャ");
        Kit.MakeButton("SettingButton", ui, controller.OnClickSettingButton, "設定");
        Kit.MakeButton("HowToPlayButton", ui, controller.OnClickHowToPlayButton, "遊び方");
        Kit.MakeButton("CreditButton", ui, controller.OnClickCreditButton, "クレジット");
        // These last three top-menu buttons call debug helpers on the controller that add coins,
        // add every character and clear every stage.
        Kit.MakeButton("AddCoinButton", ui, controller.OnClickAddCoin1000, "コイン+1000");
        Kit.MakeButton("AllCharacterButton", ui, controller.OnClickAddAllCharacter, "全キャラ");
        Kit.MakeButton("ClearAllStageButton", ui, controller.OnClickClearAllStage, "全ステージ");
    }

    static void BuildStageList(GameObject canvas, StageSelectController controller)
    {
        GameObject ui = Kit.MakeUI("StageSelect", canvas);
        StageSelectUI stageSelect = Kit.Add<StageSelectUI>(ui);

        stageSelect.stageButtons = new GameObject[StageCount];
        for (int i = 0; i < StageCount; i++)
        {
            // The lambda captures this per-iteration copy. Capturing i would share one variable,
            // so after the loop every button would call OnClickStage(10) instead of its own id
            // from 1 to 9.
            int stageId = i + 1;
            stageSelect.stageButtons[i] = Kit.MakeButton("Stage" + stageId + "Button", ui,
                () => stageSelect.OnClickStage(stageId), "ステージ" + stageId).gameObject;
        }

        // A slot's tap picks the slot, then the controller opens the member select.
        stageSelect.partySlotIcons = new CharacterIconImage[3];
        for (int i = 0; i < 3; i++)
        {
            int slot = i + 1;
            Button button = Kit.MakeButton("PartySlot" + slot + "Button", ui, () => stageSelect.OnTapPartySlot(slot));
            button.onClick.AddListener(controller.OnShortTapStageSelectUnitIcon);
            // The icon image is a child of the slot's button, and partySlotIcons[i] refers to slot
            // i + 1.
            stageSelect.partySlotIcons[i] = Kit.Add<CharacterIconImage>(Kit.MakeImage("PartySlot" + slot + "Icon", button.gameObject).gameObject);
        }

        GameObject status = Kit.MakeUI("CannonStatus", ui);
        CannonStatus cannonStatus = Kit.Add<CannonStatus>(status);
        Kit.MakeText("DurabilityLabel", status, "大砲の耐久");
        cannonStatus.durability = Kit.MakeText("Durability", status);
        Kit.MakeText("IntervalLabel", status, "発射間隔(秒)");
        // The field is named intervel on CannonStatus, and the interval text is assigned to it.
        cannonStatus.intervel = Kit.MakeText("Interval", status);
        stageSelect.cannonStatus = cannonStatus;

        Kit.MakeButton("StageSelectReturnButton", ui, controller.OnClickStageSelectReturnButton, "戻る");
    }

    static void BuildMemberSelect(GameObject canvas, StageSelectController controller)
    {
        GameObject ui = Kit.MakeUI("MemberSelect", canvas);
        StageSelectMemberSelectUI memberSelect = Kit.Add<StageSelectMemberSelectUI>(ui);

        // The list keys its icons by child order: child i is the icon of unit id i + 1.
        memberSelect.memberSelect = Kit.MakeUI("MemberList", ui);
        GameObject list = Kit.MakeUI("MemberSelectUnitIconList", memberSelect.memberSelect);
        memberSelect.iconList = Kit.Add<MemberSelectUnitIconList>(list);
        // The icons are created in id order, so child index i holds unitId i + 1, as the list
        // expects.
        for (int i = 0; i < UnitCount; i++)
        {
            int unitId = i + 1;
            GameObject iconObject = Kit.MakeUI("UnitIcon" + unitId, list);
            MemberSelectUnitIcon icon = Kit.Add<MemberSelectUnitIcon>(iconObject);
            icon.unitId = unitId;
            // Each icon gets a new UnityEvent, and every icon's event calls the same controller
            // handler.
            icon.onShortTap = new UnityEvent();
            icon.onShortTap.AddListener(controller.OnShortTapMemberSelectUnitIcon);
            Kit.Add<CharacterIconImage>(Kit.MakeImage("CharacterIconImage", iconObject).gameObject);
            // The CheckText object is stored on the icon instead of its Text component.
            icon.CheckTextObject = Kit.MakeText("CheckText", iconObject, "編成中").gameObject;
        }
        Kit.MakeButton("MemberSelectReturnButton", memberSelect.memberSelect,
            controller.OnClickMemberSelectReturnButton, "戻る");

        // The unit detail is a sibling of MemberList under the same MemberSelect object, not a
        // child of the list.
        memberSelect.unitDetail = Kit.MakeUI("UnitDetail", ui);
        Kit.Add<FlavorText>(Kit.MakeText("FlavorText", memberSelect.unitDetail).gameObject);
        Kit.Add<TextChangeButton>(Kit.MakeButton("TextChangeButton", memberSelect.unitDetail, controller.OnClickTextChangeButton).gameObject);
        Kit.MakeButton("UnitDetailReturnButton", memberSelect.unitDetail, controller.OnClickUnitDetailReturnButton, "戻る");
    }

    static void BuildStories(GameObject canvas, StageSelectController controller)
    {
        GameObject ui = Kit.MakeUI("StorySelect", canvas);
        StorySelectUI storySelect = Kit.Add<StorySelectUI>(ui);
        // storyTexts[i] holds the text of story i + 1, using the same count as the stage buttons.
        storySelect.storyTexts = new Text[StageCount];
        for (int i = 0; i < StageCount; i++)
        {
            storySelect.storyTexts[i] = Kit.MakeText("Story" + (i + 1) + "Text", ui);
        }
        // The story, settings and stage list return buttons all call the same
        // OnClickStageSelectReturnButton handler.
        Kit.MakeButton("StoryReturnButton", ui, controller.OnClickStageSelectReturnButton, "戻る");
    }

    static void BuildSettings(GameObject canvas, StageSelectController controller)
    {
        GameObject ui = Kit.MakeUI("Setting", canvas);
        SettingUI setting = Kit.Add<SettingUI>(ui);
        setting.soundText = Kit.MakeText("SoundText", ui);
        Kit.MakeButton("SoundButton", ui, setting.OnClickSoundButton, "サウンド切替");
        setting.simpleModeText = Kit.MakeText("SimpleModeText", ui);
        Kit.MakeButton("SimpleModeButton", ui, setting.OnClickSimpleModeButton, "簡易モード切替");
        Kit.MakeButton("SettingReturnButton", ui, controller.OnClickStageSelectReturnButton, "戻る");
    }

    static void BuildHowToPlay(GameObject canvas)
    {
        GameObject ui = Kit.MakeUI("HowToPlay", canvas);
        HowToPlayUI howToPlay = Kit.Add<HowToPlayUI>(ui);
        // The Open and Close states each last 0.3 seconds; Close carries OnCompleteCloseAnimation.
        // The Animator is kept so HowToPlayClips can watch it.
        Animator animator = Kit.Clips(ui, ("Open", 0.3f, null), ("Close", 0.3f, "OnCompleteCloseAnimation"));
        Kit.MakeText("HowToPlayTitle", ui, "遊び方");

        // Four pages side by side, 540 wide each; the popup scrolls them.
        howToPlay.pages = Kit.MakeUI("Pages", ui);
        howToPlay.pageImages = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            Image page = Kit.MakeImage("Page" + (i + 1), howToPlay.pages);
            page.sprite = Resources.Load<Sprite>("Images/HowToPlay/howtoplay_" + (i + 1));
            // Each page is offset by 540 × index on x; for example, the third page (i = 2) sits at
            // x = 1080.
            page.GetComponent<RectTransform>().anchoredPosition = new Vector2(540f * i, 0f);
            howToPlay.pageImages[i] = page;
        }
        howToPlay.currentPageImage = Kit.MakeImage("CurrentPage", ui);
        howToPlay.leftButton = Kit.MakeButton("HowToPlayLeftButton", ui, howToPlay.OnClickLeftButton, "<").gameObject;
        howToPlay.rightButton = Kit.MakeButton("HowToPlayRightButton", ui, howToPlay.OnClickRightButton, ">").gameObject;
        Kit.MakeButton("HowToPlayCloseButton", ui, howToPlay.OnClickCloseButton, "閉じる");

        // HowToPlayClips gets the same Animator and the same button objects that HowToPlayUI
        // holds.
        HowToPlayClips clips = Kit.Add<HowToPlayClips>(ui);
        clips.animator = animator;
        clips.leftButton = howToPlay.leftButton;
        clips.rightButton = howToPlay.rightButton;
    }

    static void BuildCredits(GameObject canvas)
    {
        GameObject ui = Kit.MakeUI("CreditPopup", canvas);
        CreditPopup credit = Kit.Add<CreditPopup>(ui);
        // Credits use the same 0.3-second Open and Close pattern, but the returned Animator is not
        // stored.
        Kit.Clips(ui, ("Open", 0.3f, null), ("Close", 0.3f, "OnCompleteCloseAnimation"));
        credit.text = Kit.MakeText("CreditText", ui, "クレジット\nVoxel: PicaVoxel\nTween: iTween");
        Kit.MakeButton("CreditCloseButton", ui, credit.OnClickCloseButton, "閉じる");
    }
}

// Stands in for what the how-to-play animation's Open clip sets (the animator switches the page buttons until a
// scroll turns it off): the first page has no left button.
public class HowToPlayClips : MonoBehaviour
{
    public Animator animator;
    public GameObject leftButton;
    public GameObject rightButton;

    void Update()
    {
        // This check runs every frame, so while the Animator is enabled and in Open, any other
        // change to these two buttons is overwritten on the next Update.
        if (animator.enabled && animator.CurrentState == "Open")
        {
            leftButton.SetActive(false);
            rightButton.SetActive(true);
        }
    }
}
