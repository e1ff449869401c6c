/*
 * Checks the start menu and its side screens end to end against a host process, and checks what
 * they saved by loading the prefs file back in this process. Several tests prepare a file with
 * game.save, run one or more hosts on it inside using blocks, and load it only after a block ends,
 * since Dispose waits for the host to exit first. Text is matched either as whole lines through
 * screen or across line breaks through text.
 */
using System;
using System.Linq;
using Xunit;

public class menu_tests
{
	[Fact]
	public void first_start_unlocks_the_menu_in_english_with_a_banner()
	{
		using var play = new game();
		Assert.Equal(new[] { "Cells Laboratory", "Options", "Evolution", "Manual", "Growing" }, play.screen);
		// The banner message arrives on standard error, so it is polled through logged rather than
		// read from the screen.
		Assert.True(play.logged("ad banner shown"));
		play.run("tap option");
		Assert.Contains("Options", play.screen);
		// Growing appears only on the menu, so its absence shows the menu was replaced.
		Assert.DoesNotContain("Growing", play.screen);
	}

	[Fact]
	public void language_and_animation_are_changed_and_saved()
	{
		string prefs = game.new_file("prefs");
		// The test owns this path, so the file survives the first host and is read by the second.
		using (var play = new game(prefs: prefs)) {
			play.run("tap option", "wait 2", "tap change_language", "tap animation_off");
			Assert.Contains(play.look(), t => t.name == "animation_off" && t.texture == "animation_off_texture");
			// reset returns to the menu, which now shows its lines in the second language.
			play.run("tap reset", "wait 1.5");
			Assert.Equal(new[] { "細胞實驗室", "選項", "進化", "指引", "成長" }, play.screen);
		}
		// A fresh host on the same file shows that language at once and its Options screen
		// restores both toggles, so both settings were saved.
		using (var again = new game(prefs: prefs)) {
			Assert.Equal(new[] { "細胞實驗室", "選項", "進化", "指引", "成長" }, again.screen);
			again.run("tap option", "wait 2");
			Assert.Contains(again.look(), t => t.name == "animation_off" && t.texture == "animation_off_texture");
			Assert.Contains(again.look(), t => t.name == "change_language" && t.texture == "change_language_chi");
		}
	}

	[Fact]
	public void start_screen_replenishes_a_dead_cell_for_fifty_nutrients()
	{
		// 80 nutrients and no dead cells: the replenish button only answers that none is needed.
		using (var none = new game(prefs: game.save(() => cell_main.cell_total_exp = 80))) {
			none.run("tap start", "wait 2");
			Assert.Contains("Cell Death   0", none.text);
			none.run("tap start_cell_dead");
			Assert.Contains("No need to replenish", none.screen);
		}
		// Shared by the two cases below: three dead cells with the death time set to now, which
		// the start screen shows as 45 minutes to wait.
		Action dead = () => { cell_main.cell_dead_Num = 3; cell_main.datetime = DateTime.Now; };
		// 49 is one short of the 50-nutrient price, so this refusal marks the lower edge.
		using (var poor = new game(prefs: game.save(() => { dead(); cell_main.cell_total_exp = 49; }))) {
			poor.run("tap start", "wait 2");
			Assert.Contains("Cell Death   3", poor.text);
			Assert.Contains("Replenishment-Time left   45 mins", poor.text);
			poor.run("tap start_cell_dead");
			Assert.Contains("Not enough!", poor.screen);
		}
		string prefs = game.save(() => { dead(); cell_main.cell_total_exp = 50; });
		using (var play = new game(prefs: prefs)) {
			play.run("tap start", "wait 2", "tap start_cell_dead");
			Assert.Contains("Replenishment?   Nutrients-50", play.screen);
			// Confirming spends exactly 50 and revives one cell, 3 becoming 2, before the start
			// screen comes back.
			play.run("tap confirm_cell_dead", "wait 1.2");
			Assert.Contains("Cell Death   2", play.text);
			Assert.Contains("Start", play.screen);
		}
		game.load(prefs);
		// Loading after the host exits checks the file: 50 minus 50 leaves 0 nutrients, and 2 dead
		// cells remain.
		Assert.Equal(new[] { 0, 2 }, new[] { cell_main.cell_total_exp, cell_main.cell_dead_Num });
	}

	[Fact]
	public void manual_pages_cycle_on_the_next_button()
	{
		using var play = new game();
		play.run("tap how_to_play", "wait 2");
		// The manual opens on the caption that also ends the cycle.
		Assert.Equal(new[] { "Cells combine" }, play.screen);
		string[] captions = { "T-192-single*6", "GA-28-combined*3", "KQN-1-single*5 combined*1", "U-559-Inject abnormal cells*4",
			"Y-265-single*6 twice", "BX-76-combined*6", "Cells recovery-Inject dying cells", "Cells combine" };
		// Tapping nexts k shows captions[k], so eight taps walk the whole cycle and end back on
		// the opening caption with nexts0 on screen again.
		for (int page = 0; page < 8; page++) {
			play.run("tap nexts" + page, "wait 0.2");
			Assert.Equal(new[] { captions[page] }, play.screen);
		}
		Assert.Contains(play.look(), t => t.name == "nexts0");
	}

	[Fact]
	public void evolution_upgrades_a_strain_for_its_cost_and_lapses_after_an_hour()
	{
		// 30 nutrients; cell_b at level 2 with its timer five minutes in the past, so it has
		// lapsed by the time the host loads the file.
		string prefs = game.save(() => { cell_main.cell_total_exp = 30; cell_main.cell_b_lv = 2; cell_main.datetime_cell_b = DateTime.Now.AddMinutes(-5); });
		using (var play = new game(prefs: prefs)) {
			play.run("tap level_up", "wait 2");
			Assert.Contains("Nutrients   30", play.screen);
			Assert.Contains("T-192\n30   Required", play.text);
			Assert.Contains("GA-28\n30   Required", play.text);
			// Only U-559 costs more than the 30 on hand, which is why the tap on cell_c is
			// refused.
			Assert.Contains("U-559\n60   Required", play.text);
			play.run("tap cell_c");
			Assert.Contains("Not enough!", play.screen);
			// Cancelling leaves the balance untouched; only cell_a_yes pays.
			play.run("tap cell_a", "tap cancel_level_up");
			Assert.Contains("Nutrients   30", play.screen);
			play.run("tap cell_a", "tap cell_a_yes");
			Assert.Contains("Nutrients   0", play.screen);
			// After the upgrade the next step costs 100 and the new level runs for one hour.
			Assert.Contains("T-192\n100   Required\n1 Hours left", play.text);
		}
		game.load(prefs);
		// Level a rose to 2, level b fell back to 1 because its timer had passed, and 30 minus 30
		// leaves 0.
		Assert.Equal(new[] { 2, 1, 0 }, new[] { cell_main.cell_a_lv, cell_main.cell_b_lv, cell_main.cell_total_exp });
		// The 58 to 60 minute range leaves room for the real time that passed since the upgrade.
		Assert.InRange((cell_main.datetime_cell_a - DateTime.Now).TotalMinutes, 58, 60);
	}

	[Fact]
	public void reset_save_wipes_levels_nutrients_dead_cells_and_timers()
	{
		string prefs = game.save(() => {
			cell_main.cell_total_exp = 70; cell_main.cell_a_lv = 3; cell_main.cell_dead_Num = 2;
			cell_main.datetime = DateTime.Now; cell_main.datetime_cell_a = DateTime.Now.AddHours(1);
		});
		using (var play = new game(prefs: prefs)) {
			play.run("tap option", "wait 2", "tap reset_save");
			// Only the host's screen text is checked here; the file is checked by loading it after
			// exit.
			Assert.Contains("ERROR!", play.screen);
		}
		game.load(prefs);
		// Every listed field is back at the default that game.save also starts from.
		Assert.Equal(new object[] { 1, 0, 0, DateTime.MinValue, DateTime.MinValue },
			new object[] { cell_main.cell_a_lv, cell_main.cell_total_exp, cell_main.cell_dead_Num, cell_main.datetime, cell_main.datetime_cell_a });
	}
}
