/*
 * Integer codes for unit gender, unit kind and range type, plus a label lookup for the range type.
 */
using UnityEngine;

public class UnitGender
{
	/// <summary>
	/// These are static fields, not const, so they can be reassigned at run time and cannot be used
	/// as switch case labels.
	/// </summary>
	public static int MALE = 1;
	public static int FEMALE = 2;
}

public class UnitKind {
	public static int PLAYER = 1;
	public static int ALLY_UNIT = 2;
	public static int ENEMY_UNIT = 3;
	/// <summary>
	/// ロード
	/// </summary>
	public static int LORD = 4;
	public static int FEVER_TIME_LORD = 10001;
}

public class UnitType {

	/// <summary>
	/// 戦車:近距離(低速)
	/// </summary>
	public const int SHORT_RANGE = 1;
	/// <summary>
	/// 歩兵:中距離
	/// </summary>
	public const int MIDDLE_RANGE = 2;
	/// <summary>
	/// 高射砲/船/航空機:遠距離
	/// </summary>
	public const int LONG_RANGE = 3;

	public static string GetString(int type) {
		switch (type) {
		case SHORT_RANGE: return "近距離";
		case MIDDLE_RANGE: return "中距離";
		case LONG_RANGE: return "遠距離";
		// Any other value, including 0, gives an empty label.
		default: return string.Empty;
		}
	}
}
