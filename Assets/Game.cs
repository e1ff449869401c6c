using System;

/// <summary>
/// Serializable marks every public field below as part of the serialized form of a Game.
/// </summary>
[Serializable]
public class Game
{
	/// <summary>
	/// Static, so one instance is shared across the program; it stays null until some code assigns
	/// it.
	/// </summary>
	public static Game current;
	
	public int cell_dead_Num_save;

	public int cell_total_exp_save;

	public int cell_time_count_save;

	public int cell_a_lv_save;

	public int cell_b_lv_save;

	public int cell_c_lv_save;

	public int cell_d_lv_save;

	public int cell_e_lv_save;

	public int cell_f_lv_save;

	public DateTime datetime_save;

	public DateTime datetime_cell_a_save;

	public DateTime datetime_cell_b_save;

	public DateTime datetime_cell_c_save;

	public DateTime datetime_cell_d_save;

	public DateTime datetime_cell_e_save;

	public DateTime datetime_cell_f_save;

	public bool autologin_save;

	public int language_save;

	public bool animation_off_save;

	/// <summary>
	/// Each field is set explicitly to its type's default, so a fresh Game has zero counts and
	/// levels, language index 0, and both flags false.
	/// </summary>
	public Game ()
	{
		this.cell_dead_Num_save = 0;
		
		this.cell_total_exp_save = 0;
		
		this.cell_time_count_save = 0;
		
		this.cell_a_lv_save = 0;
		
		this.cell_b_lv_save = 0;
		
		this.cell_c_lv_save = 0;
		
		this.cell_d_lv_save = 0;
		
		this.cell_e_lv_save = 0;

		this.cell_f_lv_save = 0;
		
		// new DateTime() yields DateTime.MinValue rather than the current time, so a new Game
		// holds no real timestamps.
		this.datetime_save = new DateTime();

		this.datetime_cell_a_save = new DateTime();
		
		this.datetime_cell_b_save = new DateTime();
		
		this.datetime_cell_c_save = new DateTime();
		
		this.datetime_cell_d_save = new DateTime();
		
		this.datetime_cell_e_save = new DateTime();

		this.datetime_cell_f_save = new DateTime();
		
		this.autologin_save = false;
		
		this.language_save = 0;
		
		this.animation_off_save = false;
	}
}
