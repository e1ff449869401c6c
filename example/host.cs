/*
 * Runs the game from the console. It registers the scene builders, loads start_menu and runs 0.1 s
 * (five 0.02 s frames) before printing the first screen. After that, each input line is one
 * command. tap and drag turn cell names or X,Y world points into screen points and feed a press,
 * hold and release through Input.set_mouse. wait advances whole frames, and look lists the
 * touchable objects the camera shows.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: builds the scenes, loads start_menu, runs frames of 0.02 s and plays typed commands,
// one a line, printing the screen (every enabled GUIText) after each.
public static class host
{
	public static void Main(string[] args)
	{
		// A trailing --seed with no value is skipped by the i + 1 bound; a value that is not a
		// number makes int.Parse throw.
		for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--seed") UnityEngine.Random.seed = int.Parse(args[i + 1]);
		scenes.register();
		Application.LoadLevel("start_menu");
		run_for(0.1f);
		print_screen();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A tap is a drag with one point: pressed and released at the same place.
			if (words[0] == "tap" && words.Length == 2) drag(words);
			else if (words[0] == "drag" && words.Length > 1) drag(words);
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) run_for(seconds);
			else if (words[0] == "look") look();
			else Console.WriteLine("commands: tap NAME|X,Y, drag NAME|X,Y ..., wait SECONDS, look");
			print_screen();
		}
	}

	static void run_for(float seconds)
	{
		// Math.Round rounds halves to even: wait 0.05 is 2.5 frames, which runs 2. Anything under
		// half a frame runs none.
		for (int frames = (int)Math.Round(seconds / frame_loop.frame_time); frames > 0; frames--) frame_loop.step();
	}

	static bool in_view(GameObject go, Camera camera)
	{
		Vector3 at = go.transform.position - camera.transform.position;
		// The camera sees a box centred on it, orthographicSize high each way and that times
		// aspect wide each way; z is ignored.
		return Math.Abs(at.x) <= camera.orthographicSize * camera.aspect && Math.Abs(at.y) <= camera.orthographicSize;
	}

	static GameObject find_in_view(string name)
	{
		Camera camera = Camera.main;
		foreach (BoxCollider2D box in UnityEngine.Object.FindObjectsOfType<BoxCollider2D>())
			if (box.enabled && box.name == name && in_view(box.gameObject, camera)) return box.gameObject;
		return null;
	}

	// A cell by name, or a world point written X,Y as look prints it.
	static bool target(string word, out Vector3 world)
	{
		string[] xy = word.Split(',');
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y)) {
			world = new Vector3(x, y, 0);
			return true;
		}
		GameObject found = find_in_view(word);
		world = found == null ? new Vector3() : found.transform.position;
		return found != null;
	}

	// As a hand makes it: pressed on the first, each one held for 0.1 s, released on the last,
	// then 0.1 s more before the next command.
	static void drag(string[] words)
	{
		// Every target is resolved before any input is sent, so a name that is not in view sends
		// no partial gesture.
		var points = new Vector3[words.Length - 1];
		for (int i = 1; i < words.Length; i++) {
			if (!target(words[i], out Vector3 world)) {
				Console.WriteLine("no " + words[i] + " in view");
				return;
			}
			points[i - 1] = Camera.main.WorldToScreenPoint(world);
		}
		for (int i = 0; i < points.Length; i++) {
			// Press is set only on the first point's first frame. Each point then gets one frame
			// plus run_for(0.08), four more frames, so it is held for 0.1 s.
			Input.set_mouse(points[i], i == 0, true, false);
			frame_loop.step();
			Input.set_mouse(points[i], false, true, false);
			run_for(0.1f - frame_loop.frame_time);
		}
		// Release comes at the last point for one frame, then all flags are cleared so the next
		// command starts with no button down.
		Input.set_mouse(points[points.Length - 1], false, false, true);
		frame_loop.step();
		Input.set_mouse(points[points.Length - 1], false, false, false);
		run_for(0.1f);
	}

	static void look()
	{
		Camera camera = Camera.main;
		foreach (BoxCollider2D box in UnityEngine.Object.FindObjectsOfType<BoxCollider2D>()) {
			GameObject go = box.gameObject;
			if (!box.enabled || !in_view(go, camera)) continue;
			Renderer shown = go.renderer;
			// Board cells have no renderer of their own; their colour lives on their first child,
			// cell_color.
			if (shown == null && go.transform.childCount > 0) shown = go.transform.GetChild(0).gameObject.renderer;
			string colour = shown == null ? "" : " " + shown.material.color + (shown.material.mainTexture == null ? "" : " " + shown.material.mainTexture.name);
			Console.WriteLine(go.name + " " + go.transform.position + colour);
		}
	}

	static void print_screen()
	{
		foreach (GUIText label in UnityEngine.Object.FindObjectsOfType<GUIText>())
			if (label.enabled && !string.IsNullOrEmpty(label.text)) Console.WriteLine(label.text);
		Console.WriteLine("----");
	}
}
