using System;
using Generic.Events;

/// <summary>
/// Event type raised by the gacha; listeners read the result from Gacha.Instance rather than from
/// the event.
/// </summary>
public class GachaEvent : Event
{
    /// <summary>
    /// 再生.
    /// </summary>
    public const string PLAY = "play";

    /// <summary>
    /// Initializes a new instance of the <see cref="GachaEvent"/> class.
    /// </summary>
    /// <param name="type">Type.</param>
    public GachaEvent(string type) : base(type)
    {
    }
}
