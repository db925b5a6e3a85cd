/*
 * Shows a 3D preview of one unit. On each SHOW_DETAIL event from StageSelect it swaps in the voxel
 * model for the event's unit, parents the model here, starts this object spinning and makes it
 * visible.
 */
using UnityEngine;
using Generic;
using Generic.Events;

public class DetailUnit : BaseMonoBehaviour
{
  private GameObject unitVoxel;

  public DetailUnit(){}

  protected override void OnAwake()
  {
    base.OnAwake();
    StageSelectUIManager.Instance.detailUnit = this;
    StageSelect.Instance.AddListener( StageSelectEvent.SHOW_DETAIL, OnShowUnitDetail );
  }

  public void OnShowUnitDetail( IEvent e )
  {
    StageSelectEvent evt = e as StageSelectEvent;
    // Only one preview model exists at a time, so the old one is destroyed before the new one is
    // built.
    if( unitVoxel ){ Destroy( unitVoxel ); }

    UnitDao dao = new UnitDao();
    MasterUnitDto unitDto = dao.Get( evt.UnitId );
    GameObject voxel = AllyUnit.GetVoxelPrefab( unitDto.unitPrefab );
    unitVoxel = GameObject.Instantiate( voxel ) as GameObject;
    unitVoxel.name = voxel.name;
    unitVoxel.transform.SetParent( gameObject.transform, false );

    iTween.RotateAdd( gameObject, iTween.Hash( 
      "y", -360,
      "time", 10.0f,
      "looptype", iTween.LoopType.loop,
      "easetype", iTween.EaseType.linear
    ) );

    Show();
  }

  public void Show() { gameObject.SetActive(true); }
  public void Hide() { gameObject.SetActive(false); }
}
