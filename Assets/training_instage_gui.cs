/*
 * Handles input for the training scene. Awake resets cell_main's shared statics and removes the
 * start menu object and the ad. Start gathers the tagged cells, borders and GUI texts and applies
 * the shared font size, and Update turns taps or clicks into checkTouch calls. checkTouch finds
 * the 2D collider under the point and dispatches on its tag or name: cells get cell_collider,
 * borders raise cell_on_yellow, and redo and nexts1 to nexts7 are forwarded as messages to
 * how_to_play_region. On release every cell gets mousebuttonUp_reset and the borders shrink back.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class training_instage_gui : MonoBehaviour
{
	private cell_main csScript;
	
	/// <summary>
	/// This is read from Application.platform when the component is built. Update picks its input
	/// path from it, and platforms other than Android, iPhone and the Windows editor get no taps.
	/// </summary>
	public RuntimePlatform platform = Application.platform;
	
	public GameObject redo_btn;
	
	public GameObject move_cam;
	
	public GameObject[] cell;
	
	public GameObject[] cell_two;
	
	public GameObject[] cell_border;
	
	public GameObject[] cell_border_color;
	
	public GameObject how_to_play_region;
	
	public GameObject admob;
	
	public GameObject start_menu;
	
	public int redo;
	
	public GameObject[] gui_reset_font;
	
	private string text_1;
	
	private string text_2;
	
	public virtual void Awake() {
		csScript = this.GetComponent("cell_main") as cell_main;
		// These static values carry over from earlier scenes, so they are reset here before any
		// cell's Start reads them.
		cell_main.cell_combine_stop = false;
		cell_main.cell_combine_success = false;
		cell_main.infected = 0;
		cell_main.total_infected = 1;
		cell_main.cell_on_yellow = 0;
		cell_main.cell_recycle = false;
		cell_main.cell_redo = 1;
		cell_main.cell_f_is_start = false;
		cell_main.cell_on_purple_one = false;
		cell_main.cell_on_purple = 0;
		cell_main.cell_on_purple_count = 0;
		cell_main.cell_on_purple_start = false;
		training_cell_infected.cell_dead = false;
		cell_main.cell_infecting_time = 10;
		cell_main.cell_separate_time = 6;
		cell_main.cell_dead_true_time = 10;
		cell_main.cell_random = 2;
		cell_main.cell_exp = 0;
		// Both objects are found by name and used at once, so the scene must contain objects named
		// admob and all. DestroyAd is sent here and again in Start.
		admob = GameObject.Find("admob");
		start_menu = GameObject.Find("all");
		UnityEngine.Object.Destroy(start_menu.gameObject);
		admob.gameObject.SendMessage("DestroyAd");
	}
	
	public virtual void Start() {
		// The camera's aspect is fixed at 16:9, whatever shape the screen is.
		move_cam.gameObject.camera.aspect = 16.0f / 9.0f;
		// These arrays are filled once here. cell is found again on each release, but cell_border
		// keeps the borders found now, and checkTouch and Update resize only those.
		cell = GameObject.FindGameObjectsWithTag("cell");
		cell_border = GameObject.FindGameObjectsWithTag("Border");
		cell_border_color = GameObject.FindGameObjectsWithTag("Border_color");
		gui_reset_font = GameObject.FindGameObjectsWithTag("gui_text");
		foreach (GameObject font_object in gui_reset_font) {
			// Every object tagged gui_text gets cell_main.font_size.
			font_object.gameObject.guiText.fontSize = cell_main.font_size;
		}
		admob.gameObject.SendMessage("DestroyAd");
	}
	
	public virtual void Update() {
		redo = 3;
		if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
			// On devices only a touch in its Began phase counts, so holding a finger down gives
			// one hit per touch.
			if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Began) checkTouch(Input.GetTouch(0).position);
		} else if (platform == RuntimePlatform.WindowsEditor) {
			// In the editor, a press and then each frame the button is held call checkTouch, so
			// hits repeat every frame while the button is down. Other platforms get no input here.
			if (Input.GetMouseButtonDown(0)) checkTouch(Input.mousePosition);
			else if (Input.GetMouseButton(0)) checkTouch(Input.mousePosition);
		}
		// On release, or when the finger lifts on a device, every cell is told to reset its drag
		// state. cell_on_yellow is cleared and the border colliders shrink back to 9.5 × 9.5.
		if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) {
			cell = GameObject.FindGameObjectsWithTag("cell");
			cell_two = GameObject.FindGameObjectsWithTag("cell_two");
			cell_main.cell_on_yellow = 0;
			foreach (GameObject single_cell in cell) {
				if (single_cell != null) single_cell.gameObject.SendMessage("mousebuttonUp_reset");
			}
			foreach (GameObject double_cell in cell_two) {
				if (double_cell != null) double_cell.gameObject.SendMessage("mousebuttonUp_reset");
			}
			foreach (GameObject border in cell_border) {
				border.GetComponent<BoxCollider2D>().size = new Vector2(9.5f, 9.5f);
			}
		}
	}
	
	/// <summary>
	/// A touch's Vector2 position widens to a Vector3, as the mouse position is.
	/// </summary>
	public virtual void checkTouch(Vector3 pos) {
		// Only x and y of the world point are used. OverlapPoint returns a single collider at that
		// point or null, so overlapping colliders still give one hit.
		Vector3 world_pos = Camera.main.ScreenToWorldPoint(pos);
		Vector2 touch_pos = new Vector2(world_pos.x, world_pos.y);
		Collider2D hits = Physics2D.OverlapPoint(touch_pos);
		if (hits) {
			Debug.Log(hits.transform.gameObject.name);
			// infected is clamped to zero before any cell handler runs.
			if (cell_main.infected < 0) cell_main.infected = 0;
			if ((hits.gameObject.tag) == "cell") hits.SendMessage("cell_collider");
			if ((hits.gameObject.tag) == "cell_two") hits.SendMessage("cell_collider");
			// Each hit on a Border or Untagged collider adds 10. For example, holding the mouse
			// over a border for three frames in the editor gives 30, until release sets it back to
			// 0.
			if ((hits.gameObject.tag) == "Border") cell_main.cell_on_yellow += 10;
			if ((hits.gameObject.tag) == "Untagged") cell_main.cell_on_yellow += 10;
			if ((hits.gameObject.name) == "back_to_menu") Application.LoadLevel("start_menu");
			// The message name is whatever redo_btn is called right now. After step 3, a button
			// renamed nexts3 sends nexts3.
			if ((hits.gameObject.name) == "redo") how_to_play_region.gameObject.SendMessage(redo_btn.gameObject.name);
			// Advancing is blocked while training_cell_infected.startinfected or cell_dead is
			// true. nexts7 wraps back to how_s1.
			if ((hits.transform.gameObject.name) == "nexts1" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s2");
			if ((hits.transform.gameObject.name) == "nexts2" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s3");
			if ((hits.transform.gameObject.name) == "nexts3" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s4");
			if ((hits.transform.gameObject.name) == "nexts4" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s5");
			if ((hits.transform.gameObject.name) == "nexts5" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s6");
			if ((hits.transform.gameObject.name) == "nexts6" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s7");
			if ((hits.transform.gameObject.name) == "nexts7" && !training_cell_infected.startinfected && !training_cell_infected.cell_dead) how_to_play_region.gameObject.SendMessage("how_s1");
			// Any hit, whatever its tag, grows every border collider to 11 × 11.1. The release
			// branch in Update restores them to 9.5 × 9.5.
			foreach (GameObject border in cell_border) {
				border.GetComponent<BoxCollider2D>().size = new Vector2(11f, 11.1f);
			}
		}
	}
	
	public virtual void Main() {
	}
}
