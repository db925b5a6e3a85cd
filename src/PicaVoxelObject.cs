/*
 * Wraps the PicaVoxel Volume on the same GameObject. It caches the active voxels of the current
 * frame, ray-marches to find a solid point, and explodes the model into particles.
 * UpdateActiveVoxelCount fills the cache that ActiveVoxelCount and ActiveVoxels read, while
 * GetActiveVoxels builds a separate list. OnAwake needs a Volume component and a child named
 * Hitbox.
 */
using UnityEngine;
using System.Collections.Generic;
using PicaVoxel;
using Generic;


public class PicaVoxelObject : Generic.BaseMonoBehaviour {
	private Volume volume;
	private int startActiveVoxelCount;
	private List<Voxel> activeVoxels;
	private GameObject hitBox;
	
	//!< Voxelボリューム.
	public Volume Volume {
		get {
			return this.volume;
		}
	}
	
	//!< アクティブなVoxelの数.
	public int ActiveVoxelCount {
		// Reads the cached list, so the count lags until UpdateActiveVoxelCount runs again after
		// voxels change.
		get {
			// アクティブなVoxelの数を数える.
			return (this.activeVoxels.Count);

		}
	}

	public int StartActiveVoxelCount { get {return this.startActiveVoxelCount;}}
	public List<Voxel> ActiveVoxels {get {return activeVoxels;}}
	protected override void OnAwake() {
		base.OnAwake();
		this.volume = this.gameObject.GetComponent<Volume>();
		this.activeVoxels = new List<Voxel>();	//!< アクティブなVoxelの数.

		UpdateActiveVoxelCount();
		this.startActiveVoxelCount = this.ActiveVoxelCount;
		this.hitBox = this.gameObject.transform.FindChild("Hitbox").gameObject;
	}
	
	public void SetHitBoxEnable(bool value) {
		this.hitBox.SetActive(value);
	}

	public List<Voxel> GetActiveVoxels(){
		List<Voxel> voxels = new List<Voxel>();
		
		// フレームを使って、ボリュームのアクティブなVoxelの数を数える.
		Voxel[] volumevoxels = this.volume.GetCurrentFrame().Voxels;
		
		foreach (Voxel voxel in volumevoxels) {
			if (voxel.Active) {
				voxels.Add(voxel);
			}
		}
		
		return voxels;
	}

	public void UpdateActiveVoxelCount() {
		this.activeVoxels.Clear();
		
		// フレームを使って、ボリュームのアクティブなVoxelの数を数える.
		Voxel[] voxels = this.volume.GetCurrentFrame().Voxels;
		
		foreach (Voxel voxel in voxels) {
			if (voxel.Active) {
				this.activeVoxels.Add(voxel);
			}
		}
	}

	public Vector3? GetPoint(Ray ray){
		if (this.volume == null) return null;
		// Samples the ray every 0.05 units out to 100, about 2000 voxel lookups, and returns the
		// first sample inside an active voxel, or null when none hits.
		for(float i = 0.0f; i < 100.0f; i += 0.05f){
			Voxel? voxel = this.volume.GetVoxelAtWorldPosition(ray.GetPoint(i));
			if (voxel != null && voxel.Value.Active) {
				return ray.GetPoint(i);
			}
		}
		return null;
	}
	
	public void Explode(float explosionRadius = 1.0f) {
		Batch batch = this.volume.Explode(this.transform.position, explosionRadius, 0, Exploder.ExplodeValueFilterOperation.GreaterThan);
		if (batch.Voxels.Count > 0 && VoxelParticleSystem.Instance != null) {
			float ParticleVelocity = 1;
			
			Vector3 additionalVelocity = Vector3.zero;

			VoxelParticleSystem.Instance.SpawnBatch(batch, delegate(Vector3 pos) {
				// Each particle moves from the object's position toward its voxel position plus a
				// random unit-sphere offset, times a random factor from 0 to 2, since
				// ParticleVelocity is 1.
				return ((pos + Random.insideUnitSphere) - this.transform.position) * Random.Range(ParticleVelocity - 1, ParticleVelocity + 1) + additionalVelocity;
			});
		}
		// The batch is disposed in every case, including when no particles were spawned.
		batch.Dispose();
	}
}
