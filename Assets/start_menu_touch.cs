/*
 * Runs the start menu of the cell game. Each frame it finds the tapped 2D collider and acts on
 * that object's name or tag: it toggles menu labels, button colours and textures, and sends named
 * messages to sibling objects for saving, ads, camera moves, the level-up and ready regions, and
 * the Facebook flow. Game state lives in static members of cell_main; Start clamps them, the tap
 * handlers change them, and save_load is asked to persist most changes. Is_processing is the
 * shared input lock: dialog openers set it, and the confirm, cancel and return paths clear it. The
 * level-up dialog is reused by renaming its yes and no buttons, so the name of the next tapped
 * button selects the confirm or cancel handler.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class start_menu_touch : MonoBehaviour 
{
	cell_main csScript;
	/// <summary>
	/// Set from the running platform when the field is initialised. Update reads touches only on
	/// iPhone and Android and the left mouse button only in the Windows editor, so any other value
	/// leaves the menu without input.
	/// </summary>
	public RuntimePlatform platform = Application.platform;
	/// <summary>
	/// Holds the local time of the most recent level-up confirmation. The unlock time written to
	/// cell_main is this value plus one hour.
	/// </summary>
	public System.DateTime dt;
	/// <summary>
	/// Input lock shared by every handler. Start and the dialog openers set it, and reset_btn, the
	/// confirm and cancel handlers and both return_to_menu methods clear it. Handlers that test it
	/// ignore taps while it is true. The dialog, paging and friend buttons skip the test, so they
	/// stay usable while a dialog holds the lock.
	/// </summary>
	public bool Is_processing;
	
	public GameObject old_all_start_menu;
	public GameObject facebook;
	public GameObject save_load;
	public GameObject move_cam;
	public GameObject admob;
	public GameObject[] old_admob;
	public GameObject level_up_region;
	public GameObject how_to_play_region;
	public GameObject ready_region;
	public GameObject send_region;
	public GameObject ready_confirm;

	public GameObject level_up_btn;
	public GameObject level_up_yes_btn;
	public GameObject level_up_no_btn;
	
	public GameObject title_gui_text;
	public GameObject option_gui_text;
	public GameObject level_up_gui_text;
	public GameObject how_to_gui_text;
	public GameObject start_gui_text;
	
	public GameObject confirm_gui_text_1;
	public GameObject confirm_gui_text_2;
	/// <summary>
	/// Either empty or a single underscore. It is appended to text_1 so the title shows a blinking
	/// cursor.
	/// </summary>
	private string title_cursor = "";
	/// <summary>
	/// True while a cursor_blink coroutine is running. The coroutine clears it as its last step,
	/// which lets Update start the next blink.
	/// </summary>
	private bool cursor_blinking = false;
	
	/// <summary>
	/// Refilled by tag in Start, which replaces anything set in the inspector. Only objects tagged
	/// at scene load get their font resized.
	/// </summary>
	public GameObject[] gui_reset_font;
	public GameObject[] gui_reset_font_s;
	/// <summary>
	/// Collected by tag in Start. Every dialog tints these borders purple, and every closing path
	/// writes origen_color back to all of them.
	/// </summary>
	public GameObject[] cell_border;
	/// <summary>
	/// Border colour captured in Start. The capture loop assigns once per border, so the value kept
	/// is the last border's colour, and that one colour is restored to every border.
	/// </summary>
	public Color origen_color;
	public Texture cell_a;
	public Texture cell_b;
	public Texture cell_c;
	public Texture cell_d;
	public Texture cell_e;
	public Texture cell_f;
	
	public Texture change_language_eng;
	public Texture change_language_chi;
	
	public Texture leaderboard_texture;
	public Texture login_texture;
	public Texture invite_texture;
	public Texture start_cell_dead_texture;
	public Texture askfor_texture;
	public Texture animation_on_texture;
	public Texture animation_off_texture;
	/// <summary>
	/// Cell buttons are white while idle and red while their own level-up or send dialog is open.
	/// The closing paths whiten all six at once.
	/// </summary>
	public GameObject cell_a_btn;
	public GameObject cell_b_btn;
	public GameObject cell_c_btn;
	public GameObject cell_d_btn;
	public GameObject cell_e_btn;
	public GameObject cell_f_btn;
	
	public GameObject login_btn;
	public GameObject change_language_btn;
	public GameObject animation_btn;
	public GameObject leaderboard_btn;
	public GameObject invite_btn;
	public GameObject start_cell_dead_btn;
	public GameObject askfor_btn;
	public GameObject up_down_btn;
	public GUIText title_a_gui;
	public GUIText title_b_gui;
	public GUIText all_friend_list;
	/// <summary>
	/// Number of five-entry pages in the friend list container, set by find_container. The down
	/// button treats it as the upper bound for go_to_page.
	/// </summary>
	public int container_count = 0;
	
	/// <summary>
	/// Zero-based index of the friend list page currently scrolled into view. Every path that hides
	/// the pager resets it to 0, so the next list opens at the top.
	/// </summary>
	public int go_to_page = 0;
	
	/// <summary>
	/// Friend list parent located by find_container. The up and down buttons move it, and choosing
	/// a friend destroys it.
	/// </summary>
	public GameObject container;
	
	public GameObject request_btn;
	public GameObject send_to_yes_btn;
	public GameObject fbscore_return_to_menu;
	//---------- language
	private string text_1; // Title
	private string text_2; // Start
	private string text_3; // Level up
	private string text_4; // Options
	private string text_5; // None of your friends are a scientist
	private string text_6; // Manual
	private string text_7; // Start
	private string text_8; // my nutrients
	private string text_9; // replenish cell
	private string text_10; // T-192
	private string text_11; // GA-28
	private string text_12; // V-559
	private string text_13; // KQN-1
	private string text_14; // Y-265
	private string text_15; // BX-76
	private string text_16; // send to
	private string text_17; // not login
	private string text_18; // exp not enough
	private string text_19; // confirm
	private string text_20; // cancel
	private string text_21; // is login
	private string text_22; // no need to replenish
	private string text_23; // nutrients not enough
	
	/// <summary>
	/// Both clips use Loop when animation is on and Once when it is off. Start and the
	/// animation_off button each set both clips, so they never disagree with
	/// cell_main.animation_off.
	/// </summary>
	public AnimationClip cell_move;
	public AnimationClip cell_move_fast;
	public GameObject touch_sound;
	
	
	/// <summary>
	/// Prepares the menu once. It assigns button textures, collects tagged objects, loads saved
	/// data if any exists, clamps cell_main values into range, applies the animation, font and
	/// language settings, then rebuilds the login state. The order matters: the clamps and the
	/// dead-cell snapshot need the loaded values, and the labels need reset_language to have filled
	/// the strings.
	/// </summary>
	public virtual void Start() 
	{
		// Input is locked from the start. Within Start it is released only if reset_btn runs
		// below; otherwise one of the return or cancel paths must clear it.
		Is_processing = true;
		// Each button's material receives its texture through renderer.material, which gives every
		// button its own material instance. That is why the later colour changes affect one button
		// only.
		cell_a_btn.gameObject.renderer.material.mainTexture = cell_a;
		cell_b_btn.gameObject.renderer.material.mainTexture = cell_b;
		cell_c_btn.gameObject.renderer.material.mainTexture = cell_c;
		cell_d_btn.gameObject.renderer.material.mainTexture = cell_d;
		cell_e_btn.gameObject.renderer.material.mainTexture = cell_e;
		cell_f_btn.gameObject.renderer.material.mainTexture = cell_f;
		login_btn.gameObject.renderer.material.mainTexture = login_texture;
		leaderboard_btn.gameObject.renderer.material.mainTexture = leaderboard_texture;
		invite_btn.gameObject.renderer.material.mainTexture = invite_texture;
		start_cell_dead_btn.gameObject.renderer.material.mainTexture = start_cell_dead_texture;
		askfor_btn.gameObject.renderer.material.mainTexture = askfor_texture;
		
		gui_reset_font = GameObject.FindGameObjectsWithTag("gui_text");
		gui_reset_font_s = GameObject.FindGameObjectsWithTag("gui_text_s");
		cell_border = GameObject.FindGameObjectsWithTag("start_border");
		// One assignment runs per border, so the colour of the last border returned by the tag
		// search is the one kept.
		foreach(GameObject go in cell_border)
		origen_color = go.gameObject.renderer.material.color;
		// Loading happens only when a save string exists. Without a save, the clamps below still
		// give levels of at least 1 and no negative nutrients or time count.
		if(PlayerPrefs.GetString("allsavedata") != "")/////////////////////////////load /////////////////////////////
		save_load.gameObject.SendMessage("loading");
		
		//set data from cs /////////////////////////////////
		csScript=GetComponent("cell_main") as cell_main;
		// An ad is requested whenever the counter is zero or below, and the counter drops by one
		// at the end of every Start. Example: starting from 2, the third Start requests the ad,
		// and the counter reaches -1 afterwards.
		if(cell_main.admob_time <= 0)
		admob.gameObject.SendMessage("requestAd");
		
		// This snapshots the dead-cell count. Replenishing decrements both the snapshot and
		// cell_dead_Num, and the "go" button takes a fresh snapshot before loading the stage.
		cell_main.start_cell_dead_Num = cell_main.cell_dead_Num;
		// Any level below 1 is raised to 1, even after a corrupt load. The cell handlers rely on
		// this: levels 1 and 2 can be upgraded, and levels 3 and above switch to sending.
		if(cell_main.cell_a_lv <= 0)
		cell_main.cell_a_lv = 1;
		if(cell_main.cell_b_lv <= 0)
		cell_main.cell_b_lv = 1;
		if(cell_main.cell_c_lv <= 0)
		cell_main.cell_c_lv = 1;
		if(cell_main.cell_d_lv <= 0)
		cell_main.cell_d_lv = 1;
		if(cell_main.cell_e_lv <= 0)
		cell_main.cell_e_lv = 1;
		if(cell_main.cell_f_lv <= 0)
		cell_main.cell_f_lv = 1;
		// Negative nutrient and time counters are floored at 0; positive values pass through
		// unchanged.
		if(cell_main.cell_total_exp < 0)
		cell_main.cell_total_exp = 0;
		if(cell_main.cell_time_count < 0)
		cell_main.cell_time_count = 0;
		if(cell_main.animation_off == false)
		{
			cell_move.wrapMode = WrapMode.Loop;
			cell_move_fast.wrapMode = WrapMode.Loop;
			animation_btn.gameObject.renderer.material.mainTexture = animation_on_texture;
		}
		else if(cell_main.animation_off == true)
		{
			cell_move.wrapMode = WrapMode.Once;
			cell_move_fast.wrapMode = WrapMode.Once;
			animation_btn.gameObject.renderer.material.mainTexture = animation_off_texture;
		}
		//reset gui font size ///////////////////////////
		cell_main.font_size = Mathf.RoundToInt(Screen.height / 9 );
		cell_main.font_size_s = Mathf.RoundToInt(Screen.height / 12 );
		foreach(GameObject go in gui_reset_font)
		go.gameObject.guiText.fontSize = cell_main.font_size;
		foreach(GameObject go in gui_reset_font_s)
		go.gameObject.guiText.fontSize = cell_main.font_size_s;
		
        // Forces a 16:9 projection on the moving camera whatever the screen shape, so the same
        // world area is visible on every device.
        move_cam.gameObject.camera.aspect = 16.0f / 9.0f;
		//reset language ///////////////////////////////////
		
		if(cell_main.language == 0)change_language_btn.gameObject.renderer.material.mainTexture = change_language_eng;
		if(cell_main.language == 1)change_language_btn.gameObject.renderer.material.mainTexture = change_language_chi;
		// reset_language must run before the label assignments below, because it is what fills
		// text_1 to text_23 for the current language.
		reset_language();
		// title_cursor is still empty at this point. From here on, cursor_blink rewrites this
		// label every second.
		title_gui_text.guiText.text = text_1+title_cursor;
		option_gui_text.guiText.text = text_4;
		level_up_gui_text.guiText.text = text_3;
		how_to_gui_text.guiText.text = text_6;
		start_gui_text.guiText.text = text_7;
		
		level_up_region.gameObject.SendMessage("reset");/////  reset level up gui  /////
		
		//accept login
		if(cell_main.Islogin == true)
		facebook.gameObject.SendMessage("start_accept");/////  reset login status  /////
		
		// On a first logged-out run, before any game has been loaded, neither call is made. The
		// lock set at the top of Start then stays in place.
		if(cell_main.Islogin == false && cell_main.IsGameLoadonce == true)
		reset_btn();/////  reset btn texture  /////
		
		// The counter is lowered after the ad check, so the check above used the value from before
		// this Start.
		cell_main.admob_time--;
	}

	/// <summary>
	/// Fills the label strings for cell_main.language, 0 for English and 1 for Chinese, then
	/// rewrites the four main labels and both confirm labels. Any other language value keeps the
	/// previous strings. The title is not written here; cursor_blink picks up the new text_1 within
	/// a second.
	/// </summary>
	public virtual void reset_language() 
	{
		if(cell_main.language == 0)
		{
			text_1 = "Cells Laboratory";//Title
			text_2 = "Start";
			text_3 = "Evolution";
			text_4 = "Options";
			text_5 = "None of your friends are a scientist";
			text_6 = "Manual";
			text_7 = "Growing";//Start
			text_8 = "Nutrients   ";//my nutrients 
			text_9 = "Replenishment?   Nutrients-50";//cell dead
			text_10 = "Duration of Infection";// T-192
			text_11 = "Be contagious-next to";// GA-28
			text_12 = "Be contagious-random";// V-559
			text_13 = "Immunity";// KQN-1
			text_14 = "Duration of Recovery";// Y-265
			text_15 = "Injection Dosage";// BX-76
			text_16 = "Send?   Nutrients-";
			text_17 = "Request a Login";
			text_18 = "Not enough!";
			text_19 = "confirm";
			text_20 = "cancel";
			text_21 = "Is login";
			text_22 = "No need to replenish";
			text_23 = "Not enough!Need 100 nutrients";
		}
		else if(cell_main.language == 1)
		{
			text_1 = "細胞實驗室";
			text_2 = "啟動";
			text_3 = "進化";
			text_4 = "選項";
			text_5 = "你的朋友沒有一個是科學家";
			text_6 = "指引";
			text_7 = "成長";
			text_8 = "養分   ";
			text_9 = "補充細胞?  養分-50";
			text_10 = "感染期限";
			text_11 = "鄰近傳染";
			text_12 = "隨機傳染";
			text_13 = "免疫";
			text_14 = "回復期限";
			text_15 = "藥劑份量";
			text_16 = "寄送? 養分-";
			text_17 = "尚未登入";
			text_18 = "養分不足!";
			text_19 = "確定";
			text_20 = "取消";
			text_21 = "已登入";
			text_22 = "沒有細胞需要補充";
			text_23 = "養分不足!需要100養分";
		}
		
		option_gui_text.guiText.text = text_4;
		level_up_gui_text.guiText.text = text_3;
		how_to_gui_text.guiText.text = text_6;
		start_gui_text.guiText.text = text_7;
		confirm_gui_text_1.guiText.text = text_19;
		confirm_gui_text_2.guiText.text = text_20;
	}
	
	/// <summary>
	/// Shows cell_main.send_message in title_a, releases the input lock and hides the secondary
	/// title. The main menu labels return only when move_cam sits at exactly x 0. At any other
	/// camera position they stay hidden, so they do not overlay another region's texts.
	/// </summary>
	public virtual void reset_btn()
	{
		title_a_gui.guiText.text = cell_main.send_message;
		Is_processing = false;
		title_b_gui.gameObject.guiText.enabled = false;
		if(move_cam.gameObject.transform.position.x == 0)
		{
			title_gui_text.gameObject.guiText.enabled = true;
			option_gui_text.gameObject.guiText.enabled = true;
			level_up_gui_text.gameObject.guiText.enabled = true;
			how_to_gui_text.gameObject.guiText.enabled = true;
			start_gui_text.gameObject.guiText.enabled = true;
		}
	}
	
	/// <summary>
	/// Chooses a prompt from cell_main.send_data. Any value other than "send" shows both confirm
	/// labels and the request button; "send" shows only the send confirmation button. Both paths
	/// hide the five main labels and show send_message in title_b. Neither path touches
	/// Is_processing.
	/// </summary>
	public virtual void start_accept()
	{
		if(cell_main.send_data != "send")
		{
			confirm_gui_text_1.gameObject.guiText.enabled = true;
			confirm_gui_text_2.gameObject.guiText.enabled = true;
			request_btn.gameObject.SetActive(true);
			title_gui_text.gameObject.guiText.enabled = false;
			option_gui_text.gameObject.guiText.enabled = false;
			level_up_gui_text.gameObject.guiText.enabled = false;
			how_to_gui_text.gameObject.guiText.enabled = false;
			start_gui_text.gameObject.guiText.enabled = false;
			title_b_gui.gameObject.guiText.enabled = true;
			title_b_gui.guiText.text = cell_main.send_message;
		}
		else if(cell_main.send_data == "send")
		{
			send_to_yes_btn.gameObject.SetActive(true);
			title_gui_text.gameObject.guiText.enabled = false;
			option_gui_text.gameObject.guiText.enabled = false;
			level_up_gui_text.gameObject.guiText.enabled = false;
			how_to_gui_text.gameObject.guiText.enabled = false;
			start_gui_text.gameObject.guiText.enabled = false;
			title_b_gui.gameObject.guiText.enabled = true;
			title_b_gui.guiText.text = cell_main.send_message;
		}
	}
	
	

	//title_gui_text create "_" from "" /////////////////////////
	public virtual IEnumerator cursor_blink() 
	{
		// One blink lasts two seconds: the title keeps its current cursor for a second, shows an
		// underscore for a second, then loses it again.
		yield return new WaitForSeconds(1);
		title_cursor = "_";
		title_gui_text.guiText.text = text_1+title_cursor;
		yield return new WaitForSeconds(1);
		title_cursor = "";
		title_gui_text.guiText.text = text_1+title_cursor;
		// Clearing the flag last lets Update start the next blink on the following frame. The
		// cycle therefore repeats every two seconds plus at most one frame.
		cursor_blinking = false;
    }
	
	//touch and mouse contorl ////////////////////////////////////
	public virtual void Update () 
	{
		// cursor_blinking is set in the same frame the coroutine starts, so only one blink
		// coroutine runs at a time.
		if(cursor_blinking == false)
		{
			StartCoroutine(cursor_blink());
			cursor_blinking = true;
		}
		
		// Only the first touch is examined, and only in its Began phase. A finger that is held or
		// moved triggers one checkTouch, and other fingers are ignored.
		if (platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android) 
		{
			if (Input.touchCount > 0) 
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				StartCoroutine(checkTouch(Input.GetTouch(0).position));
			}
		}
		else if (platform == RuntimePlatform.WindowsEditor)
		{
			// GetMouseButtonDown is true only in the frame the button goes down, so each click
			// gives one checkTouch. Every call starts a separate coroutine, so a handler that is
			// waiting can overlap with a later tap.
			if (Input.GetMouseButtonDown(0))
			StartCoroutine(checkTouch(Input.mousePosition));
		}
	}
	
	/// <summary>
	/// Writes defaults to cell_main and saves them. The defaults are no dead cells in either the
	/// count or the snapshot, no nutrients, every level at 1 and every timestamp at
	/// DateTime.MinValue. It also shows "ERROR!" in title_a and leaves Is_processing unchanged.
	/// </summary>
	public virtual void reset_save() ////  reset data from cs  /////
	{ 
		
		title_a_gui.gameObject.guiText.enabled = true;
		title_a_gui.guiText.text = "ERROR!";
		cell_main.cell_dead_Num = 0;
		cell_main.start_cell_dead_Num = 0;
		cell_main.cell_total_exp = 0;
		cell_main.cell_a_lv = 1;
		cell_main.cell_b_lv = 1;
		cell_main.cell_c_lv = 1;
		cell_main.cell_d_lv = 1;
		cell_main.cell_e_lv = 1;
		cell_main.cell_f_lv = 1;
		cell_main.datetime = DateTime.MinValue;
		cell_main.datetime_cell_a = DateTime.MinValue;
		cell_main.datetime_cell_b = DateTime.MinValue;
		cell_main.datetime_cell_c = DateTime.MinValue;
		cell_main.datetime_cell_d = DateTime.MinValue;
		cell_main.datetime_cell_e = DateTime.MinValue;
		cell_main.datetime_cell_f = DateTime.MinValue;
		save_load.gameObject.SendMessage("saving");
	}
	
	//touch buttons //////////////////////////////
	public virtual IEnumerator checkTouch(Vector3 pos )
	{
		// Check if finger is over a collider
		Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
		// The screen position is converted to world space through Camera.main, and only x and y
		// are kept for the 2D overlap test.
		Vector2 touchPos = new Vector2(wp.x, wp.y);
		// OverlapPoint returns a single collider, so when buttons overlap only one of them
		// responds to a tap.
		Collider2D hit = Physics2D.OverlapPoint(touchPos);
		// Every branch below is a separate if, tested in order against the hit object's current
		// name. A branch that renames the hit object changes what later tests see: confirming
		// cell_a_yes renames that button to "yes", so none of the later yes tests match. A branch
		// that yields resumes the rest of the chain after its wait.
		if(hit)
		{
			Debug.Log(hit.transform.gameObject.name);
			// The tap sound plays for any collider hit, including taps that the lock then ignores.
			touch_sound.gameObject.audio.Play();
			if(hit.transform.gameObject.name == "test_post")///////////////////////////) 
			facebook.gameObject.SendMessage("delete_post_score");
			// The training stage is loaded additively, so this menu scene and its objects stay
			// loaded beside it. The ad is destroyed first. This branch does not test
			// Is_processing.
			if(hit.transform.gameObject.name == "to_training_zone")
			{
				admob.gameObject.SendMessage("DestroyAd");
				Application.LoadLevelAdditive("training_stage");
			}
			// Flips cell_main.animation_off and saves it. It then switches both clips and the
			// button texture to match, giving the same state Start sets on the next launch.
			if(hit.transform.gameObject.name == "animation_off" && Is_processing != true)
			{
				if(cell_main.animation_off == false)
				{
					cell_main.animation_off = true;
					save_load.gameObject.SendMessage("saving");
					cell_move.wrapMode = WrapMode.Once;
					cell_move_fast.wrapMode = WrapMode.Once;
					animation_btn.gameObject.renderer.material.mainTexture = animation_off_texture;
				}
				else if(cell_main.animation_off == true)
				{
					cell_main.animation_off = false;
					save_load.gameObject.SendMessage("saving");
					cell_move.wrapMode = WrapMode.Loop;
					cell_move_fast.wrapMode = WrapMode.Loop;
					animation_btn.gameObject.renderer.material.mainTexture = animation_on_texture;
				}
			}
			
			
			// Inviting requires login. When logged in, the lock is taken and the Facebook object
			// continues the flow; otherwise only the not-logged-in text appears and the lock stays
			// free.
			if(hit.transform.gameObject.name == "invite_friend" && Is_processing != true) 
			{
				if(cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("yes_to_invite");
				}
				else if(cell_main.Islogin == false)title_a_gui.guiText.text = text_17;
				
			}
			// Asking friends checks the snapshot start_cell_dead_Num, not cell_dead_Num. Example:
			// with 2 dead cells, one of them replenished, both values are 1 and the request goes
			// out. With none left, text_22 is shown instead.
			if(hit.transform.gameObject.name == "FBaskfor" && Is_processing != true) 
			{
				if(cell_main.Islogin == true)
				{
					if(cell_main.start_cell_dead_Num > 0)
					{
						Is_processing = true;
						facebook.gameObject.SendMessage("askfor");
					}
					else if(cell_main.start_cell_dead_Num <= 0)title_a_gui.guiText.text = text_22;
				}
				else if(cell_main.Islogin == false)title_a_gui.guiText.text = text_17;
				
			}
			// Toggles between 0 and 1 and saves before relabelling. A stored value outside 0 and 1
			// matches neither branch, so the tap only reruns reset_language.
			if(hit.transform.gameObject.name == "change_language" && Is_processing != true)
			{
				if(cell_main.language == 0)
				{
					cell_main.language = 1;
					save_load.gameObject.SendMessage("saving");
					change_language_btn.gameObject.renderer.material.mainTexture = change_language_chi;
				}
				else if(cell_main.language == 1)
				{
					cell_main.language = 0;
					save_load.gameObject.SendMessage("saving");
					change_language_btn.gameObject.renderer.material.mainTexture = change_language_eng;
				}
				reset_language();
			}
			// When already logged in, only the is-login text is shown and no second login is
			// started.
			if(hit.transform.gameObject.name == "FBlogin" && Is_processing != true) 
			{
				if(cell_main.Islogin == true)title_a_gui.guiText.text = text_21;
				else if(cell_main.Islogin == false)
				facebook.gameObject.SendMessage("CallFBLogin");
			}
			// The score screen holds the lock until return_FBscore clears it.
			if(hit.transform.gameObject.name == "FBscore" && Is_processing != true) 
			{
				if(cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("Call_Scores");
				}
				else if(cell_main.Islogin == false)title_a_gui.guiText.text = text_17;
				
			}
			// This branch has no lock test because it is the way out of the score screen. It
			// empties the shared friend string and its label, hides the return button, shows
			// title_a again and releases the lock.
			if(hit.transform.gameObject.name == "return_FBscore") {
				cell_main.all_my_friend_list = "";
				all_friend_list.guiText.text = "";
				fbscore_return_to_menu.gameObject.SetActive(false);
				title_a_gui.gameObject.guiText.enabled = true ;
				Is_processing = false ;
			}
			
			// Moves the camera to the ready region and hides the main labels. reset_language runs
			// first so that text_2 matches the current language.
			if(hit.transform.gameObject.name == "start" && Is_processing != true) {
				reset_language();
				move_cam.gameObject.SendMessage("start");
				title_gui_text.gameObject.guiText.enabled = false ;
				option_gui_text.gameObject.guiText.enabled = false ;
				level_up_gui_text.gameObject.guiText.enabled = false ;
				how_to_gui_text.gameObject.guiText.enabled = false ;
				start_gui_text.gameObject.guiText.enabled = false ;
				title_a_gui.gameObject.guiText.enabled = true ;
				title_a_gui.guiText.text = text_2 ;
				ready_region.gameObject.SendMessage("reset_language");
				ready_region.gameObject.SendMessage("reset");
				level_up_region.gameObject.SendMessage("reset");
			}
			// Unlike to_training_zone, this path tests the lock, so an open replenish dialog
			// blocks starting the stage.
			if(hit.transform.gameObject.name == "go" && Is_processing != true) 
			{
				
				admob.gameObject.SendMessage("DestroyAd");
				
				// The snapshot is retaken right before the stage loads; a replenishment lowered
				// cell_dead_Num as well, so it is kept.
				cell_main.start_cell_dead_Num = cell_main.cell_dead_Num;
				Application.LoadLevelAdditive("main_stage");
			}
			// Opens the manual region. The how_to_play region is told to relabel, and the level-up
			// region is reset.
			if(hit.transform.gameObject.name == "how_to_play" && Is_processing != true) {
				move_cam.gameObject.SendMessage("how_to_play");
				title_gui_text.gameObject.guiText.enabled = false ;
				option_gui_text.gameObject.guiText.enabled = false ;
				level_up_gui_text.gameObject.guiText.enabled = false ;
				how_to_gui_text.gameObject.guiText.enabled = false ;
				start_gui_text.gameObject.guiText.enabled = false ;
				how_to_play_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
			}
			// The eight next buttons step through the manual pages in a ring: nexts0 to nexts6
			// each advance one page, and nexts7 returns to page 0. They are not lock-gated.
			if(hit.transform.gameObject.name == "nexts0")how_to_play_region.gameObject.SendMessage("how_s1");
			if(hit.transform.gameObject.name == "nexts1")how_to_play_region.gameObject.SendMessage("how_s2");
			if(hit.transform.gameObject.name == "nexts2")how_to_play_region.gameObject.SendMessage("how_s3");
			if(hit.transform.gameObject.name == "nexts3")how_to_play_region.gameObject.SendMessage("how_s4");
			if(hit.transform.gameObject.name == "nexts4")how_to_play_region.gameObject.SendMessage("how_s5");
			if(hit.transform.gameObject.name == "nexts5")how_to_play_region.gameObject.SendMessage("how_s6");
			if(hit.transform.gameObject.name == "nexts6")how_to_play_region.gameObject.SendMessage("how_s7");
			if(hit.transform.gameObject.name == "nexts7")how_to_play_region.gameObject.SendMessage("how_s0");
			// Shows the level-up region with the nutrient total in title_a, formed from text_8
			// plus cell_total_exp, for example "Nutrients   120".
			if(hit.transform.gameObject.name == "level_up" && Is_processing != true) 
			{
				move_cam.gameObject.SendMessage("level_up");
				title_gui_text.gameObject.guiText.enabled = false ;
				option_gui_text.gameObject.guiText.enabled = false ;
				level_up_gui_text.gameObject.guiText.enabled = false ;
				how_to_gui_text.gameObject.guiText.enabled = false ;
				start_gui_text.gameObject.guiText.enabled = false ;
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				title_a_gui.gameObject.guiText.enabled = true ;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
			}
			// The options button moves the camera with the "send" message and shows text_4 as the
			// region title.
			if(hit.transform.gameObject.name == "option" && Is_processing != true) {
				move_cam.gameObject.SendMessage("send");
				title_gui_text.gameObject.guiText.enabled = false ;
				option_gui_text.gameObject.guiText.enabled = false ;
				level_up_gui_text.gameObject.guiText.enabled = false ;
				how_to_gui_text.gameObject.guiText.enabled = false ;
				start_gui_text.gameObject.guiText.enabled = false ;
				title_a_gui.gameObject.guiText.enabled = true ;
				title_a_gui.guiText.text = text_4 ;
				level_up_region.gameObject.SendMessage("reset");
			}
			// Returns to the main menu. It takes the lock, moves the camera back, restores the
			// main labels and tells every region to return. On this path the lock is released only
			// through reset_btn, which runs when logged out after a game has been loaded. When
			// logged in, start_accept is sent to the Facebook object instead.
			if(hit.transform.gameObject.name == "reset" && Is_processing != true) {
				Is_processing = true ;
				move_cam.gameObject.SendMessage("reset");
				title_gui_text.gameObject.guiText.enabled = true ;
				option_gui_text.gameObject.guiText.enabled = true ;
				level_up_gui_text.gameObject.guiText.enabled = true ;
				how_to_gui_text.gameObject.guiText.enabled = true ;
				start_gui_text.gameObject.guiText.enabled = true ;
				title_a_gui.gameObject.guiText.enabled = false ;
				ready_region.gameObject.SendMessage("return_menu");
				how_to_play_region.gameObject.SendMessage("return_menu");
				level_up_region.gameObject.SendMessage("return_menu");
				level_up_region.gameObject.SendMessage("reset");
				
				if(cell_main.Islogin == true)
				facebook.gameObject.SendMessage("start_accept");
				else if(cell_main.Islogin == false && cell_main.IsGameLoadonce == true)
				reset_btn();
			}
			if(hit.transform.gameObject.name == "reset_save" && Is_processing != true)
			{
				reset_save();
			}
			
			// Forwards the answer to the Facebook object, then hides both prompt kinds that
			// start_accept may have shown. This branch has no lock test.
			if(hit.transform.gameObject.name == "yes_to_request")
			{
				//////// yes to request ////////
				facebook.gameObject.SendMessage("yes_to_request");
				
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				send_to_yes_btn.gameObject.SetActive(false);
				request_btn.gameObject.SetActive(false);
			}
			// Hides only the request button and the confirm labels; send_to_yes_btn is left as it
			// is.
			if(hit.transform.gameObject.name == "cancel_request")
			{
				//////// cancel to request ////////
				facebook.gameObject.SendMessage("cancel_request");
				
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				request_btn.gameObject.SetActive(false);
			}
			
			// Closes the replenish dialog without spending anything. Borders get origen_color
			// back, the ready region is reset, and the lock taken by start_cell_dead is released.
			if(hit.transform.gameObject.name == "cancel_cell_dead")
			{
				ready_confirm.gameObject.SetActive(false);
				ready_region.gameObject.SendMessage("reset_language");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				ready_region.gameObject.SendMessage("reset");
				Is_processing = false;
				title_a_gui.guiText.text = text_2 ;
			}
			// The replenish dialog opens only with at least one dead cell and at least 50
			// nutrients. Examples: 2 dead and 40 nutrients shows text_18; 0 dead shows text_22
			// whatever the nutrients; 1 dead and 50 nutrients opens the dialog and takes the lock.
			if(hit.transform.gameObject.name == "start_cell_dead" && Is_processing != true)
			{
				if(cell_main.cell_dead_Num > 0 && cell_main.cell_total_exp >= 50)
				{
					Is_processing = true;
					ready_confirm.gameObject.SetActive(true);
					ready_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_9 ;
				}
				else if(cell_main.cell_dead_Num <= 0)
				{
					title_a_gui.guiText.text = text_22 ;
				}
				else if(cell_main.cell_dead_Num > 0 && cell_main.cell_total_exp < 50)
				{
					title_a_gui.guiText.text = text_18 ;
				}
			}
			// Spends 50 nutrients and removes one dead cell from the count and its snapshot. The 1 s wait keeps
			// input locked until the save is sent, so the dialog cannot be reopened in between.
			if(hit.transform.gameObject.name == "confirm_cell_dead")
			{
				// Example: 3 dead cells and 120 nutrients leave 2 dead cells and 70 nutrients,
				// with the snapshot also lowered by one.
				cell_main.start_cell_dead_Num = cell_main.start_cell_dead_Num - 1;
				cell_main.cell_dead_Num = cell_main.cell_dead_Num - 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - 50;
				ready_region.gameObject.SendMessage("reset");
				ready_confirm.gameObject.SetActive(false);
				ready_region.gameObject.SendMessage("reset_language");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				yield return new WaitForSeconds(1);
				save_load.gameObject.SendMessage("saving");
				Is_processing = false;
				title_a_gui.guiText.text = text_2 ;
			}
			// Closes the level-up dialog. It renames the dialog buttons back to "yes" and
			// "cancel", whitens all six cell buttons (which covers whichever one the opener
			// reddened), restores the borders and shows the current nutrients.
			if(hit.transform.gameObject.name == "cancel_level_up")
			{
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				level_up_yes_btn.gameObject.name = "yes";
				level_up_no_btn.gameObject.name = "cancel";
				level_up_btn.gameObject.SetActive(false);
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				cell_a_btn.gameObject.renderer.material.color = Color.white;
				cell_b_btn.gameObject.renderer.material.color = Color.white;
				cell_c_btn.gameObject.renderer.material.color = Color.white;
				cell_d_btn.gameObject.renderer.material.color = Color.white;
				cell_e_btn.gameObject.renderer.material.color = Color.white;
				cell_f_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			
			
			// A tap on a cell has four outcomes. At levels 1 and 2 with nutrients at or above
			// level_up.cell_a_need_points, the upgrade dialog opens with yes renamed "cell_a_yes"
			// and no renamed "cancel_level_up", so the next tap lands in the matching branch. At
			// level 3 and above, when logged in with nutrients at or above cell_main.cell_send, a
			// Facebook send starts. Otherwise a shortage text or a login prompt appears.
			if(hit.transform.gameObject.name == "cell_a" && Is_processing != true)
			{
				if(cell_main.cell_a_lv < 3 && cell_main.cell_total_exp >= level_up.cell_a_need_points)
				{
					Is_processing = true;
					level_up_btn.gameObject.SetActive(true);
					level_up_yes_btn.gameObject.name = "cell_a_yes";
					level_up_no_btn.gameObject.name = "cancel_level_up";
					level_up_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					cell_a_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_10 ;
				}
				else if(cell_main.cell_a_lv > 2 && cell_main.cell_total_exp >= cell_main.cell_send && cell_main.Islogin == true)
				{
					// Tags the send with this cell's id and data string and hides title_a. One
					// second after start_send, it copies cell_main.all_my_friend_list into the
					// list label and shows the pager. The lock stays set until cancel_send or a
					// return_to_menu method clears it.
					Is_processing = true;
					facebook.gameObject.SendMessage("start_send");
					cell_main.object_id = "OBJECT_ID_A";
					cell_main.object_data = "T-192";
					cell_a_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					title_a_gui.gameObject.guiText.enabled = false ;
					level_up_region.gameObject.SendMessage("return_menu");
					// While this coroutine waits, later taps still run their own checkTouch. The
					// lock keeps the gated buttons inactive meanwhile.
					yield return new WaitForSeconds(1);
					all_friend_list.guiText.text = cell_main.all_my_friend_list;
					up_down_btn.gameObject.SetActive(true);
				}
				else if(cell_main.cell_a_lv < 3 && cell_main.cell_total_exp < level_up.cell_a_need_points)
				title_a_gui.guiText.text = text_18 ;
				else if(cell_main.cell_a_lv > 2 && cell_main.cell_total_exp < cell_main.cell_send && cell_main.Islogin == true)
				title_a_gui.guiText.text = text_23 ;
				else if(cell_main.cell_a_lv > 2 && cell_main.Islogin == false)
				{
					// Logged out at level 3 or above: the login starts and the lock is taken. In
					// the shown code, reset_btn or a return method is what releases it.
					title_a_gui.guiText.text = text_17 ;
					facebook.gameObject.SendMessage("CallFBLogin");
					Is_processing = true ;
				}
			}
			if(hit.transform.gameObject.name == "cell_a_yes") 
			{
				// Applies the upgrade: the timer is set to one hour from now, the level rises by
				// one, the cost is deducted and the result is saved. Example: level 2 with 150
				// nutrients and a cost of 100 becomes level 3 with 50. The region is then reset,
				// the yes button is renamed back to "yes" and the lock is released.
				dt = System.DateTime.Now;
				cell_main.datetime_cell_a = dt.AddHours(1);
				cell_main.cell_a_lv = cell_main.cell_a_lv + 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - level_up.cell_a_need_points;
				save_load.gameObject.SendMessage("saving");
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				level_up_yes_btn.gameObject.name = "yes";
				level_up_btn.gameObject.SetActive(false);
				cell_a_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			// Same four-way choice as cell_a, using cell_b's level, cost and "cell_b_yes" name.
			// The upgrade prompt is text_11, and the send payload is OBJECT_ID_B with GA-28.
			if(hit.transform.gameObject.name == "cell_b" && Is_processing != true)
			{
				if(cell_main.cell_b_lv < 3 && cell_main.cell_total_exp >= level_up.cell_b_need_points)
				{
					Is_processing = true;
					level_up_btn.gameObject.SetActive(true);
					level_up_yes_btn.gameObject.name = "cell_b_yes";
					level_up_no_btn.gameObject.name = "cancel_level_up";
					level_up_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					cell_b_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_11 ;
				}
				else if(cell_main.cell_b_lv > 2 && cell_main.cell_total_exp >= cell_main.cell_send && cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("start_send");
					cell_main.object_id = "OBJECT_ID_B";
					cell_main.object_data = "GA-28";
					cell_b_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					title_a_gui.gameObject.guiText.enabled = false ;
					level_up_region.gameObject.SendMessage("return_menu");
					yield return new WaitForSeconds(1);
					all_friend_list.guiText.text = cell_main.all_my_friend_list;
					up_down_btn.gameObject.SetActive(true);
				}
				else if(cell_main.cell_b_lv < 3 && cell_main.cell_total_exp < level_up.cell_b_need_points)
				title_a_gui.guiText.text = text_18 ;
				else if(cell_main.cell_b_lv > 2 && cell_main.cell_total_exp < cell_main.cell_send && cell_main.Islogin == true)
				title_a_gui.guiText.text = text_23 ;
				else if(cell_main.cell_b_lv > 2 && cell_main.Islogin == false)
				{
					title_a_gui.guiText.text = text_17 ;
					facebook.gameObject.SendMessage("CallFBLogin");
					Is_processing = true ;
				}
			}
			if(hit.transform.gameObject.name == "cell_b_yes") 
			{
				// Same steps as cell_a_yes, applied to datetime_cell_b, cell_b_lv and cell_b's
				// cost.
				dt = System.DateTime.Now;
				cell_main.datetime_cell_b = dt.AddHours(1);
				cell_main.cell_b_lv = cell_main.cell_b_lv + 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - level_up.cell_b_need_points;
				save_load.gameObject.SendMessage("saving");
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				level_up_yes_btn.gameObject.name = "yes";
				level_up_btn.gameObject.SetActive(false);
				cell_b_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			// Same four-way choice as cell_a, using cell_c's level, cost and "cell_c_yes" name.
			// The upgrade prompt is text_12, and the send payload is OBJECT_ID_C with V-559.
			if(hit.transform.gameObject.name == "cell_c" && Is_processing != true)
			{
				if(cell_main.cell_c_lv < 3 && cell_main.cell_total_exp >= level_up.cell_c_need_points)
				{
					Is_processing = true;
					level_up_btn.gameObject.SetActive(true);
					level_up_yes_btn.gameObject.name = "cell_c_yes";
					level_up_no_btn.gameObject.name = "cancel_level_up";
					level_up_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					cell_c_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_12 ;
				}
				else if(cell_main.cell_c_lv > 2 && cell_main.cell_total_exp >= cell_main.cell_send && cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("start_send");
					cell_main.object_id = "OBJECT_ID_C";
					cell_main.object_data = "V-559";
					cell_c_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					title_a_gui.gameObject.guiText.enabled = false ;
					level_up_region.gameObject.SendMessage("return_menu");
					yield return new WaitForSeconds(1);
					all_friend_list.guiText.text = cell_main.all_my_friend_list;
					up_down_btn.gameObject.SetActive(true);
				}
				else if(cell_main.cell_c_lv < 3 && cell_main.cell_total_exp < level_up.cell_c_need_points)
				title_a_gui.guiText.text = text_18 ;
				else if(cell_main.cell_c_lv > 2 && cell_main.cell_total_exp < cell_main.cell_send && cell_main.Islogin == true)
				title_a_gui.guiText.text = text_23 ;
				else if(cell_main.cell_c_lv > 2 && cell_main.Islogin == false)
				{
					title_a_gui.guiText.text = text_17 ;
					facebook.gameObject.SendMessage("CallFBLogin");
					Is_processing = true ;
				}
			}
			if(hit.transform.gameObject.name == "cell_c_yes") 
			{
				// Same steps as cell_a_yes, applied to datetime_cell_c, cell_c_lv and cell_c's
				// cost.
				dt = System.DateTime.Now;
				cell_main.datetime_cell_c = dt.AddHours(1);
				cell_main.cell_c_lv = cell_main.cell_c_lv + 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - level_up.cell_c_need_points;
				save_load.gameObject.SendMessage("saving");
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				level_up_yes_btn.gameObject.name = "yes";
				level_up_btn.gameObject.SetActive(false);
				cell_c_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			// Same four-way choice as cell_a, using cell_d's level, cost and "cell_d_yes" name.
			// The upgrade prompt is text_13, and the send payload is OBJECT_ID_D with KQN-1.
			if(hit.transform.gameObject.name == "cell_d" && Is_processing != true)
			{
				if(cell_main.cell_d_lv < 3 && cell_main.cell_total_exp >= level_up.cell_d_need_points)
				{
					Is_processing = true;
					level_up_btn.gameObject.SetActive(true);
					level_up_yes_btn.gameObject.name = "cell_d_yes";
					level_up_no_btn.gameObject.name = "cancel_level_up";
					level_up_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					cell_d_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_13 ;
				}
				else if(cell_main.cell_d_lv > 2 && cell_main.cell_total_exp >= cell_main.cell_send && cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("start_send");
					cell_main.object_id = "OBJECT_ID_D";
					cell_main.object_data = "KQN-1";
					cell_d_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					title_a_gui.gameObject.guiText.enabled = false ;
					level_up_region.gameObject.SendMessage("return_menu");
					yield return new WaitForSeconds(1);
					all_friend_list.guiText.text = cell_main.all_my_friend_list;
					up_down_btn.gameObject.SetActive(true);
				}
				else if(cell_main.cell_d_lv < 3 && cell_main.cell_total_exp < level_up.cell_d_need_points)
				title_a_gui.guiText.text = text_18 ;
				else if(cell_main.cell_d_lv > 2 && cell_main.cell_total_exp < cell_main.cell_send && cell_main.Islogin == true)
				title_a_gui.guiText.text = text_23 ;
				else if(cell_main.cell_d_lv > 2 && cell_main.Islogin == false)
				{
					title_a_gui.guiText.text = text_17 ;
					facebook.gameObject.SendMessage("CallFBLogin");
					Is_processing = true ;
				}
			}
			if(hit.transform.gameObject.name == "cell_d_yes") 
			{
				// Same steps as cell_a_yes, applied to datetime_cell_d, cell_d_lv and cell_d's
				// cost.
				dt = System.DateTime.Now;
				cell_main.datetime_cell_d = dt.AddHours(1);
				cell_main.cell_d_lv = cell_main.cell_d_lv + 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - level_up.cell_d_need_points;
				save_load.gameObject.SendMessage("saving");
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				level_up_yes_btn.gameObject.name = "yes";
				level_up_btn.gameObject.SetActive(false);
				cell_d_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			// Same four-way choice as cell_a, using cell_e's level, cost and "cell_e_yes" name.
			// The upgrade prompt is text_14, and the send payload is OBJECT_ID_E with Y-265.
			if(hit.transform.gameObject.name == "cell_e" && Is_processing != true)
			{
				if(cell_main.cell_e_lv < 3 && cell_main.cell_total_exp >= level_up.cell_e_need_points)
				{
					Is_processing = true;
					level_up_btn.gameObject.SetActive(true);
					level_up_yes_btn.gameObject.name = "cell_e_yes";
					level_up_no_btn.gameObject.name = "cancel_level_up";
					level_up_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					cell_e_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_14 ;
				}
				else if(cell_main.cell_e_lv > 2 && cell_main.cell_total_exp >= cell_main.cell_send && cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("start_send");
					cell_main.object_id = "OBJECT_ID_E";
					cell_main.object_data = "Y-265";
					cell_e_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					title_a_gui.gameObject.guiText.enabled = false ;
					level_up_region.gameObject.SendMessage("return_menu");
					yield return new WaitForSeconds(1);
					all_friend_list.guiText.text = cell_main.all_my_friend_list;
					up_down_btn.gameObject.SetActive(true);
				}
				else if(cell_main.cell_e_lv < 3 && cell_main.cell_total_exp < level_up.cell_e_need_points)
				title_a_gui.guiText.text = text_18 ;
				else if(cell_main.cell_e_lv > 2 && cell_main.cell_total_exp < cell_main.cell_send && cell_main.Islogin == true)
				title_a_gui.guiText.text = text_23 ;
				else if(cell_main.cell_e_lv > 2 && cell_main.Islogin == false)
				{
					title_a_gui.guiText.text = text_17 ;
					facebook.gameObject.SendMessage("CallFBLogin");
					Is_processing = true ;
				}
			}
			if(hit.transform.gameObject.name == "cell_e_yes") 
			{
				// Same steps as cell_a_yes, applied to datetime_cell_e, cell_e_lv and cell_e's
				// cost.
				dt = System.DateTime.Now;
				cell_main.datetime_cell_e = dt.AddHours(1);
				cell_main.cell_e_lv = cell_main.cell_e_lv + 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - level_up.cell_e_need_points;
				save_load.gameObject.SendMessage("saving");
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				level_up_yes_btn.gameObject.name = "yes";
				level_up_btn.gameObject.SetActive(false);
				cell_e_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			// Same four-way choice as cell_a, using cell_f's level, cost and "cell_f_yes" name.
			// The upgrade prompt is text_15, and the send payload is OBJECT_ID_F with BX-76.
			if(hit.transform.gameObject.name == "cell_f" && Is_processing != true)
			{
				if(cell_main.cell_f_lv < 3 && cell_main.cell_total_exp >= level_up.cell_f_need_points)
				{
					Is_processing = true;
					level_up_btn.gameObject.SetActive(true);
					level_up_yes_btn.gameObject.name = "cell_f_yes";
					level_up_no_btn.gameObject.name = "cancel_level_up";
					level_up_region.gameObject.SendMessage("return_menu");
					confirm_gui_text_1.gameObject.guiText.enabled = true;
					confirm_gui_text_2.gameObject.guiText.enabled = true;
					cell_f_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					
					title_a_gui.guiText.text = text_15 ;
				}
				else if(cell_main.cell_f_lv > 2 && cell_main.cell_total_exp >= cell_main.cell_send && cell_main.Islogin == true)
				{
					Is_processing = true;
					facebook.gameObject.SendMessage("start_send");
					cell_main.object_id = "OBJECT_ID_F";
					cell_main.object_data = "BX-76";
					cell_f_btn.gameObject.renderer.material.color = Color.red;
					foreach(GameObject go in cell_border)
					go.gameObject.renderer.material.color = new Color(0.4f,0.1f,0.3f,0.9f);
					title_a_gui.gameObject.guiText.enabled = false ;
					level_up_region.gameObject.SendMessage("return_menu");
					yield return new WaitForSeconds(1);
					all_friend_list.guiText.text = cell_main.all_my_friend_list;
					up_down_btn.gameObject.SetActive(true);
				}
				else if(cell_main.cell_f_lv < 3 && cell_main.cell_total_exp < level_up.cell_f_need_points)
				title_a_gui.guiText.text = text_18 ;
				else if(cell_main.cell_f_lv > 2 && cell_main.cell_total_exp < cell_main.cell_send && cell_main.Islogin == true)
				title_a_gui.guiText.text = text_23 ;
				else if(cell_main.cell_f_lv > 2 && cell_main.Islogin == false)
				{
					title_a_gui.guiText.text = text_17 ;
					facebook.gameObject.SendMessage("CallFBLogin");
					Is_processing = true ;
				}
			}
			if(hit.transform.gameObject.name == "cell_f_yes") 
			{
				// Same steps as cell_a_yes, applied to datetime_cell_f, cell_f_lv and cell_f's
				// cost.
				dt = System.DateTime.Now;
				cell_main.datetime_cell_f = dt.AddHours(1);
				cell_main.cell_f_lv = cell_main.cell_f_lv + 1;
				cell_main.cell_total_exp = cell_main.cell_total_exp - level_up.cell_f_need_points;
				save_load.gameObject.SendMessage("saving");
				level_up_region.gameObject.SendMessage("reset_language");
				level_up_region.gameObject.SendMessage("reset");
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				level_up_yes_btn.gameObject.name = "yes";
				level_up_btn.gameObject.SetActive(false);
				cell_f_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
				Is_processing = false;
			}
			
			// Abandons a send at either stage. It clears the chosen friend and the object id and
			// data, renames the dialog buttons to their defaults, hides the dialog and pager,
			// resets the page to 0, whitens every cell and border, re-enables the list label and
			// releases the lock.
			if(hit.transform.gameObject.name == "cancel_send")
			{
				cell_main.ready_to_send_id = "";
				cell_main.object_id = "";
				cell_main.object_data = "";
				level_up_yes_btn.gameObject.name = "yes";
				level_up_no_btn.gameObject.name = "cancel";
				level_up_btn.gameObject.SetActive(false);
				up_down_btn.gameObject.SetActive(false);
				go_to_page = 0;
				confirm_gui_text_1.gameObject.guiText.enabled = false;
				confirm_gui_text_2.gameObject.guiText.enabled = false;
				title_a_gui.gameObject.guiText.enabled = true ;
				level_up_region.gameObject.SendMessage("reset_language");
				cell_a_btn.gameObject.renderer.material.color = Color.white;
				cell_b_btn.gameObject.renderer.material.color = Color.white;
				cell_c_btn.gameObject.renderer.material.color = Color.white;
				cell_d_btn.gameObject.renderer.material.color = Color.white;
				cell_e_btn.gameObject.renderer.material.color = Color.white;
				cell_f_btn.gameObject.renderer.material.color = Color.white;
				foreach(GameObject go in cell_border)
				go.gameObject.renderer.material.color = origen_color;
				
				all_friend_list.guiText.enabled = true;
				level_up_region.gameObject.SendMessage("reset");
				Is_processing = false;
				
			}
			// Forwards the confirmed send to the Facebook object. This branch leaves the dialog,
			// the lock and the labels as they are.
			if(hit.transform.gameObject.name == "cell_yes_send") 
			{
				facebook.gameObject.SendMessage("yes_to_send");
				
			}
			if(hit.transform.gameObject.name == "invite_yes_send") 
			{
				facebook.gameObject.SendMessage("yes_to_invite");
				
			}
//--------------------------------------------set friend send btn --------------------------------------			
			if(hit.transform.gameObject.tag == "send_btn") 
			{
				cell_main.ready_to_send_id = hit.transform.gameObject.name;
				Destroy(container.gameObject);
				cell_main.all_my_friend_list = "";
				all_friend_list.guiText.text = cell_main.all_my_friend_list;
				Vector3 local_vect = all_friend_list.gameObject.transform.position;
		        local_vect.y = 0.98f;
		        all_friend_list.gameObject.transform.position = local_vect;
			    up_down_btn.gameObject.SetActive(false);
			    go_to_page = 0;
			    level_up_btn.gameObject.SetActive(true);
				level_up_yes_btn.gameObject.name = "cell_yes_send";
				level_up_no_btn.gameObject.name = "cancel_send";
				confirm_gui_text_1.gameObject.guiText.enabled = true;
				confirm_gui_text_2.gameObject.guiText.enabled = true;
			}
			
			// Scrolls back one page by lowering the container 6.9 units, the reverse of down_btn.
			// At page 0 it does nothing.
			if(hit.transform.gameObject.name == "up_btn" && go_to_page > 0) 
			{
				Vector3 local_vect = container.gameObject.transform.position;
		        local_vect.y = local_vect.y - 6.9f;
		        container.gameObject.transform.position = local_vect;
				go_to_page = go_to_page - 1;
			}
			// Down stops at the last page, container_count - 1, and does nothing when there is one
			// page or fewer. With 3 pages, page can reach 2.
			if(hit.transform.gameObject.name == "down_btn" && container_count > 1 && container_count > go_to_page + 1) 
			{
				Vector3 local_vect = container.gameObject.transform.position;
		        local_vect.y = local_vect.y + 6.9f;
		        container.gameObject.transform.position = local_vect;
				go_to_page = go_to_page + 1;
			}
			
		}
	}
	
	/// <summary>
	/// Full reset after a send. It clears the send ids, restores the dialog button names, hides the
	/// dialog and pager, whitens cells and borders, shows the nutrient total in title_a, re-enables
	/// the list label and releases the lock.
	/// </summary>
	public virtual void return_to_menu()
	{
		cell_main.ready_to_send_id = "";
		cell_main.object_id = "";
		cell_main.object_data = "";
		level_up_yes_btn.gameObject.name = "yes";
		level_up_no_btn.gameObject.name = "cancel";
		level_up_btn.gameObject.SetActive(false);
		up_down_btn.gameObject.SetActive(false);
		go_to_page = 0;
		confirm_gui_text_1.gameObject.guiText.enabled = false;
		confirm_gui_text_2.gameObject.guiText.enabled = false;
		title_a_gui.gameObject.guiText.enabled = true ;
		title_a_gui.guiText.text = text_8 + cell_main.cell_total_exp.ToString();
		level_up_region.gameObject.SendMessage("reset_language");
		cell_a_btn.gameObject.renderer.material.color = Color.white;
		cell_b_btn.gameObject.renderer.material.color = Color.white;
		cell_c_btn.gameObject.renderer.material.color = Color.white;
		cell_d_btn.gameObject.renderer.material.color = Color.white;
		cell_e_btn.gameObject.renderer.material.color = Color.white;
		cell_f_btn.gameObject.renderer.material.color = Color.white;
		foreach(GameObject go in cell_border)
		go.gameObject.renderer.material.color = origen_color;
		
		level_up_region.gameObject.SendMessage("reset");
		all_friend_list.guiText.enabled = true;
		
		Is_processing = false;
	}
	
	/// <summary>
	/// Same reset as return_to_menu, except that title_a shows text_5 instead of the nutrient
	/// total.
	/// </summary>
	public virtual void return_to_menu_no_friend()
	{
		cell_main.ready_to_send_id = "";
		cell_main.object_id = "";
		cell_main.object_data = "";
		level_up_yes_btn.gameObject.name = "yes";
		level_up_no_btn.gameObject.name = "cancel";
		level_up_btn.gameObject.SetActive(false);
		up_down_btn.gameObject.SetActive(false);
		go_to_page = 0;
		confirm_gui_text_1.gameObject.guiText.enabled = false;
		confirm_gui_text_2.gameObject.guiText.enabled = false;
		title_a_gui.gameObject.guiText.enabled = true ;
		title_a_gui.guiText.text = text_5;
		level_up_region.gameObject.SendMessage("reset_language");
		cell_a_btn.gameObject.renderer.material.color = Color.white;
		cell_b_btn.gameObject.renderer.material.color = Color.white;
		cell_c_btn.gameObject.renderer.material.color = Color.white;
		cell_d_btn.gameObject.renderer.material.color = Color.white;
		cell_e_btn.gameObject.renderer.material.color = Color.white;
		cell_f_btn.gameObject.renderer.material.color = Color.white;
		foreach(GameObject go in cell_border)
		go.gameObject.renderer.material.color = origen_color;
		
		level_up_region.gameObject.SendMessage("reset");
		all_friend_list.guiText.enabled = true;
		
		Is_processing = false;
	}
	
	public virtual void find_container()
	{
		// The container is looked up by name each time this runs. It must exist and be active at
		// that moment, because childCount is read directly from the result.
		container = GameObject.Find("container");
		// One page for every five children, the last one partly filled. For example, 23 children
		// give 5 pages and 6 children give 2.
		container_count = (container.gameObject.transform.childCount + 4) / 5;
	}
	
	/// <summary>
	/// Puts the Facebook score list on screen. It copies the shared friend string into the list
	/// label, hides title_a and shows the return button that return_FBscore handles. The lock taken
	/// by FBscore stays set.
	/// </summary>
	public virtual void score_ready()
	{
		all_friend_list.guiText.text = cell_main.all_my_friend_list;
		title_a_gui.gameObject.guiText.enabled = false ;
		fbscore_return_to_menu.gameObject.SetActive(true);
	}
}
