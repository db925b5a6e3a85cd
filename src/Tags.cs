/*
 * Unity tag names kept as string constants; each must also exist in the project's tag settings,
 * because Unity rejects undefined tags.
 */
using UnityEngine;

public class Tags
{
	public const string PICA_VOXEL_VOLUME = "PicaVoxelVolume";
	public const string UNIT = "Unit";
	public const string ENEMY_UNIT = "EnemyUnit";
	public const string BULLET = "Bullet";
	public const string ENEMY_BULLET = "EnemyBullet";
	public const string GROUND = "Ground";
	public const string SMOKING_POINT = "SmokingPoint";
	public const string OUTSIDE = "Outside";
}
