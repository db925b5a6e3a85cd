/// <summary>
/// Scene name constants for Scene.Change, which passes the name on to Application.LoadLevel.
/// </summary>
public class SceneName
{
    public const string TITLE = "Title";
    public const string STAGE_SELECT = "StageSelect";
    public const string BATTLE = "Battle";
    public const string GACHA = "Gacha";
    public const string STORY = "Story";
}
