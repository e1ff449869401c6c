/*
 * Holds game-wide state as public static fields, so any script reads and writes it through the
 * class name without needing a component instance.
 */
using UnityEngine;
using System;

/// <summary>
/// Mutable statics shared by all game scripts; the stages' Awake resets the round's state.
/// </summary>
public class cell_main : MonoBehaviour {
	/// <summary>
	/// These initial values are set once, when the type is first loaded, not each time a scene
	/// starts.
	/// </summary>
	static public int total_infected = 1, cell_redo = 1, cell_infecting_time = 10, cell_separate_time = 6, cell_dead_true_time = 10,
	cell_random = 2, cell_send = 100;
	/// <summary>
	/// Unassigned ints start at 0.
	/// </summary>
	static public int infected, cell_total_exp, cell_exp, cell_on_yellow, cell_on_purple, cell_on_purple_count, cell_dead_Num,
	start_cell_dead_Num, cell_time_count, cell_a_lv, cell_b_lv, cell_c_lv, cell_d_lv, cell_e_lv, cell_f_lv, language, font_size,
	font_size_s, admob_time;
	/// <summary>
	/// Unassigned bools start false.
	/// </summary>
	static public bool cell_recycle, cell_combine_stop, cell_combine_success, cell_f_is_start, cell_on_purple_one, cell_on_purple_start,
	Islogin, IsGameLoadonce, autologin, animation_off;
	/// <summary>
	/// Unassigned DateTimes start at DateTime.MinValue.
	/// </summary>
	static public DateTime datetime, datetime_cell_a, datetime_cell_b, datetime_cell_c, datetime_cell_d, datetime_cell_e, datetime_cell_f;
	/// <summary>
	/// Unassigned strings start null, not empty.
	/// </summary>
	static public string send_message, send_data, all_my_friend_list, object_id, object_data, ready_to_send_id;
}
