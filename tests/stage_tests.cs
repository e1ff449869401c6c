using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class stage_tests
{
	static readonly (float, float)[] around = { (-2, 0), (2, 0), (-1, 2), (1, 2), (-1, -2), (1, -2) };

	// The names of the cells next to one, in stroke order.
	static string[] neighbours(List<game.thing> board, game.thing centre)
	{
		return around.Select(d => board.FirstOrDefault(t => t.name.StartsWith("cell_") && t.x == centre.x + d.Item1 && t.y == centre.y + d.Item2))
			.Where(t => t != null).Select(t => t.name).ToArray();
	}

	[Fact]
	public void a_round_clears_merges_ends_and_returns_with_the_nutrients()
	{
		string prefs = game.save(() => cell_main.cell_total_exp = 5);
		using (var play = new game(seed: 1, prefs: prefs)) {
			play.run("tap start", "wait 2", "tap go");
			Assert.True(play.logged("ad banner destroyed"));
			Assert.Contains("ExP   0", play.screen);

			game.thing sick = play.wait_for(t => t.colour == game.red && t.texture == "ez", 20);
			play.run("drag " + string.Join(" ", neighbours(play.look(), sick)));
			Assert.Contains("ExP   1", play.screen);
			Assert.Contains(play.look(), t => t.x == sick.x && t.y == sick.y && t.colour != game.red);

			play.run("wait 1");
			List<game.thing> board = play.look();
			game.thing first = board.First(t => t.name.StartsWith("cell_") && t.colour != game.red && t.x < 0 && t.y == 0);
			game.thing second = board.First(t => t.x == first.x + 2 && t.y == 0);
			int cells = board.Count(t => t.name.StartsWith("cell_"));
			play.run("drag " + first.name + " " + second.name);
			Assert.Contains(play.look(), t => t.x == first.x + 1 && t.y == 0);
			Assert.Equal(cells - 1, play.look().Count(t => t.name.StartsWith("cell_")));
			play.run("wait 6");
			board = play.look();
			Assert.Contains(board, t => t.x == first.x && t.y == 0);
			Assert.Contains(board, t => t.x == second.x && t.y == 0);
			Assert.DoesNotContain(board, t => t.x == first.x + 1 && t.y == 0);

			play.run("wait 60");
			Assert.Contains("Nutrients  1", play.screen);
			Assert.Contains(play.screen, line => line.StartsWith("Cell Death  "));
			play.run("wait 3", "tap cell_0_0", "tap option", "wait 2", "tap animation_off", "tap reset", "wait 2", "tap level_up", "wait 2");
			Assert.Contains("Nutrients   6", play.screen);
		}
		game.load(prefs);
		Assert.Equal(6, cell_main.cell_total_exp);
	}

	[Fact]
	public void training_lesson_one_succeeds_fails_redoes_and_goes_on()
	{
		using var play = new game();
		play.run("tap start", "wait 2", "tap to_training_zone", "wait 1.5");
		Assert.Equal(new[] { "T-192-single*6" }, play.screen);
		Assert.Contains(play.look(), t => t.name == "infected_cell" && t.colour == game.red);
		play.run("tap infected_cell");
		Assert.Contains("Fail", play.screen);
		play.run("tap nexts1", "wait 0.2");
		Assert.Contains("T-192-single*6", play.screen);
		play.run("tap redo", "wait 1");
		Assert.Contains(play.look(), t => t.name == "infected_cell" && t.colour == game.red);
		play.run("drag cell_1 cell_3 cell_4 cell_2 cell_6 cell_5", "wait 0.2");
		Assert.Contains("Success", play.screen);
		play.run("tap nexts1", "wait 0.2");
		Assert.Contains("GA-28-combined*3", play.screen);
		play.run("tap back_to_menu");
		Assert.Equal(new[] { "Cells Laboratory", "Options", "Evolution", "Manual", "Growing" }, play.screen);
	}
}
