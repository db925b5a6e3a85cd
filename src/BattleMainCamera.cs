/*
 * Battle camera that applies the saved performance setting to its bloom and registers itself with
 * the battle object manager on wake; pausing turns its jitter motion off and resuming turns it
 * back on.
 */
using UnityEngine;

public class BattleMainCamera : BaseGameCamera , IPause
{
	public BloomPro bloomPro;
	Reaktion.JitterMotion jitterMotion;
		 
	protected override void OnAwake()
	{
		base.OnAwake();
		jitterMotion = GetComponent<Reaktion.JitterMotion>();
		ReflectPerformanceSetting();
		BattleObjectManager.Instance.mainCamera = this;
	}

	public void ReflectPerformanceSetting()
	{
		UserConfig userConfig = SaveDataManager.Instance.Load<UserConfig>();
		// Simple performance mode switches bloom off.
		this.bloomPro.enabled = !userConfig.performanceSimple;
	}

	public void EnableJitterMotion()
	{
		jitterMotion.enabled = true;
	}

	public void DisableJitterMotion()
	{
		jitterMotion.enabled = false;
	}

	#region IPause implementation

	public void Suspend()
	{
		this.DisableJitterMotion();
	}

	public void Resume()
	{
		this.EnableJitterMotion();
	}

	#endregion
		
}
