/*
 * Drives the example host as a child process over its standard streams, and separately writes and
 * reads save files inside this test process. A game starts the host with a seed and a prefs path
 * in its environment, treats the stdout lines up to each "----" as the current screen, sends one
 * command per line through run, and parses the host's answer to "look" into thing records. The
 * host's standard error is gathered on another thread for logged. The static save and load set
 * PLAYERPREFS_FILE in this process and drive save_load directly, so a test can prepare a file
 * before a host starts or check it after the host has exited.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

// The start as a player runs it: the example host in its own process, fed typed commands.
public sealed class game : IDisposable
{
	public readonly string prefs_file;
	/// <summary>
	/// True only when the constructor made the prefs path itself; Dispose deletes only such files,
	/// so a caller's file outlives the host and can be loaded or reused by a second game.
	/// </summary>
	readonly bool own_prefs;
	readonly Process process;
	readonly StringBuilder log = new StringBuilder();
	/// <summary>
	/// The lines of the last screen read; replaced after every command, never appended to.
	/// </summary>
	public List<string> screen;

	public game(int seed = 1, string prefs = null, string facebook_file = null)
	{
		own_prefs = prefs == null;
		prefs_file = prefs ?? new_file("prefs");
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll") + " --seed " + seed) {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		start.Environment["PLAYERPREFS_FILE"] = prefs_file;
		// Removing the key keeps the child from inheriting a value from this process's
		// environment, which ProcessStartInfo.Environment starts from.
		if (facebook_file == null) start.Environment.Remove("FACEBOOK_STANDIN_FILE");
		else start.Environment["FACEBOOK_STANDIN_FILE"] = facebook_file;
		process = Process.Start(start);
		// The handler runs on another thread, so every access to log takes its lock.
		process.ErrorDataReceived += (sender, e) => { lock (log) log.AppendLine(e.Data); };
		process.BeginErrorReadLine();
		// The host's first screen is read before the constructor returns, so screen is usable
		// without a command.
		screen = read();
	}

	public static string new_file(string kind) { return Path.Combine(Path.GetTempPath(), kind + "_" + Guid.NewGuid().ToString("N") + ".txt"); }

	List<string> read()
	{
		var lines = new List<string>();
		// A line of exactly "----" ends a screen; a null from a closed stream also ends it,
		// returning whatever came before.
		for (string line = process.StandardOutput.ReadLine(); line != null && line != "----"; line = process.StandardOutput.ReadLine()) lines.Add(line);
		return lines;
	}

	public List<string> run(params string[] commands)
	{
		// Each command gets its own read, so input and output stay in step; with no commands the
		// current screen is returned unchanged.
		foreach (string command in commands) {
			process.StandardInput.WriteLine(command);
			screen = read();
		}
		return screen;
	}

	public string text { get { return string.Join("\n", screen); } }

	// Whether the log (standard error, read as it comes) has the text within a few seconds.
	public bool logged(string text)
	{
		// 50 tries with 100 ms sleeps allow about five seconds of real time, not game time.
		for (int tries = 0; tries < 50; tries++) {
			lock (log) if (log.ToString().Contains(text)) return true;
			System.Threading.Thread.Sleep(100);
		}
		return false;
	}

	public record thing(string name, float x, float y, string colour, string texture);

	public List<thing> look()
	{
		var things = new List<thing>();
		foreach (string line in run("look")) {
			// For example, "cell_-10_0 (-10.000, 0.000, 0.000) RGBA(1.000, 0.000, 0.000, 1.000)
			// cell_b" gives name cell_-10_0, x -10, y 0, that colour and texture cell_b; only the
			// first two coordinates are kept, a missing colour or texture group gives an empty
			// string, and non-matching lines such as captions are skipped.
			Match m = Regex.Match(line, @"^(\S+) \((-?[\d.]+), (-?[\d.]+), [^)]*\)(?: RGBA\(([^)]*)\))?(?: (\S+))?$");
			// The invariant culture keeps "." as the decimal point whatever the machine's locale.
			if (m.Success) things.Add(new thing(m.Groups[1].Value, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture),
				float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture), m.Groups[4].Value, m.Groups[5].Value));
		}
		return things;
	}

	// Waits in small steps until a thing on screen fits, for at most the given game time.
	public thing wait_for(Func<thing, bool> fits, float seconds)
	{
		// The first look comes before any wait, so a thing already present costs no game time;
		// each miss advances the host by 0.2 s.
		for (float waited = 0; waited <= seconds; waited += 0.2f) {
			thing found = look().FirstOrDefault(fits);
			if (found != null) return found;
			run("wait 0.2");
		}
		return null;
	}

	public void Dispose()
	{
		process.StandardInput.Close();
		// Closing standard input ends the command stream; the host gets 20 seconds to exit before
		// it is killed.
		if (!process.WaitForExit(20000)) process.Kill();
		if (own_prefs) File.Delete(prefs_file);
	}

	/// <summary>
	/// Written exactly as the regex's colour group captures it, so plain string equality matches
	/// it.
	/// </summary>
	public const string red = "1.000, 0.000, 0.000, 1.000";

	// Writes a save through the game's own save_load, as a player's earlier rounds left it.
	public static string save(Action set)
	{
		string file = new_file("prefs");
		// The variable is set for the whole test process, shared with every test; this shared
		// state is why the assembly disables parallel test runs.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		frame_loop.reset();
		save_load.savedGames.Clear();
		// Every saved field is reset to its default first, so fields the set action leaves alone
		// are saved as a fresh game has them, not as an earlier test left them.
		cell_main.cell_dead_Num = cell_main.cell_total_exp = cell_main.cell_exp = cell_main.cell_time_count = cell_main.language = 0;
		cell_main.cell_a_lv = cell_main.cell_b_lv = cell_main.cell_c_lv = cell_main.cell_d_lv = cell_main.cell_e_lv = cell_main.cell_f_lv = 1;
		cell_main.datetime = cell_main.datetime_cell_a = cell_main.datetime_cell_b = cell_main.datetime_cell_c = DateTime.MinValue;
		cell_main.datetime_cell_d = cell_main.datetime_cell_e = cell_main.datetime_cell_f = DateTime.MinValue;
		cell_main.autologin = cell_main.animation_off = false;
		set();
		// SendMessage calls the component's saving method by name; the returned path is the one
		// the environment points at.
		new GameObject("save_load").AddComponent<save_load>().SendMessage("saving");
		return file;
	}

	// Reads a save back through save_load into cell_main.
	public static void load(string file)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		frame_loop.reset();
		// The loaded values land in cell_main's static fields, where the tests assert on them.
		new GameObject("save_load").AddComponent<save_load>().SendMessage("loading");
	}
}
