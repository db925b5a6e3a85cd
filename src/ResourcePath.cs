/*
 * Paths under a Resources folder for Resources.Load, written without file extensions. Values
 * ending in a slash are folder prefixes that get an asset name appended, as CharacterIconImage,
 * UnitBase and UnitFactory do. The others name a single asset.
 */
using UnityEngine;

public class ResourcePath   {
	public const string MASTER_STAGE			= "Data/MasterStage";
	public const string MASTER_STAGE_LAYOUT		= "Data/MasterStageLayout";
	public const string MASTER_UNIT 			= "Data/MasterUnit";
	public const string MASTER_ENEMY_UNIT		= "Data/MasterEnemyUnit";
	public const string MASTER_LOAD_UNIT		= "Data/MasterLordUnit";
	public const string MASTER_GACHA			= "Data/MasterGachaUnit";
	public const string MASTER_STORY			= "Data/MasterStory";

	/// <summary>
	/// UnitFactory appends ShortRangeUnit, MiddleRangeUnit or LongRangeUnit to this prefix.
	/// </summary>
	public const string UNIT_PREFAB = "Prefabs/Unit/"; // Unit Prefab Path
	public const string ENEMY_UNIT_PREFAB = "Prefabs/EnemyUnit/"; // EnemyUnit Prefab Path

	public const string FINISHER_PREFAB = "Prefabs/Finisher/";

	public const string VOXEL_PREFAB_CASTLE 	= "Vox/Castle/";
	public const string VOXEL_PREFAB_UNIT 		= "Vox/Unit/";
	public const string VOXEL_PREFAB_ENEMY 		= "Vox/Enemy/";
	public const string VOXEL_PREFAB_LORD 		= "Vox/Lord/";
	public const string VOXEL_PREFAB_FINISHER 	= "Vox/Finisher/";
	public const string VOXEL_PREFAB_ATTACK 	= "Vox/Attack/";

	public const string IMAGE_CHARACTER_ICON = "Images/CharacterIcon/";
	public const string IMAGE_LORD = "Images/Lord/";

	public const string SOUND_BGM = "Sound/BGM/";
	/// <summary>
	/// PopupWindow appends kjs_cancel to this for its close sound.
	/// </summary>
	public const string SOUND_SE = "Sound/SE/";
	public const string SOUND_JINGLE = "Sound/JINGLE/";
}
