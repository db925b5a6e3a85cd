/*
 * Shows the castle's MaxHp and Hp as text, for example "Max:200" over "Active:150". The text is
 * refreshed on each UPDATE_CASTLE_HP event and left unchanged while there is no castle.
 */
using UnityEngine;
using Generic;
using Generic.Events;
using Generic.UI;

public class VoxelActiveCount : BaseTextBehaviour
{	
	const string FORMAT = "Max:{0}\nActive:{1}";
	
	void Start()
	{
		BattleUIManager.Instance.VoxelActiveCount = this;
		Battle.Instance.AddListener(BattleEvent.UPDATE_CASTLE_HP,new EventListener(OnUpdateCastleHp));
		UpdateValue();
	}
	
	public void UpdateValue()
	{
		Castle castle = BattleObjectManager.Instance.castle;
		
		if(castle != null)
		{
			SetText(string.Format(FORMAT,castle.MaxHp,castle.Hp));
		}
	}
	
	void OnUpdateCastleHp(IEvent e)
	{
		UpdateValue();
	}
}
