using UnityEngine;

public class TreasureType
{
	/// <summary>
	/// 銅
	/// </summary>
	public const int TREASURE1 = 1;

	/// <summary>
	/// 銀
	/// </summary>
	public const int TREASURE2 = 2;

	/// <summary>
	/// 金
	/// </summary>
	public const int TREASURE3 = 3;

	/// <summary>
	/// ダイヤ
	/// </summary>
	public const int TREASURE4 = 4;

	public const int TREASURE5 = 5;
}
