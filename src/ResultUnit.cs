/*
 * Shows the unit just drawn from the gacha as a voxel model under this object, replacing the
 * previous model on each play and spinning the holder.
 */
using UnityEngine;
using Generic.Events;

public class ResultUnit : Generic.BaseMonoBehaviour
{
    /// <summary>
    /// 現在表示しているボクセルオブジェクト.
    /// </summary>
    GameObject unitVoxel;

    /// <summary>
    /// OnAwake.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();

        Gacha.Instance.AddListener(GachaEvent.PLAY, OnGachaPlay);
    }

    /// <summary>
    /// ガチャが実行された.
    /// </summary>
    /// <param name="e">イベント.</param>
    void OnGachaPlay(IEvent e)
    {
        if (unitVoxel)
        {
            Destroy(unitVoxel);
        }

        MasterUnitDto dto = Gacha.Instance.resultUnit;
        GameObject prefab = AllyUnit.GetVoxelPrefab(dto.unitPrefab);
        unitVoxel = Instantiate<GameObject>(prefab);
        // Copies the prefab's name so the instance does not carry Unity's (Clone) suffix.
        unitVoxel.name = prefab.name;
        // With worldPositionStays false, the prefab's local position, rotation and scale are kept
        // relative to this holder.
        unitVoxel.transform.SetParent(transform, false);

        // 回転
        iTween.RotateAdd(gameObject, iTween.Hash(
            "y", -360,
            "time", 10.0f,
            "looptype", iTween.LoopType.loop,
            "easetype", iTween.EaseType.linear
        ));
    }
}
