/*
 * Picks one of several int values at random, with chances proportional to their weights; total is
 * the running sum of the weights.
 */
using System.Collections.Generic;

/// <summary>
/// 重み付き抽選
/// </summary>
public class Lottery
{
    List<int> weights = new List<int>();
    List<int> values = new List<int>();
    int total;

    public void AddRatio(int weight, int value)
    {
        weights.Add(weight);
        values.Add(value);
        total += weight;
    }

    /// <summary>
    /// 重みに応じて値を一つ選ぶ 例: 30と10なら3:1
    /// </summary>
    public int Execute()
    {
        // Random.Range with ints excludes the maximum. For example, with weights 30 and 10, total
        // is 40, rand 0–29 returns the first value, and rand 30–39, minus 30, falls below 10 and
        // returns the second.
        int rand = UnityEngine.Random.Range(0, total);
        for (int i = 0; i < weights.Count; i++)
        {
            if (rand < weights[i])
            {
                return values[i];
            }
            rand -= weights[i];
        }
        // 候補が無い
        return 0;
    }

    public void Clear()
    {
        weights.Clear();
        values.Clear();
        total = 0;
    }
}
