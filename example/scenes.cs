/*
 * Builds the three levels in code and registers each builder under its level name. Each builder
 * makes GameObjects through the helpers thing, button, text, sound and board_piece, which set
 * name, tag, parent, world position and components. It then hands those objects to the public
 * fields of the scripts it adds. Objects a script shows later are made inactive or with a disabled
 * label, and the seven sounds, the blood object and the textures are made once per level and
 * shared.
 */
using System;
using UnityEngine;

// The engine's part that Unity's scene files play: the three scenes, built in code with every
// field the scripts use set. Art is blank placeholder textures named after their fields.
public static class scenes
{
	/// <summary>
	/// These names must match the ones passed to Application.LoadLevel; the console host first
	/// loads start_menu.
	/// </summary>
	public static void register()
	{
		Application.register_level("start_menu", start_menu);
		Application.register_level("main_stage", main_stage);
		Application.register_level("training_stage", training_stage);
	}

	/// <summary>
	/// The parent is set before the position, so x and y are world coordinates even for children; z
	/// is 0.
	/// </summary>
	static GameObject thing(string name, GameObject parent, float x, float y, string tag = "Untagged")
	{
		var go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// A touchable object: a collider for hits, 2.5 by 1 unless given, and a Renderer so a script
	/// can change its look. The console host finds it by this name.
	/// </summary>
	static GameObject button(string name, GameObject parent, float x, float y, float width = 2.5f, float height = 1f)
	{
		GameObject go = thing(name, parent, x, y);
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		go.AddComponent<Renderer>();
		return go;
	}

	/// <summary>
	/// A label made disabled is skipped by the screen print until a script enables it. The tag is
	/// gui_text unless the caller gives another.
	/// </summary>
	static GUIText text(string name, GameObject parent, string tag = "gui_text", bool shown = true)
	{
		GUIText label = thing(name, parent, 0, 0, tag).AddComponent<GUIText>();
		label.enabled = shown;
		return label;
	}

	static GameObject sound(string name, GameObject parent)
	{
		GameObject go = thing(name, parent, 0, 0);
		go.AddComponent<AudioSource>();
		return go;
	}

	/// <summary>
	/// Returns the same object, so it can wrap a builder call; children added under it afterwards
	/// share its inactive parent.
	/// </summary>
	static GameObject inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Each texture carries only its name, which look prints.
	/// </summary>
	static Texture art(string name) { return new Texture(name); }

	static GameObject camera(GameObject parent, float x, float y, float size)
	{
		GameObject go = thing("Main Camera", parent, x, y, "MainCamera");
		// The camera is 10 units in front of the z = 0 objects and the cover at z = -1. Its
		// MainCamera tag makes it Camera.main.
		go.transform.position = new Vector3(x, y, -10);
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	static GameObject save_load(GameObject parent)
	{
		GameObject go = thing("save_load", parent, 0, 0);
		go.AddComponent<save_load>();
		return go;
	}

	/// <summary>
	/// answer is the object the script's SendMessage calls go to: "all" in the menu, and the
	/// instage_gui object in a round.
	/// </summary>
	static GameObject facebook(GameObject parent, GameObject answer, GameObject saver, Vector3 friend_list_at)
	{
		facebook script = thing("facebook", parent, 0, 0).AddComponent<facebook>();
		script.gui_object = answer;
		script.save_load = saver;
		script.friend_list_position = friend_list_at;
		return script.gameObject;
	}

	// The menu: "all" holds everything but "admob", which the stages find by name after "all" is gone.
	static void start_menu()
	{
		GameObject all = thing("all", null, 0, 0);
		start_menu_touch menu = all.AddComponent<start_menu_touch>();
		menu.move_cam = camera(all, 0, 0, 5);
		menu.move_cam.AddComponent<move_camera>();
		admob ads = thing("admob", null, 0, 0).AddComponent<admob>();
		ads.ad_unit_id = "banner_unit";
		menu.admob = ads.gameObject;
		menu.save_load = save_load(all);
		// The send list starts at (-20, 6.8), below the up and down buttons at y 9.2; five rows
		// reach 6.8 - 4 × 1.38 = 1.28.
		menu.facebook = facebook(all, all, menu.save_load, new Vector3(-20, 6.8f, 0));

		// the menu at (0, 0)
		button("start", all, -4, -2);
		button("option", all, 4, -2);
		button("level_up", all, -4, -3.5f);
		button("how_to_play", all, 4, -3.5f);
		// The request buttons live under one inactive parent, so they can only be touched once a
		// script activates request_btn.
		menu.request_btn = inactive(thing("request_btn", all, 0, 0));
		button("yes_to_request", menu.request_btn, -2, 0.5f);
		button("cancel_request", menu.request_btn, 2, 0.5f);
		menu.send_to_yes_btn = inactive(button("yes_to_request", all, 0, 0.5f));
		menu.title_gui_text = text("title_gui_text", all).gameObject;
		menu.option_gui_text = text("option_gui_text", all).gameObject;
		menu.level_up_gui_text = text("level_up_gui_text", all).gameObject;
		menu.how_to_gui_text = text("how_to_gui_text", all).gameObject;
		menu.start_gui_text = text("start_gui_text", all).gameObject;
		menu.title_a_gui = text("title_a_gui", all, "gui_text", false);
		menu.title_b_gui = text("title_b_gui", all, "gui_text_s", false);
		menu.all_friend_list = text("all_friend_list", all, "gui_text_s");
		menu.confirm_gui_text_1 = text("confirm_gui_text_1", all, "gui_text_s", false).gameObject;
		menu.confirm_gui_text_2 = text("confirm_gui_text_2", all, "gui_text_s", false).gameObject;
		// Corners at (±8, ±4.5): i = 0 gives (-8, -4.5), 1 gives (8, -4.5), 2 gives (-8, 4.5) and
		// 3 gives (8, 4.5).
		for (int i = 0; i < 4; i++) thing("border", all, i % 2 == 0 ? -8 : 8, i < 2 ? -4.5f : 4.5f, "start_border").AddComponent<Renderer>();
		menu.touch_sound = sound("touch_sound", all);
		menu.cell_move = new AnimationClip("cell_move");
		menu.cell_move_fast = new AnimationClip("cell_move_fast");
		// Three cells at x = -6, 0 and 6, 3.5 up.
		for (int i = 0; i < 3; i++) decorative_cell(all, -6 + 6 * i, 3.5f);

		// the start screen at (14, -5)
		button("reset", all, 7.5f, -9.3f, 1.5f);
		button("go", all, 11, -8);
		button("to_training_zone", all, 17, -8);
		menu.start_cell_dead_btn = button("start_cell_dead", all, 14, -6);
		menu.ready_confirm = inactive(thing("ready_confirm", all, 14, -5));
		button("confirm_cell_dead", menu.ready_confirm, 12, -4);
		button("cancel_cell_dead", menu.ready_confirm, 16, -4);
		ready ready = thing("ready_region", all, 14, -5).AddComponent<ready>();
		ready.gui_text = text("ready_gui_text", all, "gui_text_s", false);
		ready.startmenu = all;
		menu.ready_region = ready.gameObject;

		// the manual at (14, 5)
		button("reset", all, 7.5f, 9.3f, 1.5f);
		how_to_play manual = thing("how_to_play_region", all, 14, 5).AddComponent<how_to_play>();
		manual.screenshot = thing("screenshot", all, 14, 5);
		manual.screenshot.AddComponent<Renderer>();
		manual.btn = button("nexts0", all, 14, 1.5f);
		manual.gui_text = text("how_to_play_gui_text", all, "gui_text_s", false);
		// Manual pages s0 to s7, shown on the screenshot object.
		manual.s0 = art("s0"); manual.s1 = art("s1"); manual.s2 = art("s2"); manual.s3 = art("s3");
		manual.s4 = art("s4"); manual.s5 = art("s5"); manual.s6 = art("s6"); manual.s7 = art("s7");
		menu.how_to_play_region = manual.gameObject;

		// evolution at (-14, 5)
		button("reset", all, -7.5f, 9.3f, 1.5f);
		level_up evolution = thing("level_up_region", all, -14, 5).AddComponent<level_up>();
		evolution.save_load = menu.save_load;
		evolution.blank = art("blank"); evolution.infected_1 = art("infected_1"); evolution.infected_2 = art("infected_2");
		// Two rows of three cells, 2.5 apart, at y 7 and 4. Each has a 2 by 2 button, an infected
		// overlay at the same spot and a hidden label for its cost.
		menu.cell_a_btn = button("cell_a", all, -15.5f, 7, 2, 2); evolution.cell_a_infected = thing("cell_a_infected", all, -15.5f, 7); evolution.cell_a_need = text("cell_a_need", all, "gui_text_s", false);
		menu.cell_b_btn = button("cell_b", all, -13, 7, 2, 2); evolution.cell_b_infected = thing("cell_b_infected", all, -13, 7); evolution.cell_b_need = text("cell_b_need", all, "gui_text_s", false);
		menu.cell_c_btn = button("cell_c", all, -10.5f, 7, 2, 2); evolution.cell_c_infected = thing("cell_c_infected", all, -10.5f, 7); evolution.cell_c_need = text("cell_c_need", all, "gui_text_s", false);
		menu.cell_d_btn = button("cell_d", all, -15.5f, 4, 2, 2); evolution.cell_d_infected = thing("cell_d_infected", all, -15.5f, 4); evolution.cell_d_need = text("cell_d_need", all, "gui_text_s", false);
		menu.cell_e_btn = button("cell_e", all, -13, 4, 2, 2); evolution.cell_e_infected = thing("cell_e_infected", all, -13, 4); evolution.cell_e_need = text("cell_e_need", all, "gui_text_s", false);
		menu.cell_f_btn = button("cell_f", all, -10.5f, 4, 2, 2); evolution.cell_f_infected = thing("cell_f_infected", all, -10.5f, 4); evolution.cell_f_need = text("cell_f_need", all, "gui_text_s", false);
		foreach (GameObject shown in new[] { evolution.cell_a_infected, evolution.cell_b_infected, evolution.cell_c_infected, evolution.cell_d_infected, evolution.cell_e_infected, evolution.cell_f_infected })
			shown.AddComponent<Renderer>();
		menu.cell_a = art("cell_a"); menu.cell_b = art("cell_b"); menu.cell_c = art("cell_c");
		menu.cell_d = art("cell_d"); menu.cell_e = art("cell_e"); menu.cell_f = art("cell_f");
		menu.level_up_btn = inactive(thing("level_up_btn", all, -13, 1.5f));
		menu.level_up_yes_btn = button("yes", menu.level_up_btn, -15, 1.5f);
		menu.level_up_no_btn = button("cancel", menu.level_up_btn, -11, 1.5f);
		menu.up_down_btn = inactive(thing("up_down_btn", all, -20, 9.2f));
		button("up_btn", menu.up_down_btn, -21.5f, 9.2f);
		button("down_btn", menu.up_down_btn, -18.5f, 9.2f);
		menu.level_up_region = evolution.gameObject;

		// options at (-14, -5)
		button("reset", all, -7.5f, -9.3f, 1.5f);
		// Three columns (x -18, -14, -10.5) by three rows (y -3, -5, -7), with the score list's
		// return button below at -8.5.
		menu.login_btn = button("FBlogin", all, -18, -3);
		menu.change_language_btn = button("change_language", all, -14, -3);
		menu.animation_btn = button("animation_off", all, -10.5f, -3);
		menu.leaderboard_btn = button("FBscore", all, -18, -5);
		menu.invite_btn = button("invite_friend", all, -14, -5);
		menu.askfor_btn = button("FBaskfor", all, -10.5f, -5);
		button("reset_save", all, -18, -7);
		button("test_post", all, -10.5f, -7);
		menu.fbscore_return_to_menu = inactive(button("return_FBscore", all, -14, -8.5f));
		menu.change_language_eng = art("change_language_eng"); menu.change_language_chi = art("change_language_chi");
		menu.leaderboard_texture = art("leaderboard_texture"); menu.login_texture = art("login_texture");
		menu.invite_texture = art("invite_texture"); menu.start_cell_dead_texture = art("start_cell_dead_texture");
		menu.askfor_texture = art("askfor_texture"); menu.animation_on_texture = art("animation_on_texture");
		menu.animation_off_texture = art("animation_off_texture");
	}

	static void decorative_cell(GameObject parent, float x, float y)
	{
		GameObject go = thing("decorative_cell", parent, x, y);
		cell_start look = go.AddComponent<cell_start>();
		go.AddComponent<Animation>();
		go.AddComponent<cell_animation>();
		look.cell_color = thing("cell_color", go, x, y);
		look.cell_color.AddComponent<Renderer>();
		look.cell_a = art("cell_a"); look.cell_b = art("cell_b"); look.cell_c = art("cell_c");
		look.cell_d = art("cell_d"); look.cell_e = art("cell_e"); look.cell_f = art("cell_f");
	}

	// A cell's six neighbours: the cells above and below in its column, and two in each next column.
	static readonly int[,] around = { { 0, 2 }, { 0, -2 }, { 2, 1 }, { 2, -1 }, { -2, 1 }, { -2, -1 } };

	// The round's board: columns 2 apart from x = -12 to 12, cells 2 apart in a column, y = -3 .. 3
	// where x = 0 (mod 4) and y = -2 .. 2 elsewhere, so a touched cell (11 at scale 0.2) overlaps
	// just its six neighbours and a resting one (9.5) none.
	static bool on_board(int x, int y)
	{
		// x = 0 gives y = -3, -1, 1, 3, and x = 2 gives y = -2, 0, 2. The seven columns with x
		// divisible by 4 have four cells and the other six have three, 46 in all. C#'s % keeps the
		// sign, so -2 % 4 is -2 and -1 % 2 is -1, and both tests still hold for negatives.
		return Math.Abs(x) <= 12 && (x % 4 == 0 ? Math.Abs(y) <= 3 && y % 2 != 0 : Math.Abs(y) <= 2 && y % 2 == 0);
	}

	static bool beside_board(int x, int y)
	{
		// True as soon as any one of the six neighbour spots is on the board.
		for (int i = 0; i < 6; i++) if (on_board(x + around[i, 0], y + around[i, 1])) return true;
		return false;
	}

	// The round: the board, and a Border on every free spot next to an edge cell.
	static void main_stage()
	{
		GameObject stage = thing("stage", null, 0, 0);
		GameObject saver = save_load(stage);
		// The gui starts first, so the board's cells take its cell_random.
		instage_gui gui = thing("instage_gui", stage, 0, 0).AddComponent<instage_gui>();
		gui.move_cam = camera(stage, 0, 0, 8.5f);
		gui.save_load = saver;
		gui.facebook = facebook(stage, gui.gameObject, saver, new Vector3(0, 0, 0));
		gui.cell_bg = thing("cell_bg", stage, 0, 0);
		gui.cell_bg.AddComponent<Renderer>();
		gui.cover = inactive(thing("cover", stage, 0, 0));
		gui.cover.transform.position = new Vector3(0, 0, -1);
		// The cover spans 30 by 12 around the origin, wider than the board's x = ±12, and at z =
		// -1 it sits in front of the cells.
		gui.cover.AddComponent<BoxCollider2D>().size = new Vector2(30, 12);
		gui.heart_sound = sound("heart_sound", stage);
		gui.gui_text = text("gui_text", stage);
		// Nineteen slots so the index matches the label number 1 to 18; slot 0 stays empty.
		GUIText[] lines = new GUIText[19];
		for (int i = 1; i <= 18; i++) lines[i] = text("gui_text_" + i, stage);
		gui.gui_text_1 = lines[1]; gui.gui_text_2 = lines[2]; gui.gui_text_3 = lines[3]; gui.gui_text_4 = lines[4];
		gui.gui_text_5 = lines[5]; gui.gui_text_6 = lines[6]; gui.gui_text_7 = lines[7]; gui.gui_text_8 = lines[8];
		gui.gui_text_9 = lines[9]; gui.gui_text_10 = lines[10]; gui.gui_text_11 = lines[11]; gui.gui_text_12 = lines[12];
		gui.gui_text_13 = lines[13]; gui.gui_text_14 = lines[14]; gui.gui_text_15 = lines[15]; gui.gui_text_16 = lines[16];
		gui.gui_text_17 = lines[17]; gui.gui_text_18 = lines[18];
		// Seven sound objects shared by every cell, so all cells play through the same sources.
		var sounds = new GameObject[7];
		string[] sound_names = { "touch_sound", "start_infected_sound", "injection_sound", "recycle_sound", "blood_sound", "cell_dead_sound", "combine_sound" };
		for (int i = 0; i < 7; i++) sounds[i] = sound(sound_names[i], stage);
		// One hidden blood object, 20 below the board, shared by every cell.
		GameObject blood = inactive(thing("blood", stage, 0, -20));
		blood.AddComponent<Renderer>();
		for (int x = -12; x <= 12; x += 2)
			for (int y = -3; y <= 3; y++) {
				if (!on_board(x, y)) continue;
				// Names carry the signed coordinates, such as cell_-4_-3 for x = -4 and y = -3.
				cell_a cell = board_piece(stage, "cell_" + x + "_" + y, x, y, "cell").AddComponent<cell_a>();
				cell.save_load = saver;
				cell.ez = art("ez"); cell.cell_b = art("cell_b"); cell.cell_c = art("cell_c");
				cell.cell_d = art("cell_d"); cell.cell_e = art("cell_e"); cell.cell_f = art("cell_f");
				cell.blank = art("blank"); cell.infected_1 = art("infected_1"); cell.infected_2 = art("infected_2");
				cell.cell_color = cell_part("cell_color", cell.gameObject);
				cell.cell_color_infected = cell_part("cell_color_infected", cell.gameObject);
				cell.blood = blood;
				cell.touch_sound = sounds[0]; cell.start_infected_sound = sounds[1]; cell.injection_sound = sounds[2];
				cell.recycle_sound = sounds[3]; cell.blood_sound = sounds[4]; cell.cell_dead_sound = sounds[5]; cell.combine_sound = sounds[6];
			}
		for (int x = -14; x <= 14; x += 2)
			for (int y = -5; y <= 5; y++)
				if ((x % 4 == 0) == (y % 2 != 0) && !on_board(x, y) && beside_board(x, y)) board_piece(stage, "Border", x, y, "Border");
		// Corner markers at (±15, ±6), just outside the outermost Border spots at x ±14 and y ±5.
		for (int i = 0; i < 4; i++) thing("Border_color", stage, i % 2 == 0 ? -15 : 15, i < 2 ? -6 : 6, "Border_color").AddComponent<Renderer>();

	}

	static GameObject board_piece(GameObject parent, string name, float x, float y, string tag)
	{
		GameObject go = thing(name, parent, x, y, tag);
		// At scale 0.2 the 9.5 collider is 1.9 world units across, just under the 2-unit spacing.
		// Only Borders get a renderer here; cells show through their children.
		go.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		go.AddComponent<BoxCollider2D>().size = new Vector2(9.5f, 9.5f);
		if (tag == "Border") go.AddComponent<Renderer>();
		return go;
	}

	static GameObject cell_part(string name, GameObject cell)
	{
		// Placed at the cell's world position and given an Animation so the cell's script can
		// animate its colour.
		GameObject go = thing(name, cell, cell.transform.position.x, cell.transform.position.y);
		go.AddComponent<Renderer>();
		go.AddComponent<Animation>();
		return go;
	}

	// The training, laid as the round's board: one infected cell in the middle, its six neighbours
	// (cell_1 .. cell_6) and the twelve spots around them (cell_7 .. cell_18), one lesson a strain rule.
	static void training_stage()
	{
		GameObject stage = thing("training", null, 0, 0);
		var sounds = new GameObject[7];
		for (int i = 0; i < 7; i++) sounds[i] = sound("sound_" + i, stage);
		GameObject blood = inactive(thing("blood", stage, 0, -20));
		blood.AddComponent<Renderer>();

		// The infected cell sits at the origin, like the board's cells, on a collider of 1.9 world
		// units.
		training_cell_infected infected = board_piece(stage, "infected_cell", 0, 0, "cell").AddComponent<training_cell_infected>();
		infected.cell_color = cell_part("cell_color", infected.gameObject);
		infected.blood = blood;
		infected.cell_a = art("cell_a"); infected.cell_b = art("cell_b"); infected.cell_c = art("cell_c");
		infected.cell_d = art("cell_d"); infected.cell_e = art("cell_e"); infected.cell_f = art("cell_f");
		infected.touch_sound = sounds[0]; infected.start_infected_sound = sounds[1]; infected.injection_sound = sounds[2];
		infected.recycle_sound = sounds[3]; infected.blood_sound = sounds[4]; infected.cell_dead_sound = sounds[5]; infected.combine_sound = sounds[6];
		// The first six are the around offsets; the other twelve are the spots two steps out, such
		// as (0, 4), (4, 0) and (-2, -3).
		int[,] spots = { { 0, 2 }, { 0, -2 }, { 2, 1 }, { 2, -1 }, { -2, 1 }, { -2, -1 },
			{ 0, 4 }, { 0, -4 }, { 2, 3 }, { 2, -3 }, { -2, 3 }, { -2, -3 }, { 4, 2 }, { 4, 0 }, { 4, -2 }, { -4, 2 }, { -4, 0 }, { -4, -2 } };
		for (int i = 0; i < 18; i++) {
			// Spot i is named cell_(i + 1), so (0, 2) becomes cell_1 and (-4, -2) becomes cell_18.
			training_cell cell = board_piece(stage, "cell_" + (i + 1), spots[i, 0], spots[i, 1], "cell").AddComponent<training_cell>();
			cell.cell_color = cell_part("cell_color", cell.gameObject);
			cell.blood = blood;
			cell.cell_a = art("cell_a"); cell.cell_b = art("cell_b"); cell.cell_c = art("cell_c");
			cell.cell_d = art("cell_d"); cell.cell_e = art("cell_e"); cell.cell_f = art("cell_f");
			cell.touch_sound = sounds[0]; cell.start_infected_sound = sounds[1]; cell.injection_sound = sounds[2];
			cell.recycle_sound = sounds[3]; cell.blood_sound = sounds[4]; cell.cell_dead_sound = sounds[5]; cell.combine_sound = sounds[6];
		}

		training_how_to_play lessons = thing("training_how_to_play", stage, 0, 0).AddComponent<training_how_to_play>();
		lessons.screenshot = thing("screenshot", stage, 0, 4);
		lessons.screenshot.AddComponent<Renderer>();
		lessons.btn = button("next", stage, 7, -3);
		lessons.gui_text = text("lesson_gui_text", stage);
		// One text: the lesson's caption, and the infected cell's Success or Fail in its place.
		infected.gui_text = lessons.gui_text.gameObject;
		lessons.s1 = art("s1"); lessons.s2 = art("s2"); lessons.s3 = art("s3"); lessons.s4 = art("s4");
		lessons.s5 = art("s5"); lessons.s6 = art("s6"); lessons.s7 = art("s7");
		lessons.infected_cell_object = infected.gameObject;
		button("redo", stage, 7, -1.5f);
		button("back_to_menu", stage, 7, 3);

		training_instage_gui gui = thing("training_instage_gui", stage, 0, 0).AddComponent<training_instage_gui>();
		// A camera of half-height 5 at the origin shows the board, the lesson picture at y 4 and
		// the buttons at x 7.
		gui.move_cam = camera(stage, 0, 0, 5);
		gui.how_to_play_region = lessons.gameObject;
		gui.redo_btn = lessons.btn;
	}
}
