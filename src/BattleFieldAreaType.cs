using UnityEngine;

/// <summary>
/// バトルフィールド探索域タイプ.
/// </summary>
public class BattleFieldAreaType {
	#region 定数
	/// <summary>
	/// 東方向.
	/// </summary>
	public const int EAST = 1;

	/// <summary>
	/// 南方向.
	/// </summary>
	public const int SOUTH = 2;

	/// <summary>
	/// 西方向.
	/// </summary>
	public const int WEST = 3;
	
	/// <summary>
	/// 北方向.
	/// </summary>
	public const int NORTH = 4;
	#endregion

	/// <summary>
	/// 左エリアを取得.
	/// </summary>
	/// <returns>The left area.</returns>
	/// <param name="areaType">Area type.</param>
	public static int GetLeftArea(int areaType) {
		// Areas run 1 to 4 in a ring, so the left of NORTH (4) wraps to EAST (1); for example
		// SOUTH (2) gives WEST (3).
		if (areaType == BattleFieldAreaType.NORTH) {
			return BattleFieldAreaType.EAST;
		} else {
			return areaType + 1;
		}
	}

	/// <summary>
	/// 右エリアを取得.
	/// </summary>
	/// <returns>The right area.</returns>
	/// <param name="areaType">Area type.</param>
	public static int GeRightArea(int areaType) {
		// The mirror of GetLeftArea: EAST (1) wraps to NORTH (4); for example WEST (3) gives SOUTH
		// (2).
		if(areaType == BattleFieldAreaType.EAST) {
			return BattleFieldAreaType.NORTH;
		} else {
			return areaType - 1;
		}
	}
}
