using System;
using Generic.Events;

/// <summary>
/// UnitId and SlotNumber default to 0 for events that carry no unit or slot.
/// </summary>
public class StageSelectEvent : Event
{
    /// <summary>
    /// 設定.
    /// </summary>
    public const string SET_PARTY_MEMBER = "set_party_member";

    /// <summary>
    /// 詳細表示.
    /// </summary>
    public const string SHOW_DETAIL = "show_detail";

    /// <summary>
    /// Initializes a new instance of the <see cref="StageSelectEvent"/> class.
    /// </summary>
    /// <param name="type">Type.</param>
    public StageSelectEvent(string type, int unitId = 0, int slotNumber = 0) : base(type)
    {
        UnitId = unitId;
        SlotNumber = slotNumber;
    }

    /// <summary>
    /// ユニットID.
    /// </summary>
    /// <value>ユニットID</value>
    public int UnitId
    {
        get;
        private set;
    }

    /// <summary>
    /// スロット番号.
    /// </summary>
    /// <value>スロット番号</value>
    public int SlotNumber
    {
        get;
        private set;
    }
}
