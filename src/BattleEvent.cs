using UnityEngine;
using Generic;
using Generic.Events;

/// <summary>
/// Event type for battle notices; UnitId is set only for unit events such as SUMMON and is 0
/// otherwise.
/// </summary>
public class BattleEvent : Event  {
	
	//fire
	public const string FIRE = "fire";
	//caslte hp update
	public const string UPDATE_CASTLE_HP = "update_castle_hp";
	//summon unit
	public const string SUMMON = "summon";
	//dead unit
	public const string DEAD_ALLY_UNIT = "dead_ally_unit";
	// player move left
	public const string MOVE_LEFT = "move_left";
	// player move right
	public const string MOVE_RIGHT = "move_right";
	// start fever time
	public const string START_FEVER_EFFECT = "start_fever_effect";
	// start fever
	public const string START_FEVER_TIME = "start_fever_time";
	// end fever
	public const string END_FEVER_TIME = "end_fever_time";
	// player die
	public const string DIE_PLAYER = "die_player";
	// timer over
	public const string TIME_OVER = "time_over";
	// start game clear effect
	public const string START_GAME_CLEAR_EFFECT = "start_game_clear_effect";
	// player damage
	public const string DAMAGE_PLAYER = "damage_player";
	// start attack speed up
	public const string START_ATTACK_SPEED_UP = "start_attack_speed_up";
	// show notice
	public const string SHOW_NOTICE = "show_notice";
	// complete movie advertisement
	public const string COMPLETE_MOVIE_ADVERTISEMENT = "complete_movie_advertisement";
	// fire finisher
	public const string FIRE_FINISHER = "fire_finisher";

	public const string CONTINUE = "continue";

	private int unitId;
	public int UnitId {get {return unitId;} }

	/// <summary>
	/// BattleField reads UnitId on SUMMON to find the summoned ally, so that event must carry a
	/// real unit id.
	/// </summary>
	public BattleEvent(string type, int unitId = 0) : base(type) {
		this.unitId = unitId;
	}
}
