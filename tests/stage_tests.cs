/*
 * Plays a whole round and the training lessons against a host and checks the board, the screen
 * texts and the saved nutrients. Cells are found through look by colour and exact position; the
 * board is a hex layout where each cell's six neighbours sit at the offsets in around, so
 * neighbours turns a centre cell into the names to drag through in order. The training test walks
 * lessons one to seven in turn, each reached with a nexts tap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class stage_tests
{
	/// <summary>
	/// Offsets clockwise from the top; drag strokes follow this order. Positions are whole or half
	/// units, exact in float, so == compares them.
	/// </summary>
	static readonly (float, float)[] around = { (0, 2), (2, 1), (2, -1), (0, -2), (-2, -1), (-2, 1) };

	// The names of the cells next to one, in stroke order.
	static string[] neighbours(List<game.thing> board, game.thing centre)
	{
		// A cell at the edge may lack some neighbours; missing ones are dropped, so the result can
		// hold fewer than six names.
		return around.Select(d => board.FirstOrDefault(t => t.name.StartsWith("cell_") && t.x == centre.x + d.Item1 && t.y == centre.y + d.Item2))
			.Where(t => t != null).Select(t => t.name).ToArray();
	}

	[Fact]
	public void a_round_clears_merges_ends_and_returns_with_the_nutrients()
	{
		// Starting at 5 nutrients lets the end check tell the round's gain apart from the starting
		// balance.
		string prefs = game.save(() => cell_main.cell_total_exp = 5);
		using (var play = new game(seed: 7, prefs: prefs)) {
			play.run("tap start", "wait 2", "tap go");
			// Starting a round takes the banner down, which is reported on standard error.
			Assert.True(play.logged("ad banner destroyed"));
			Assert.Contains("ExP   0", play.screen);

			game.thing sick = play.wait_for(t => t.colour == game.red && t.texture == "ez", 20);
			// Dragging through all its neighbours clears the red ez cell and scores one.
			play.run("drag " + string.Join(" ", neighbours(play.look(), sick)));
			Assert.Contains("ExP   1", play.screen);
			Assert.Contains(play.look(), t => t.x == sick.x && t.y == sick.y && t.colour != game.red);

			play.run("wait 1");
			List<game.thing> board = play.look();
			// A plain cell on row y = 0 left of centre and the cell at (x+2, 1) form a merge pair.
			game.thing first = board.First(t => t.name.StartsWith("cell_") && t.colour != game.red && t.x < 0 && t.y == 0);
			game.thing second = board.First(t => t.x == first.x + 2 && t.y == 1);
			int cells = board.Count(t => t.name.StartsWith("cell_"));
			play.run("drag " + first.name + " " + second.name);
			// The merged cell sits at the midpoint (x+1, 0.5), and the pair now counts as one
			// cell.
			Assert.Contains(play.look(), t => t.x == first.x + 1 && t.y == 0.5f);
			Assert.Equal(cells - 1, play.look().Count(t => t.name.StartsWith("cell_")));
			// Six seconds later the merged cell has split back into the two original positions.
			play.run("wait 6");
			board = play.look();
			Assert.Contains(board, t => t.x == first.x && t.y == 0);
			Assert.Contains(board, t => t.x == second.x && t.y == 1);
			Assert.DoesNotContain(board, t => t.x == first.x + 1 && t.y == 0.5f);

			// The round ends within this wait, and the result screen shows the 1 nutrient gained
			// and a cell death line.
			play.run("wait 60");
			Assert.Contains("Nutrients  1", play.screen);
			Assert.Contains(play.screen, line => line.StartsWith("Cell Death  "));
			play.run("wait 3", "tap cell_0_1", "tap option", "wait 2", "tap animation_off", "tap reset", "wait 2", "tap level_up", "wait 2");
			// Back on the menu the balance is 5 + 1 = 6, and the file loaded after exit agrees.
			Assert.Contains("Nutrients   6", play.screen);
		}
		game.load(prefs);
		Assert.Equal(6, cell_main.cell_total_exp);
	}

	[Fact]
	public void training_lessons_fail_redo_and_are_won_in_turn()
	{
		using var play = new game();
		// Lesson 1: tapping the red cell fails; the lesson passes only when its six neighbours are
		// dragged in one stroke.
		play.run("tap start", "wait 2", "tap to_training_zone", "wait 1.5");
		Assert.Equal(new[] { "T-192-single*6" }, play.screen);
		Assert.Contains(play.look(), t => t.name == "infected_cell" && t.colour == game.red);
		Assert.Equal(new[] { "Fail" }, play.run("tap infected_cell"));
		// The taps after a fail bring back lesson 1 with the red cell restored.
		Assert.Equal(new[] { "T-192-single*6" }, play.run("tap nexts1", "tap redo", "wait 1"));
		Assert.Contains(play.look(), t => t.name == "infected_cell" && t.colour == game.red);
		Assert.Equal(new[] { "Success" }, play.run("drag cell_1 cell_3 cell_4 cell_2 cell_6 cell_5"));
		play.run("tap nexts1", "wait 1");
		Assert.Equal(new[] { "GA-28-combined*3" }, play.screen);
		// Lesson 2: three merges, then one stroke through the three merged cells.
		play.run("drag cell_1 cell_3", "drag cell_4 cell_2", "drag cell_6 cell_5");
		Assert.Equal(new[] { "Success" }, play.run("drag cell_3 cell_2 cell_5"));

		// Lesson 3: five plain neighbours and one merged with the outer cell above it.
		play.run("tap nexts2", "wait 6");
		Assert.Equal(new[] { "KQN-1-single*5 combined*1" }, play.screen);
		// (0,4) and (0,2) merge at (0,3), which the next stroke passes last in place of the top
		// neighbour.
		play.run("drag 0,4 0,2");
		Assert.Equal(new[] { "Success" }, play.run("drag 0,-2 2,1 2,-1 -2,1 -2,-1 0,3"));

		// Lesson 4, redone once cyan cells are out: they clear, and four new ones are injected.
		play.run("tap nexts3");
		Assert.Equal(new[] { "U-559-Inject abnormal cells*4" }, play.screen);
		Assert.NotNull(play.wait_for(t => t.colour == rule_tests.cyan, 5));
		play.run("tap redo", "wait 1");
		for (int injected = 0; injected < 4; injected++) {
			game.thing abnormal = play.wait_for(t => t.colour == rule_tests.cyan, 20);
			play.run("tap " + abnormal.x + "," + abnormal.y);
		}
		Assert.Equal(new[] { "Success" }, play.screen);

		// Lesson 5 takes two rings, lesson 6 a ring of six merged pairs.
		string ring = "drag 0,2 2,1 2,-1 0,-2 -2,-1 -2,1";
		Assert.Equal(new[] { "Success" }, play.run("tap nexts4", "wait 1.5", ring, "wait 1", ring));
		// Each drag merges an outer cell with the inner one beside it, (0,4) with (0,2) at (0,3)
		// and (4,2) with (2,1) at (3,1.5), forming the ring the next stroke follows.
		play.run("tap nexts5", "wait 1", "drag 0,4 0,2", "drag 0,-4 0,-2", "drag 4,2 2,1", "drag 4,-2 2,-1", "drag -4,2 -2,1", "drag -4,-2 -2,-1");
		Assert.Equal(new[] { "Success" }, play.run("drag 0,3 3,1.5 3,-1.5 0,-3 -3,-1.5 -3,1.5"));

		// Left during lesson 7, whose dying cell is shared: the next visit is a plain lesson 1.
		Assert.Equal(new[] { "Cells recovery-Inject dying cells" }, play.run("tap nexts6", "wait 1"));
		Assert.Contains(play.look(), t => t.name == "infected_cell" && t.texture == "cell_a" && t.colour == rule_tests.magenta);
		play.run("tap back_to_menu");
		Assert.Equal(new[] { "Cells Laboratory", "Options", "Evolution", "Manual", "Growing" }, play.screen);
		// Returning to training after leaving mid-lesson starts again at lesson 1 with its red
		// cell.
		play.run("tap start", "wait 2", "tap to_training_zone", "wait 1.5");
		Assert.Contains(play.look(), t => t.name == "infected_cell" && t.colour == game.red);
		Assert.Equal(new[] { "Success" }, play.run("drag cell_1 cell_3 cell_4 cell_2 cell_6 cell_5"));
	}
}
