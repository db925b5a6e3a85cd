/*
 * Builds the member select icon grid from this object's children, keyed by unit id. It loads the
 * icons of units the player has save data for and dims the icons of units already in the party.
 * UpdateIcon reapplies the party marks without reloading, so Initialize must fill the dictionary
 * first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using Generic.UI;

public class MemberSelectUnitIconList : BaseUIBehaviour
{
  private Dictionary<int, MemberSelectUnitIcon> unitIcons;

  protected override void OnAwake()
  {
    base.OnAwake();
    StageSelectUIManager.Instance.AddInitializeCue( this );
  }

  public override void Initialize()
  {
    unitIcons = new Dictionary<int, MemberSelectUnitIcon>();
    UserData saveData = SaveDataManager.Instance.Load<UserData>();

    for( int i = 0, n = gameObject.transform.childCount; i < n; i++ )
    {
      // Child order sets the units: the first child is the icon of unit 1.
      int unitId = i+1;
      Transform unitIcon = gameObject.transform.GetChild( i );
      var icon = unitIcon.gameObject.GetComponent<MemberSelectUnitIcon>();
      unitIcons[unitId] = icon;

      AllyUnitData data = saveData.GetUnitData( unitId );
      // Only icons with saved unit data load, so the rest ignore input.
      if( data != null )
      {
        icon.Load();
      }

      // Party.Instance must already be initialized here, since isMember scans its member
      // dictionary.
      bool isPartyMember = Party.Instance.isMember( unitId );
      icon.SetPartyMember( isPartyMember );
    }
  }

  public void UpdateIcon()
  {
    foreach( var pair in unitIcons )
    {
      bool isPartyMember = Party.Instance.isMember( pair.Key );
      pair.Value.SetPartyMember( isPartyMember );
    }
  }

  public void Show() { gameObject.SetActive( true ); }
  public void Hide() { gameObject.SetActive( false ); }
}
