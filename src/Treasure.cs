/*
 * Draws treasure drops and keeps running totals for each type. Drop first draws how many items
 * fall, then draws a type for each item and counts it in dropCounts.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 宝
/// </summary>
public class Treasure {

	private Dictionary<int,int> dropCounts;

	public	Treasure ()
	{
		dropCounts = new Dictionary<int, int> ();
		// Seeding all five types with 0 lets Drop increment any drawn type without a missing-key
		// error.
		dropCounts [TreasureType.TREASURE1] = 0;
		dropCounts [TreasureType.TREASURE2] = 0;
		dropCounts [TreasureType.TREASURE3] = 0;
		dropCounts [TreasureType.TREASURE4] = 0;
		dropCounts [TreasureType.TREASURE5] = 0;
	}

	/// <summary>
	/// 宝の数 -> 宝の種類, 第1引数=宝の種類、第2引数=宝の数
	/// </summary>
	public	Dictionary<int,int> DropCounts
	{
		get { return dropCounts; }
	}

	/// <summary>
	/// 飛び散る宝を取得
	/// </summary>
	/// <returns>The drop.</returns>
	public	List<int>	Drop ()
	{
		List<int> treasures = new List<int> ();

		//宝のなる数
		var lottery = new Lottery ();
		lottery.AddRatio (40, 2);
		lottery.AddRatio (30, 3);
		lottery.AddRatio (20, 4);
		lottery.AddRatio (10, 5);

		//宝の数
		int count = lottery.Execute ();
		// Clearing empties the count candidates so the type draw uses only the five types; in both
		// draws the weights add up to 100.
		lottery.Clear ();

		//宝の種類
		lottery.AddRatio (30, TreasureType.TREASURE1);
		lottery.AddRatio (30, TreasureType.TREASURE2);
		lottery.AddRatio (20, TreasureType.TREASURE3);
		lottery.AddRatio (10, TreasureType.TREASURE4);
		lottery.AddRatio (10, TreasureType.TREASURE5);

		for (int i = 0; i < count; i++) {
			int type = lottery.Execute ();
			treasures.Add(type);
			dropCounts [type]++;
		}

		return treasures;
	}
}
