/*
 * Compile-time tuning values for the game. BaseGameCamera takes the screen size from here to fix
 * its aspect, and MovieAdvertisements takes the ads ID and the test flag.
 */
using UnityEngine;

public class GameConfig  {
	public const string UNITY_ADS_ID_ANDROID = "YOUR_UNITY_ADS_GAME_ID_ANDROID";
	public const string UNITY_ADS_ID_IPHONE = "YOUR_UNITY_ADS_GAME_ID_IOS";
	/// <summary>
	/// When true, Advertisement.Initialize runs in test mode.
	/// </summary>
	public const bool UNITY_ADS_TEST = false;

	/// <summary>
	/// Portrait reference resolution, 540 wide by 960 high, a 9:16 ratio.
	/// </summary>
	public const int SCREEN_WIDTH = 540;
	public const int SCREEN_HEIGHT = 960;

	public const string VERSION = "1.0";
	
	public const int PLAYER_INITIAL_UNIT_ID = 1;									//!< プレイヤー初期キャラクターID
	public const int PLAYER_INITIAL_COIN = 300;										//!< プレイヤー初期コイン数

	public const float CLEAR_CASTLE_HITPOINT_PERCENTAGE = 15;						//!< どんだけ削ったらGameClearにするか
	public const int PLAYER_UNIT_HITPOINT = 18;
	public const int PLAYER_ATTACK_INTERVAL = 300;	//ミリ秒
	public const float FINISHER_GAUGE_CHARGE_TIME = 30.0f;
	public const float ATTACK_SPEED_UP_TIME = 15f;
	public const float GAME_OVER_CONTINUE_TIME = 10;
	public const float CONTINULE_RECOVERY_RATE = 0.25f;
	public const float GAME_CLEAR_COIN_COEFFICIENT = 500;
	public const float GAME_OVER_COIN_COEFFICIENT = 500;

	public const float BGM_SPEED_UP_PITCH = 1.1f;

	public const int GACHA_AMOUNT = 300;

	public const int MOVIE_ADBERTISEMENT_REWARD_COIN = 100;
}
