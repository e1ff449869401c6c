using System.Linq;
using Xunit;

// The rules in cell_a that the round's jobs rest on.
public class rule_tests
{
	const string magenta = "1.000, 0.000, 1.000, 1.000", cyan = "0.000, 1.000, 1.000, 1.000";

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
		play.run("drag cell_-8_0 cell_-6_0 cell_-4_0");
		Assert.Equal(cells, play.look().Count(t => t.name.StartsWith("cell_")));
		Assert.DoesNotContain(play.look(), t => t.y == 0 && (t.x == -7 || t.x == -5));
	}

	[Fact]
	public void a_dying_cell_injected_through_enough_resets_revives()
	{
		using var play = stage(3);
		game.thing dying = play.wait_for(t => t.colour == magenta, 40);
		for (int tap = 0; tap < 3; tap++) play.run("tap " + dying.name);
		Assert.Contains(play.look(), t => t.x == dying.x && t.y == dying.y && t.colour == magenta);
		play.run("tap " + dying.name);
		Assert.Contains(play.look(), t => t.x == dying.x && t.y == dying.y && t.colour != magenta);
		Assert.Contains("redo_count   6", play.screen);
	}

	[Fact]
	public void a_type_two_cell_spreads_secondary_infections_and_clears_when_four_are_touched()
	{
		using var play = stage(4, () => { cell_main.cell_a_lv = 2; cell_main.datetime_cell_a = System.DateTime.Now.AddHours(1); });
		Assert.NotNull(play.wait_for(t => t.colour == game.red && t.texture == "cell_c", 80));
		play.run("wait 1");
		var secondary = play.look().Where(t => t.colour == cyan).ToList();
		Assert.Equal(4, secondary.Count);
		foreach (var infected in secondary) play.run("tap " + infected.name);
		Assert.Contains("ExP   2", play.screen);
	}
}
