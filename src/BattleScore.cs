/*
 * Computes the battle score on demand from Battle and UI state; GetTotalScore adds the stage
 * clear, time, fever, lord and enemy bonuses. The stage clear and time bonuses are zero unless the
 * game is cleared.
 */
using UnityEngine;
using System.Collections.Generic;
using Generic;


public class BattleScore  {

	public BattleScore() {
	}

	// 報酬物
	public int GetTreasureScore(int type) {
		if ( type == TreasureType.TREASURE1 ) {
			return ScoreDefinition.TREASURE1;
		} else if ( type == TreasureType.TREASURE2 ) {
			return ScoreDefinition.TREASURE2;
		} else if ( type == TreasureType.TREASURE3 ) {
			return ScoreDefinition.TREASURE3;
		} else if ( type == TreasureType.TREASURE4 ) {
			return ScoreDefinition.TREASURE4;
		} else if ( type == TreasureType.TREASURE5 ) {
			return ScoreDefinition.TREASURE5;
		} else {
			return 0;
		}
	}

	// ステージクリアボーナス
	public int GetStageClearScore() {
		if ( Battle.Instance.IsGameClear == false ) {
			return 0;
		}
		int stageId = Battle.Instance.Stage.StageId;
		// 初級
		if ( stageId >= 1 && stageId <= 3 ) {
			return ScoreDefinition.STAGE_CLEAR_STAGE1_3;
		}
		// 中級
		if ( stageId >= 4 && stageId <= 6 ) {
			return ScoreDefinition.STAGE_CLEAR_STAGE4_6;
		}
		// 上級
		if ( stageId >= 7 && stageId <= 9 ) {
			return ScoreDefinition.STAGE_CLEAR_STAGE7_9;
		}
		return 0;
	}

	// タイムボーナス
	public int GetTimeBonusScore() {
		if ( Battle.Instance.IsGameClear == false ) {
			return 0;
		}
		// 残り時間
		float remainingTime = BattleUIManager.Instance.timeLimit.RemainingTime;
		// The cast truncates the quotient before multiplying: with 25 s left and a 10 s bonus
		// unit, 2.5 becomes 2 units of TIME_BONUS.
		return (int) ( remainingTime / ScoreDefinition.TIME_BONUS_TIME ) * ScoreDefinition.TIME_BONUS;
	}

	// フィーバーボーナス
	public int GetFeverBonusScore() {
		int total = 0;
		// 振り込まれたアイテムのスコア分足す
		Dictionary<int, int> table = Battle.Instance.Treasure.DropCounts;
		// Each dropped treasure type adds its count times its score, so 3 of TREASURE1 and 2 of
		// TREASURE2 add 3×TREASURE1 + 2×TREASURE2; unknown types add 0.
		foreach(int type in table.Keys) {
			total += GetTreasureScore(type) * table[type];
		}
		return total;
	}
	
	// Lordボーナス
	public int GetLordBonusScore() {
		if ( Battle.Instance.IsLordDown ) {
			return ScoreDefinition.LORD_BONUS;
		} else {
			return 0;
		}
	}

	// 敵を倒した時の加算スコア
	public int GetEnemyBonusScore(){
		return ScoreDefinition.ENEMY * Battle.Instance.EnemyDownCount;
	}

	public int GetTotalScore() {
		int score = GetStageClearScore();
		score += GetTimeBonusScore();
		score += GetFeverBonusScore();
		score += GetLordBonusScore();
		score += GetEnemyBonusScore();
		return score;
	}
}
