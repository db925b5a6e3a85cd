/*
 * Constant notice strings keyed by castle destruction rate, lord knockout and enemy knockout
 * count, plus a lookup from a knockout count to its line. Each castle and lord milestone has a
 * MESSAGE line and a TEXT heading, while all enemy knockout counts share one formatted heading.
 */
using UnityEngine;

public class NoticeMessageText   {
	//城破壊状況録
	public const string CASTLE_DESTRUCTION_RATE20_MESSAGE = "　どんどん行くじょ～";
	/// <summary>
	/// Every MESSAGE constant here begins with an ideographic space (U+3000), and no TEXT constant
	/// does.
	/// </summary>
	public const string CASTLE_DESTRUCTION_RATE40_MESSAGE = "　まだまだ行くじょ～";
	public const string CASTLE_DESTRUCTION_RATE60_MESSAGE = "　なかなかやるじょ～";
	public const string CASTLE_DESTRUCTION_RATE80_MESSAGE = "　もう少しだじょ～";

	/// <summary>
	/// Headings paired one to one with the MESSAGE constants above, at 20, 40, 60 and 80.
	/// </summary>
	public const string CASTLE_DESTRUCTION_RATE20_TEXT = "城破壊20%達成！";
	public const string CASTLE_DESTRUCTION_RATE40_TEXT = "城破壊40%達成！";
	public const string CASTLE_DESTRUCTION_RATE60_TEXT = "城破壊60%達成！";
	public const string CASTLE_DESTRUCTION_RATE80_TEXT = "城破壊80%達成！";

	public const string LORD_KNOCKOUT_MESSAGE = "　城主を倒したじょ～";
	public const string LORD_KNOCKOUT_TEXT = "城主撃破！";

	//敵撃破数
	public const string ENEMY_KNOCKOUT_COUNT5_MESSAGE	= "　小手調べだじょ～";
	/// <summary>
	/// There is one line for each multiple of 5 from 5 to 100, twenty in all, and
	/// GetEnemyKnockoutCountMessage needs its own branch for any constant added here.
	/// </summary>
	public const string ENEMY_KNOCKOUT_COUNT10_MESSAGE	= "　その調子だじょ～";
	public const string ENEMY_KNOCKOUT_COUNT15_MESSAGE	= "　筋がいいじょ～";
	public const string ENEMY_KNOCKOUT_COUNT20_MESSAGE	= "　勢いをつけるじょ～";
	public const string ENEMY_KNOCKOUT_COUNT25_MESSAGE	= "　このまま攻めるじょ～";
	public const string ENEMY_KNOCKOUT_COUNT30_MESSAGE	= "　目にもの見せるじょ～";
	public const string ENEMY_KNOCKOUT_COUNT35_MESSAGE	= "　さすがだじょ～";
	public const string ENEMY_KNOCKOUT_COUNT40_MESSAGE	= "　あっぱれだじょ～";
	public const string ENEMY_KNOCKOUT_COUNT45_MESSAGE	= "　褒めてつかわすじょ～";
	public const string ENEMY_KNOCKOUT_COUNT50_MESSAGE	= "　わくわくするじょ～";
	public const string ENEMY_KNOCKOUT_COUNT55_MESSAGE	= "　ゴーゴーだじょ～";
	public const string ENEMY_KNOCKOUT_COUNT60_MESSAGE	= "　喜びの舞だじょ～";
	public const string ENEMY_KNOCKOUT_COUNT65_MESSAGE	= "　勢いが止まらんじょ～";
	public const string ENEMY_KNOCKOUT_COUNT70_MESSAGE	= "　向う所敵なしだじょ～";
	public const string ENEMY_KNOCKOUT_COUNT75_MESSAGE	= "　敵も驚いてるじょ～";
	public const string ENEMY_KNOCKOUT_COUNT80_MESSAGE	= "　行けるまで行くじょ～";
	public const string ENEMY_KNOCKOUT_COUNT85_MESSAGE	= "　もう止まらないじょ～";
	public const string ENEMY_KNOCKOUT_COUNT90_MESSAGE	= "　大砲は最強だじょ～";
	public const string ENEMY_KNOCKOUT_COUNT95_MESSAGE	= "　帰ったら祝杯だじょ～";
	public const string ENEMY_KNOCKOUT_COUNT100_MESSAGE	= "　一騎当千だじょ～";

	/// <summary>
	/// Format string for string.Format: {0} takes the knockout count, so 25 puts 25 into the
	/// heading.
	/// </summary>
	public const string ENEMY_KNOCKOUT_COUNT_TEXT = "敵{0}体撃破！";
	
	/// <summary>
	/// Returns the line for an exact milestone count and string.Empty for any other value, so a
	/// caller can read an empty result as no notice. For example, 35 returns
	/// ENEMY_KNOCKOUT_COUNT35_MESSAGE, while 36, 0, negative counts and 105 all return
	/// string.Empty.
	/// </summary>
	public static string GetEnemyKnockoutCountMessage(int count) {
		if (count == 5) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT5_MESSAGE;
		if (count == 10) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT10_MESSAGE;
		if (count == 15) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT15_MESSAGE;
		if (count == 20) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT20_MESSAGE;
		if (count == 25) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT25_MESSAGE;
		if (count == 30) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT30_MESSAGE;
		if (count == 35) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT35_MESSAGE;
		if (count == 40) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT40_MESSAGE;
		if (count == 45) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT45_MESSAGE;
		if (count == 50) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT50_MESSAGE;
		if (count == 55) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT55_MESSAGE;
		if (count == 60) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT60_MESSAGE;
		if (count == 65) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT65_MESSAGE;
		if (count == 70) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT70_MESSAGE;
		if (count == 75) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT75_MESSAGE;
		if (count == 80) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT80_MESSAGE;
		if (count == 85) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT85_MESSAGE;
		if (count == 90) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT90_MESSAGE;
		if (count == 95) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT95_MESSAGE;
		if (count == 100) return NoticeMessageText.ENEMY_KNOCKOUT_COUNT100_MESSAGE;
		return string.Empty;
	}
}
