/*
 * Sequential indices for every player sprite, numbered from 0 in declaration order and grouped by
 * action. The directional groups follow Direction's order from Up to LowerRight.
 */
namespace ST3
{
	public enum PlayerSpriteValue
    {
		/// <summary>
		/// Walking uses three frames per direction, so values run from up_1 = 0 through
		/// lower_right_3 = 23.
		/// </summary>
		up_1, up_2, up_3,
		down_1, down_2, down_3,
		left_1, left_2, left_3,
		right_1, right_2, right_3,
		upper_left_1, upper_left_2, upper_left_3,
		upper_right_1, upper_right_2, upper_right_3,
		lower_left_1, lower_left_2, lower_left_3,
		lower_right_1, lower_right_2, lower_right_3,

		/// <summary>
		/// One jump frame per direction, values 24 to 31.
		/// </summary>
		jump_up,
		jump_down,
		jump_left,
		jump_right,
		jump_upper_left,
		jump_upper_right,
		jump_lower_left,
		jump_lower_right,

		/// <summary>
		/// Throwing and jump-throwing each use two frames per direction, 16 values per group.
		/// </summary>
		throw_up_1, throw_up_2,
		throw_down_1, throw_down_2,
		throw_left_1, throw_left_2,
		throw_right_1, throw_right_2,
		throw_upper_left_1, throw_upper_left_2,
		throw_upper_right_1, throw_upper_right_2,
		throw_lower_left_1, throw_lower_left_2,
		throw_lower_right_1, throw_lower_right_2,

		jump_throw_up_1, jump_throw_up_2,
		jump_throw_down_1, jump_throw_down_2,
		jump_throw_left_1, jump_throw_left_2,
		jump_throw_right_1, jump_throw_right_2,
		jump_throw_upper_left_1, jump_throw_upper_left_2,
		jump_throw_upper_right_1, jump_throw_upper_right_2,
		jump_throw_lower_left_1, jump_throw_lower_left_2,
		jump_throw_lower_right_1, jump_throw_lower_right_2,

		/// <summary>
		/// One hit pose per direction, values 64 to 71.
		/// </summary>
		hit_up,
		hit_down,
		hit_left,
  		hit_right,
		hit_upper_left,
		hit_upper_right,
		hit_lower_left,
		hit_lower_right,

		/// <summary>
		/// Drowning takes three frames per direction, values 72 to 95.
		/// </summary>
		drown_up_1, drown_up_2, drown_up_3,
		drown_down_1, drown_down_2, drown_down_3,
		drown_left_1, drown_left_2, drown_left_3,
		drown_right_1, drown_right_2, drown_right_3,
		drown_upper_left_1, drown_upper_left_2, drown_upper_left_3,
		drown_upper_right_1, drown_upper_right_2, drown_upper_right_3,
		drown_lower_left_1, drown_lower_left_2, drown_lower_left_3,
		drown_lower_right_1, drown_lower_right_2, drown_lower_right_3,

		death_1, death_2, death_3,

		mike_paused, invisible,
		
		/// <summary>
		/// Only four directions here, with three frames each.
		/// </summary>
		bat_up_1, bat_up_2, bat_up_3,
		bat_down_1, bat_down_2, bat_down_3,
		bat_left_1, bat_left_2, bat_left_3,
		bat_right_1, bat_right_2, bat_right_3,
		
		teleport_1, teleport_2,
		
		gunUp,
		rayGunDown,
		rayGunLeft,
		rayGunRight,
		rayGunUpperLeft,
		rayGunUpperRight,
		rayGunLowerLeft,
		rayGunLowerRight,

		laserGunDown,
		laserGunLeft,
		laserGunRight,
		laserGunUpperLeft,
		laserGunUpperRight,
		laserGunLowerLeft,
		laserGunLowerRight,

		tryYouLuck_1, tryYouLuck_2, tryYouLuck_3, tryYouLuck_4,
		tryYouLuck_minus_two,
		tryYouLuck_minus_one,
		tryYouLuck_plus_one,
		tryYouLuck_plus_two,
		
		kick_upper_left,
		kick_upper_right,
		kick_lower_left,
		kick_lower_right,
		
		/// <summary>
		/// Equals the count of names before it, 142. Adding or removing any member shifts every
		/// later value and this count.
		/// </summary>
		numberSprites
	}
}
