/*
 * Handles one unit icon on the member select screen: a quick tap picks the unit for the party and
 * marks it, and holding it opens the unit's detail view. Input is ignored until Load runs, and
 * press timing uses real time, so Time.timeScale does not affect it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class MemberSelectUnitIcon : Generic.UI.BaseUIBehaviour, IPointerDownHandler, IPointerUpHandler
{
  private const float SHORT_TAP_TIME = 0.2f;
  private const float LONG_TAP_TIME = 0.8f;

  public int unitId;

  private CharacterIconImage iconImage;
  
  public GameObject CheckTextObject;

  public UnityEvent onShortTap, onLongTap;
  private UnityEvent onLongPress;
  private bool pressed;
  private float nextTime;
  private float tapTime;
  private bool load = false;

  private bool isPartyMember = false;

  protected override void OnAwake()
  {
    base.OnAwake();
    iconImage = gameObject.GetComponentInChildren<CharacterIconImage>();
    onLongPress = new UnityEvent();
    onLongPress.AddListener( OnLongPress );
  }

  void Update()
  {
    // Fires once a held press passes SHORT_TAP_TIME: for a press at 10.0 s it fires on the first
    // frame after 10.2 s, and OnLongPress clears pressed so it does not repeat.
    if( pressed && nextTime < Time.realtimeSinceStartup )
    {
      onLongPress.Invoke();
      nextTime = Time.realtimeSinceStartup + SHORT_TAP_TIME;
    }
  }

  public void Load()
  {
    load = true;
    iconImage.Load( unitId );
  }

  public void SetPartyMember( bool isMember )
  {
    isPartyMember = isMember;
    if( CheckTextObject ){ CheckTextObject.SetActive( isMember ); }
    if( iconImage )
    {
      Color color = isMember ? ColorUtil.DimGray : ColorUtil.White;
      iconImage.SetColor( color );
    }
  }

  public void OnPointerDown( PointerEventData eventData )
  {
    if( !load ) { return; }
    pressed = true;
    nextTime = Time.realtimeSinceStartup + SHORT_TAP_TIME;
    tapTime = Time.realtimeSinceStartup;
  }

  public void OnPointerUp( PointerEventData eventData )
  {
    if( !load ) { return; }
    // A release before 0.2 s counts as a short tap, e.g. press at 10.0 s and release at 10.15 s; a
    // slower release only clears pressed.
    if( Time.realtimeSinceStartup - tapTime < SHORT_TAP_TIME )
    {
      OnShortTap();
    }
    pressed = false;
  }

  private void OnShortTap()
  {
    if( isPartyMember ){ return; }
    StageSelect.Instance.SelectUnit( unitId );
    if( onShortTap != null ){ onShortTap.Invoke();}
    SetPartyMember( true );
  }

  private void OnLongPress()
  {
    pressed = false;
    StageSelect.Instance.ShowUnitDetail( unitId );
  }

  public void Hide() { gameObject.SetActive( false ); }
}
