/*
 * Coordinates the stage select scene as a singleton event dispatcher. Initialize picks the scene
 * parameter, runs the Party initialization through an InitializeCue and re-dispatches its
 * "complete". Views store the chosen slot and unit through SelectPartySlot and SelectUnit before
 * calling SetPartyMember, and listeners receive SET_PARTY_MEMBER and SHOW_DETAIL events.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Generic.Events;

public class StageSelect : EventDispatcher, IInitialize
{
  private static StageSelect instance;
  private StageSelectSceneParameter parameter;
  private InitializeCue cue;

  public StageSelect() {}

  public static StageSelect Instance
  {
    get
    {
      if( instance == null ){ instance = new StageSelect(); }
      return instance;
    }
  }

  public StageSelectSceneParameter Parameter { get { return parameter; } }

  public int slotNumber { get; private set; }
  public int selectUnitId { get; private set; }

  public void Release()
  {
    // Dropping the instance after clearing listeners makes the next Instance access build a fresh
    // object with no subscribers.
    RemoveAllListeners();
    instance = null;
  }

  public void Initialize()
  {
    parameter = Scene.Parameter as StageSelectSceneParameter;
    if( parameter == null )
    {
      // Without a parameter from the previous scene, the screen starts on the top menu.
      parameter = new StageSelectSceneParameter();
      parameter.SetInitialUI<StageSelectTopMenuUI>();
    }

    cue = new InitializeCue( true );
    cue.Add( Party.Instance );
    cue.AddListener( "complete", OnCompleteInitialize );
    cue.AddListener( "error", OnErrorInitialize );
    cue.Start();
  }

  private void OnCompleteInitialize( IEvent e )
  {
    DispatchEvent( new Generic.Events.Event( "complete" ) );
  }

  private void OnErrorInitialize( IEvent e )
  {
  }

  public void SelectPartySlot( int slotNumber )
  {
    this.slotNumber = slotNumber;
  }

  public void SelectUnit( int unitId )
  {
    selectUnitId = unitId;
  }

  public bool SetPartyMember()
  {
    // Uses whatever slot and unit were stored last; both are 0 until selected.
    bool isSetMember = Party.Instance.Replace( slotNumber, selectUnitId );
    if( isSetMember )
    {
      DispatchEvent( new StageSelectEvent( StageSelectEvent.SET_PARTY_MEMBER, selectUnitId, slotNumber ) );
    }
    return isSetMember;
  }

  public void ShowUnitDetail( int unitId )
  {
    // The slot value is 0 because a detail request has no slot.
    DispatchEvent( new StageSelectEvent( StageSelectEvent.SHOW_DETAIL, unitId, 0 ) );
  }

  public List<MasterStageDto> GetStageData()
  {
    List<MasterStageDto> stageData = new List<MasterStageDto>();

    StageDao dao = new StageDao();
    UserData data = SaveDataManager.Instance.Load<UserData>();
    foreach( var userStageData in data.StageData )
    {
      stageData.Add( dao.GetStage( userStageData.Id, 1 ) );
    }

    return stageData;
  }

  public bool IsGachaCoinShortage()
  {
    UserData data = SaveDataManager.Instance.Load<UserData>();
    // Equal coin is enough; with 50 coin and a cost of 100 the popup shows both numbers and the
    // caller gets true.
    if( data.coin < GameConfig.GACHA_AMOUNT )
    {
      string message = string.Format(PopupWindowMessageText.GACHA_SHORTAGE_COIN, 
        data.coin, GameConfig.GACHA_AMOUNT);
      PopupWindow.Instance.Open( message );
      return true;
    }
    return false;
  }
}
