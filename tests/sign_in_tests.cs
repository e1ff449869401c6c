/*
 * Checks the sign-in features against a host that reads an account file of tab-separated records,
 * and checks what the host wrote back into it. account writes the player (1001, Ada) and three
 * friends plus any extra records; records reads back the lines of one kind. A request record
 * carries id, sender, receiver, kind, object id, item and message, so split field 3 is the
 * receiver and field 4 the kind.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

public class sign_in_tests
{
	static string account(params string[] more)
	{
		string file = game.new_file("facebook");
		File.WriteAllLines(file, new[] { "me\t1001\tAda", "friend\t2001\tBob", "friend\t2002\tCleo", "friend\t2003\tDan" }.Concat(more));
		return file;
	}

	/// <summary>
	/// Requiring a tap after the kind keeps a kind from matching a longer one that starts the same.
	/// </summary>
	static string[] records(string file, string kind) { return File.ReadAllLines(file).Where(l => l.StartsWith(kind + "\t")).ToArray(); }

	[Fact]
	public void without_an_account_log_in_is_refused_and_the_menu_stays_usable()
	{
		// No facebook_file is passed, so the host starts without an account file.
		using var play = new game();
		play.run("tap option", "wait 2", "tap FBlogin", "tap FBscore");
		Assert.Contains("Request a Login", play.screen);
		play.run("tap reset", "wait 2", "tap start");
		Assert.Contains("Start", play.screen);
	}

	[Fact]
	public void log_in_answers_an_ask_with_a_gift_and_a_gift_replenishes_a_dead_cell()
	{
		// Bob (2001) asks Ada for a cell and Cleo (2002) sends her one; each is shown in turn once
		// signed in.
		string fb = account("request\trequest1\t2001\t1001\taskfor\tOBJECT_ID_CELL\tcell\tPlease help my dead cells",
			"request\trequest2\t2002\t1001\tsend\tOBJECT_ID_CELL\tcell\tHere is your cell");
		string prefs = game.save(() => { cell_main.cell_dead_Num = 2; cell_main.datetime = DateTime.Now; });
		using (var play = new game(prefs: prefs, facebook_file: fb)) {
			play.run("tap option", "wait 2", "tap FBlogin", "tap reset", "wait 2");
			Assert.Contains("Bob : Please help my dead cells", play.screen);
			play.run("tap yes_to_request");
			Assert.Contains("Cleo : Here is your cell", play.screen);
			// Saying yes to an ask sends a gift back to its sender as a new request, numbered
			// after the existing two.
			Assert.Contains("request\trequest3\t1001\t2001\tsend\tOBJECT_ID_CELL\tcell\tHere is your cell", records(fb, "request"));
			play.run("tap yes_to_request");
			Assert.DoesNotContain(play.screen, line => line.Contains(" : "));
			// Both incoming requests are removed once handled, leaving only the outgoing one, and
			// the accepted gift revives one of the two dead cells.
			Assert.Single(records(fb, "request"));
		}
		game.load(prefs);
		Assert.Equal(new object[] { 1, true }, new object[] { cell_main.cell_dead_Num, cell_main.autologin });
	}

	[Fact]
	public void a_level_three_strain_goes_to_a_picked_friend_for_a_hundred_nutrients()
	{
		// Adds Pal4 to Pal7 as friends 20004 to 20007; i = 4 gives "friend\t20004\tPal4".
		string fb = account(Enumerable.Range(4, 4).Select(i => "friend\t200" + i.ToString("00") + "\tPal" + i).ToArray());
		string prefs = game.save(() => { cell_main.cell_total_exp = 150; cell_main.cell_a_lv = 3; cell_main.datetime_cell_a = DateTime.Now.AddHours(1); cell_main.autologin = true; });
		using (var play = new game(prefs: prefs, facebook_file: fb)) {
			play.run("wait 0.2", "tap level_up", "wait 2", "tap cell_a", "wait 1.1");
			// The list shows four friends at a time, so 20006 needs a scroll before it can be
			// tapped.
			Assert.Contains("Bob\nCleo\nDan\nPal4", play.text);
			Assert.Contains("no 20006 in view", play.run("tap 20006"));
			play.run("tap down_btn", "tap down_btn");
			Assert.Contains(play.look(), t => t.name == "20007");
			play.run("tap up_btn", "tap 2002", "tap cell_yes_send");
			// Sending the level-three strain costs 100: 150 minus 100 leaves 50.
			Assert.Contains("Nutrients   50", play.screen);
		}
		// The gift goes from 1001 to 2002 as a send of OBJECT_ID_A with the item T-192.
		Assert.Equal(new[] { "request\trequest1\t1001\t2002\tsend\tOBJECT_ID_A\tT-192\tHere is a cell for you" }, records(fb, "request"));
		game.load(prefs);
		Assert.Equal(50, cell_main.cell_total_exp);
	}

	[Fact]
	public void ask_invite_and_scores_reach_every_friend()
	{
		string fb = account("score\t2001\t12", "score\t2003\t30", "score\t1001\t20");
		string prefs = game.save(() => { cell_main.cell_dead_Num = 1; cell_main.datetime = DateTime.Now; cell_main.autologin = true; });
		using var play = new game(prefs: prefs, facebook_file: fb);
		play.run("wait 0.2", "tap option", "wait 2", "tap FBaskfor", "tap invite_friend");
		string[] sent = records(fb, "request");
		// Ask and invite each send one request per friend, three of each, in that order.
		Assert.Equal(new[] { "askfor", "askfor", "askfor", "invite", "invite", "invite" }, sent.Select(r => r.Split('\t')[4]));
		Assert.Equal(new[] { "2001", "2002", "2003" }, sent.Take(3).Select(r => r.Split('\t')[3]));
		play.run("tap FBscore");
		// Scores are listed highest first with the player included; Cleo has no score record and
		// doesn't appear between them.
		Assert.Contains("Dan   30\nAda   20\nBob   12", play.text);
		play.run("tap return_FBscore", "tap FBscore");
		Assert.Contains("Dan   30", play.text);
	}

	[Fact]
	public void a_signed_in_round_posts_its_score_before_the_tap_back()
	{
		string fb = account("score\t1001\t99");
		using var play = new game(seed: 1, prefs: game.save(() => cell_main.autologin = true), facebook_file: fb);
		play.run("wait 0.2", "tap start", "wait 2", "tap go", "wait 62");
		// The round's score replaces the old 99 for 1001 although it is lower, and is written
		// before the tap that leaves the round.
		Assert.Equal(new[] { "score\t1001\t0" }, records(fb, "score"));
		play.run("tap cell_0_1");
		Assert.Equal("Cells Laboratory", play.screen[0]);
	}
}
