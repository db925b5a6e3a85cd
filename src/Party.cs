/*
 * Holds the current party as a lazily created singleton that maps slot numbers to master unit
 * data. Initialize fills it from saved user data and dispatches "complete". Replace puts a unit
 * into a slot and writes the change back to the save data, and the two properties sum stats over
 * every slot.
 */
using System.Collections.Generic;
using UnityEngine;
using Generic.Events;

public class Party : EventDispatcher, IInitialize
{
  private static Party instance;
  private Dictionary<int, MasterUnitDto> member;
  private bool initialized = false;

  public Party() { }

  public static Party Instance
  {
    get
    {
      if( instance == null ) { instance = new Party(); }
      return instance;
    }
  }

  public Dictionary<int, MasterUnitDto> Member { get { return member; } }
  public int OutMemberUnitId { get; private set; }

  public void Initialize()
  {
    // member stays null until this runs, so isMember, Replace and both sums depend on it.
    member = new Dictionary<int, MasterUnitDto>();
    UserData data = SaveDataManager.Instance.Load<UserData>();
    foreach( var pair in data.PartyMember )
    {
      UnitDao dao = new UnitDao();
      member[pair.Key] = dao.Get( pair.Value.UnitId );
    }
    DispatchEvent( new Generic.Events.Event( "complete" ) );
  }

  public bool isMember(int unitId)
  {
    foreach( var pair in member )
    {
      if( pair.Value.id == unitId )
      {
        return true;
      }
    }
    return false;
  }

  public bool Replace(int slotNumber, int unitId)
  {
    // A unit can occupy only one slot, so putting in a unit already in the party is refused and
    // returns false.
    if( isMember( unitId ) ){ return false; }

    if( member.ContainsKey( slotNumber ) )
    {
      OutMemberUnitId = member[slotNumber].id;
    }

    UnitDao dao = new UnitDao();
    member[slotNumber] = dao.Get( unitId );
    
    UserData data = SaveDataManager.Instance.Load<UserData>();
    data.PartyMember[slotNumber] = new AllyUnitData( unitId );
    data.Save();

    return true;
  }

  public float Durability
  {
    get
    {
      float value = 0;
      foreach( var pair in member )
      {
        value += pair.Value.cannonDurability;
      }
      return value;
    }
  }

  public int Interverl
  {
    get
    {
      int value = 0;
      foreach( var pair in member )
      {
        value += pair.Value.cannonInterval;
      }
      return value;
    }
  }
}
