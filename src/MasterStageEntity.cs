/*
 * Master data asset with one row per stage, holding its numbering, castle prefab, time limit and
 * recovery times, the player's and lord's stats, fever settings and treasure prefabs with their
 * rates.
 */
using System;

/// <summary>
/// マスターデータ MasterStage (Resources/Data/MasterStage)
/// </summary>
public class MasterStageEntity : MasterEntity<MasterStageEntity.Param>
{
    [Serializable]
    public class Param
    {
        public int id;
        public int stageNumber;
        public int stageSubNumber;
        public string castlePrefab;
        public float timeLimit;
        public float clearDamagedRate;
        public float allyRecoveredTime;
        public float enemyRecoveredTime;
        public int playerHitPoint;
        public int playerAttack;
        public string lordPrefab;
        public int lordHitPoint;
        public float lordStayTime;
        public int feverAttackCount;
        public float feverTime;
        /// <summary>
        /// The five treasures are separate numbered fields, not a list, so each prefab name N pairs
        /// with treasureRateN below.
        /// </summary>
        public string treasurePrefab1;
        public string treasurePrefab2;
        public string treasurePrefab3;
        public string treasurePrefab4;
        public string treasurePrefab5;
        /// <summary>
        /// treasureRate1 to treasureRate5 belong to treasurePrefab1 to treasurePrefab5 by their
        /// number.
        /// </summary>
        public int treasureRate1;
        public int treasureRate2;
        public int treasureRate3;
        public int treasureRate4;
        public int treasureRate5;
    }
}
