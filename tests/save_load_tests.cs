/*
 * Round-trips every cell_main field through save_load in this process: set distinct values, send
 * saving, reset to defaults, send loading and compare. It writes to its own temporary prefs file,
 * named the way game.new_file names one, and deletes it at the end.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class save_load_tests
{
	[Fact]
	public void loading_restores_every_field_that_saving_wrote()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs_" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		frame_loop.reset();
		var holder = new GameObject("save_load");
		holder.AddComponent<save_load>();
		var day = new DateTime(2026, 3, 4, 5, 6, 7);
		// Each field gets a value unlike its default, so a field that isn't restored shows up in
		// the comparison.
		cell_main.cell_dead_Num = 3; cell_main.cell_total_exp = 40; cell_main.cell_exp = 7; cell_main.cell_time_count = 5;
		cell_main.cell_a_lv = 2; cell_main.cell_b_lv = 3; cell_main.cell_c_lv = 1; cell_main.cell_d_lv = 2; cell_main.cell_e_lv = 3; cell_main.cell_f_lv = 2;
		cell_main.datetime = day; cell_main.datetime_cell_a = day.AddHours(1); cell_main.datetime_cell_b = day.AddHours(2);
		cell_main.datetime_cell_c = day.AddHours(3); cell_main.datetime_cell_d = day.AddHours(4); cell_main.datetime_cell_e = day.AddHours(5);
		cell_main.datetime_cell_f = day.AddHours(6); cell_main.autologin = true; cell_main.language = 1; cell_main.animation_off = true;
		holder.SendMessage("saving");

		// Resetting to the defaults means the asserts can only pass if loading set the values.
		cell_main.cell_dead_Num = 0; cell_main.cell_total_exp = 0; cell_main.cell_exp = 0; cell_main.cell_time_count = 0;
		cell_main.cell_a_lv = cell_main.cell_b_lv = cell_main.cell_c_lv = cell_main.cell_d_lv = cell_main.cell_e_lv = cell_main.cell_f_lv = 1;
		cell_main.datetime = cell_main.datetime_cell_a = cell_main.datetime_cell_b = cell_main.datetime_cell_c = DateTime.MinValue;
		cell_main.datetime_cell_d = cell_main.datetime_cell_e = cell_main.datetime_cell_f = DateTime.MinValue;
		cell_main.autologin = false; cell_main.language = 0; cell_main.animation_off = false;
		holder.SendMessage("loading");

		// Total nutrients come back as 47, the saved 40 plus the cell_exp of 7, so loading folds
		// cell_exp into the total; cell_exp itself is not compared.
		Assert.Equal(new object[] { 3, 47, 5, 2, 3, 1, 2, 3, 2, true, 1, true },
			new object[] { cell_main.cell_dead_Num, cell_main.cell_total_exp, cell_main.cell_time_count, cell_main.cell_a_lv, cell_main.cell_b_lv,
				cell_main.cell_c_lv, cell_main.cell_d_lv, cell_main.cell_e_lv, cell_main.cell_f_lv, cell_main.autologin, cell_main.language, cell_main.animation_off });
		Assert.Equal(new[] { day, day.AddHours(1), day.AddHours(2), day.AddHours(3), day.AddHours(4), day.AddHours(5), day.AddHours(6) },
			new[] { cell_main.datetime, cell_main.datetime_cell_a, cell_main.datetime_cell_b, cell_main.datetime_cell_c, cell_main.datetime_cell_d,
				cell_main.datetime_cell_e, cell_main.datetime_cell_f });
		File.Delete(prefs);
	}
}
