/*
 * Resource path constants for background music, jingles, sound effects and voices, grouped by
 * folder. The paths carry no file extension. The voice entries with {0:D2} are format templates
 * that need a number before use.
 */
using UnityEngine;

public class SoundPath
{
    // bgm
    public const string BGM_TITLE = "Sound/BGM/kjs_title";
    /// <summary>
    /// Every BGM, jingle and SE file name starts with kjs_, while the voice files under Sound/Voice
    /// use other names.
    /// </summary>
    public const string BGM_MENU = "Sound/BGM/kjs_menu";
    public const string BGM_BATTLE = "Sound/BGM/kjs_battle";
    public const string BGM_FEVER = "Sound/BGM/kjs_fever";
    public const string BGM_RESULT = "Sound/BGM/kjs_result";
    public const string BGM_GACHA = "Sound/BGM/kjs_gacha";
    public const string BGM_STORY = "Sound/BGM/kjs_story";

    // jingle
    public const string JINGLE_GAME_CLEAR = "Sound/JINGLE/kjs_gameclear";
    /// <summary>
    /// Jingles sit in their own Sound/JINGLE folder, apart from the BGM and SE folders.
    /// </summary>
    public const string JINGLE_GAME_OVER = "Sound/JINGLE/kjs_gameover";
    public const string JINGLE_GACHA_RESULT = "Sound/JINGLE/kjs_gacha_result";
    public const string JINGLE_FEVER_START = "Sound/JINGLE/kjs_feverstart";
    public const string JINGLE_GAME_START = "Sound/JINGLE/kjs_gamestart";

    // se
    public const string SE_CANNONBALL = "Sound/SE/kjs_cannonball";
    public const string SE_DECISION = "Sound/SE/kjs_decision";
    public const string SE_CANCEL = "Sound/SE/kjs_cancel";
    public const string SE_FINISHER_MOVE = "Sound/SE/kjs_finisher_move";
    public const string SE_FINISHER_HIT = "Sound/SE/kjs_finisher_hit";
    public const string SE_HIT_CASTLE = "Sound/SE/kjs_hit_castle";
    public const string SE_HIT_ENEMY = "Sound/SE/kjs_hit_enemy";
    public const string SE_SUMMON = "Sound/SE/kjs_summon";
    public const string SE_GACHA_START = "Sound/SE/kjs_gacha_start";
    public const string SE_FEVER_HIT = "Sound/SE/kjs_fever_hit";
    public const string SE_KNOCKOUT = "Sound/SE/kjs_knockout";
    public const string SE_DAMAGE = "Sound/SE/kjs_damage";
    public const string SE_TITLE_START = "Sound/SE/kjs_title_start";
    public const string SE_CHARGE = "Sound/SE/kjs_charge";
    public const string SE_INFOMATION = "Sound/SE/kjs_information";
    public const string SE_ADVENT = "Sound/SE/kjs_advent";
    public const string SE_DEAD = "Sound/SE/kjs_dead";
    public const string SE_GET_COIN = "Sound/SE/kjs_getcoin";
    public const string SE_BUFF = "Sound/SE/kjs_buff";
    public const string SE_HEAL = "Sound/SE/kjs_heal";
    public const string SE_ENTIRE_ATTACK = "Sound/SE/kjs_entire_attack";
    /// <summary>
    /// Three title logo effects share one name and differ only in the suffix 01 to 03.
    /// </summary>
    public const string SE_TITLE_LOGO_01 = "Sound/SE/kjs_title_logo_01";
    public const string SE_TITLE_LOGO_02 = "Sound/SE/kjs_title_logo_02";
    public const string SE_TITLE_LOGO_03 = "Sound/SE/kjs_title_logo_03";

    // voice
    public const string VOICE_DEAD = "Sound/Voice/dead_{0:D2}";
    /// <summary>
    /// Unlike the numbered voice templates, these are fixed paths with no placeholder, so they are
    /// used as they stand.
    /// </summary>
    public const string VOICE_ENEMY_FAMALE_DEAD = "Sound/Voice/dead_enemyF";
    public const string VOICE_ENEMY_MALE_DEAD = "Sound/Voice/dead_enemyM";
    public const string VOICE_LOAD_DEAD = "Sound/Voice/dead_enemyL";
    /// <summary>
    /// Format template: string.Format(VOICE_FINISHER, 7) gives "Sound/Voice/finisher_07". D2 pads
    /// to at least two digits, so 123 gives finisher_123.
    /// </summary>
    public const string VOICE_FINISHER = "Sound/Voice/finisher_{0:D2}";
    /// <summary>
    /// Same template pattern: string.Format(VOICE_SUMMON, 12) gives "Sound/Voice/summon_12".
    /// </summary>
    public const string VOICE_SUMMON = "Sound/Voice/summon_{0:D2}";
}
