/*
 * Plays seeded rounds against a host and checks single rules of the board: how a drag merges or
 * clears cells, how injections revive a dying cell, and how a red cell_c spreads cyan cells. Each
 * test builds its round with stage, optionally on a prepared save, finds cells by colour, texture
 * and position through look and wait_for, and acts on them by name or by coordinates.
 */
using System.Linq;
using Xunit;

// The rules in cell_a that the round's jobs rest on.
public class rule_tests
{
	/// <summary>
	/// Colour strings in the form look captures: in these tests magenta marks a dying cell and cyan
	/// an abnormal, secondary infected cell.
	/// </summary>
	public const string magenta = "1.000, 0.000, 1.000, 1.000", cyan = "0.000, 1.000, 1.000, 1.000";

	/// <summary>
	/// Leaves the host inside a running round; the caller owns and disposes the returned game. With
	/// no set action the host gets its own temporary prefs file.
	/// </summary>
	static game stage(int seed, System.Action set = null)
	{
		var play = new game(seed: seed, prefs: set == null ? null : game.save(set));
		play.run("tap start", "wait 2", "tap go");
		return play;
	}

	[Fact]
	public void a_third_touch_cancels_the_merge()
	{
		using var play = stage(2);
		int cells = play.look().Count(t => t.name.StartsWith("cell_"));
		// Merging two cells leaves one at their midpoint, (-10,0) and (-8,1) giving (-9,0.5), so
		// after a cancelled merge the count is unchanged and both midpoints stay empty.
		play.run("drag cell_-10_0 cell_-8_1 cell_-6_0");
		Assert.Equal(cells, play.look().Count(t => t.name.StartsWith("cell_")));
		Assert.DoesNotContain(play.look(), t => t.y == 0.5f && (t.x == -9 || t.x == -7));
	}

	[Fact]
	public void merged_cells_a_diagonal_one_among_them_clear_a_type_one_cell()
	{
		using var play = stage(16);
		game.thing sick = play.wait_for(t => t.colour == game.red && t.texture == "cell_b", 20);
		// Turns an offset from the red cell into invariant "x,y" text, so decimals use a point
		// whatever the locale.
		string at(float dx, float dy) { return System.FormattableString.Invariant($"{sick.x + dx},{sick.y + dy}"); }
		// Pairing the six neighbours merges them at midpoints: (0,2) with (2,1) gives (1,1.5),
		// (2,-1) with (0,-2) gives (1,-1.5), and (-2,-1) with (-2,1) gives (-2,0).
		play.run("drag " + at(0, 2) + " " + at(2, 1), "drag " + at(2, -1) + " " + at(0, -2), "drag " + at(-2, -1) + " " + at(-2, 1));
		var board = play.look();
		foreach ((float dx, float dy) in new[] { (1f, 1.5f), (1f, -1.5f), (-2f, 0f) }) Assert.Contains(board, t => t.x == sick.x + dx && t.y == sick.y + dy);
		play.run("drag " + at(1, 1.5f) + " " + at(1, -1.5f) + " " + at(-2, 0));
		Assert.Contains("ExP   1", play.screen);
		Assert.DoesNotContain(play.look(), t => t.x == sick.x && t.y == sick.y && t.colour == game.red);
	}

	[Fact]
	public void a_dying_cell_injected_through_enough_resets_revives()
	{
		using var play = stage(3);
		game.thing dying = play.wait_for(t => t.colour == magenta, 40);
		// Three injections leave the cell dying; the fourth revives it.
		for (int tap = 0; tap < 3; tap++) play.run("tap " + dying.name);
		Assert.Contains(play.look(), t => t.x == dying.x && t.y == dying.y && t.colour == magenta);
		play.run("tap " + dying.name);
		Assert.Contains(play.look(), t => t.x == dying.x && t.y == dying.y && t.colour != magenta);
		Assert.Contains("redo_count   6", play.screen);
	}

	[Fact]
	public void a_cell_revived_by_a_cleared_neighbour_needs_every_injection_when_it_dies_again()
	{
		using var play = stage(2, () => { cell_main.cell_b_lv = cell_main.cell_c_lv = 3; cell_main.datetime_cell_b = cell_main.datetime_cell_c = System.DateTime.Now.AddHours(1); });
		game.thing dying = play.wait_for(t => t.colour == magenta, 55);
		// The tap targets a position, so each later tap hits whatever cell occupies that spot.
		string inject = System.FormattableString.Invariant($"tap {dying.x},{dying.y}");
		bool still_dying() { return play.look().Any(t => t.x == dying.x && t.y == dying.y && t.colour == magenta); }
		play.run(inject, inject, inject);
		// Three injections, one short of reviving, leave the cell dying while a red cell_c
		// appears.
		Assert.NotNull(play.wait_for(t => t.colour == game.red && t.texture == "cell_c", 8));
		for (int touched = 0; touched < 4; touched++) {
			game.thing abnormal = play.wait_for(t => t.colour == cyan, 5);
			play.run(System.FormattableString.Invariant($"tap {abnormal.x},{abnormal.y}"));
		}
		// Clearing the red cell through its four cyan cells revives the neighbour without a fourth
		// injection.
		Assert.False(still_dying());
		Assert.NotNull(play.wait_for(t => t.x == dying.x && t.y == dying.y && t.colour == magenta, 40));
		// Once it dies again the earlier injections do not count: two are not enough, four are.
		play.run(inject, inject);
		Assert.True(still_dying());
		play.run(inject, inject);
		Assert.False(still_dying());
	}

	[Fact]
	public void a_type_two_cell_spreads_secondary_infections_and_clears_when_four_are_touched()
	{
		using var play = stage(4, () => { cell_main.cell_a_lv = 2; cell_main.datetime_cell_a = System.DateTime.Now.AddHours(1); });
		Assert.NotNull(play.wait_for(t => t.colour == game.red && t.texture == "cell_c", 80));
		play.run("wait 1");
		var secondary = play.look().Where(t => t.colour == cyan).ToList();
		// Exactly four cyan cells have spread one second after the red cell_c appears.
		Assert.Equal(4, secondary.Count);
		foreach (var infected in secondary) play.run("tap " + infected.name);
		Assert.Contains("ExP   2", play.screen);
	}
}
