/*
 * Runs one cell of a training round. Start and restart reset the cell's flags, set its
 * BoxCollider2D to 9.5 square and pick its texture from cell_type. Update then starts an infection
 * for the cell's type each frame and settles it as a success (recycle paths, text_1) or a failure
 * (turnBlack paths, text_2). Cells signal each other through collider sizes: a cell resizes its
 * own collider, and a neighbour's OnTriggerEnter2D reads the other collider's height to bump
 * counters, roll a random failure or revival, or grow. State is shared through the static
 * startinfected and cell_dead and through static fields on cell_main. While cell_main.cell_recycle
 * is true, Update keeps starting mousebuttonUp_reset, which can merge two cells into a cloned
 * cell_combine_two object; that clone later splits back into two plain cells.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class training_cell_infected : MonoBehaviour {
	private cell_main csScript;
	/// <summary>
	/// Every infection start in Update needs this to be true. Start and restart set it to false,
	/// and this class never sets it to true.
	/// </summary>
	public bool infected_control;
	/// <summary>
	/// Its guiText shows text_1 on each success path and text_2 on each failure path.
	/// </summary>
	public GameObject gui_text;
	public string text_1;
	public string text_2;
	//1~b 2~c
	public int cell_type;
	public Texture cell_a,cell_b,cell_c,cell_d,cell_e,cell_f;
	/// <summary>
	/// Object whose renderer colour, texture and animation show this cell's state. Colours used
	/// here: white idle, yellow touched, red or blue infected, cyan spread, magenta failed or dead,
	/// green protected or dead and touched.
	/// </summary>
	public GameObject cell_color;
	public GameObject blood;
	/// <summary>
	/// Static, so every instance shares one value. While it is true, a touch adds an extra 10 to
	/// cell_main.cell_on_yellow and gives the collider a height of 10, which mousebuttonUp_reset
	/// counts into count_Num.
	/// </summary>
	public static bool cell_dead;
	/// <summary>
	/// Counted by mousebuttonUp_reset while this collider's height is 10. Update revives the dead
	/// state once it exceeds 3 * cell_main.cell_redo; for example, with cell_redo 2 it needs 7
	/// counts.
	/// </summary>
	public int count_Num;
	/// <summary>
	/// For type 4 the first qualifying finish only uses up this barrier, and cell_e_barrier_1_delay
	/// clears it after 0.5 s. Only the next finish recycles the cell.
	/// </summary>
	public bool cell_e_barrier_1;
	/// <summary>
	/// Marks a cell infected by the random spread from a type-2 infection. The per-type blocks in
	/// Update skip such cells, and the purple block handles them instead.
	/// </summary>
	public bool cell_on_purple;
	public int randomNum;
	/// <summary>
	/// Counts trigger entries from colliders 11 or 11.1 high. It is zeroed in mousebuttonUp_reset,
	/// and the type 0, 3 and 4 rules read it.
	/// </summary>
	public int combine_ver_a;
	/// <summary>
	/// Counts trigger entries from colliders 11.2 high. For type 5 it is compared with
	/// cell_f_infected_need and can be seeded from cell_f_is_corner.
	/// </summary>
	public float combine_ver_f;
	public float combine_ver_b;
	/// <summary>
	/// Set to 5 when a type-5 infection starts, so success needs combine_ver_f of at least 6.
	/// </summary>
	public int cell_f_infected_need;
	/// <summary>
	/// While a type-5 cell is infected, this maps how many 11 or 11.1 contacts it has had to 1, 2
	/// or 3, capped at 3. mousebuttonUp_reset copies it into combine_ver_f so those contacts count
	/// toward success.
	/// </summary>
	public float cell_f_is_corner;
	/// <summary>
	/// Makes a type-5 cell send cell_two_collider only once per reset cycle. mousebuttonUp_reset
	/// clears it after 0.03 s.
	/// </summary>
	public bool cell_f_is_hit;
	/// <summary>
	/// Static: when one cell starts an infection, every instance sees true. That blocks further
	/// starts and spreads everywhere until a restart clears it. The per-type checks in Update then
	/// run in every instance of the matching type, each gated by its own stopinfected and collider
	/// width.
	/// </summary>
	public static bool startinfected;
	/// <summary>
	/// Per instance. It is set on each success or failure so Update does not run that cell's checks
	/// again. restart sets it back to false.
	/// </summary>
	public bool stopinfected;
	/// <summary>
	/// A cell with this set never starts an infection, and it is shown green while not infected.
	/// </summary>
	public bool cell_d_never_infected;
	/// <summary>
	/// Set to 1 when a cell 11 high touches this cell while cell_main.cell_on_yellow is exactly 1.
	/// cell_collider then needs a total of 2 to set cell_combine_success.
	/// </summary>
	public int cell_combine;
	public bool cell_combine_success;
	public bool cell_combine_start_destroy;
	public bool cell_combine_destroy;
	/// <summary>
	/// Marks a merged cell made by mousebuttonUp_reset. Start and restart play the merge animation
	/// for it, wait cell_main.cell_separate_time and then split it with cell_combine_separate.
	/// </summary>
	public bool cell_combine_two;
	/// <summary>
	/// Refreshed at the end of mousebuttonUp_reset with every object tagged "cell_two". Entries may
	/// be null later, so the loop in Update checks each one.
	/// </summary>
	public GameObject[] cell_two;
	/// <summary>
	/// Position of the last cell 11 high that touched this one. mousebuttonUp_reset uses it as the
	/// merge partner's position.
	/// </summary>
	public float cell_x_pos;
	public float cell_y_pos;
	/// <summary>
	/// Copied from cell_x_pos in Start and restart. In a merged clone this holds the partner's
	/// position, because Instantiate copies the field values; cell_combine_separate places one half
	/// there.
	/// </summary>
	public float cell_x_pos_origen;
	public float cell_y_pos_origen;
	/// <summary>
	/// Recorded only for plain cells. A merged clone inherits the original cell's value, and
	/// cell_combine_separate places the second half there.
	/// </summary>
	public float cell_x_pos_center;
	public float cell_y_pos_center;

	public RuntimePlatform platform = Application.platform;

	/// <summary>
	/// Each of these objects has its AudioSource played for one event: touch, infection start,
	/// injection on a dead cell, recycle, blood, failure and merge.
	/// </summary>
	public GameObject touch_sound;
	public GameObject start_infected_sound;
	public GameObject injection_sound;
	public GameObject recycle_sound;
	public GameObject blood_sound;
	public GameObject cell_dead_sound;
	public GameObject combine_sound;

	/// <summary>
	/// Resets this cell when the object starts, including each clone made by Instantiate. Because
	/// startinfected is static, every new clone clears the infection state for all cells. language
	/// values other than 0 and 1 keep the strings set in the inspector.
	/// </summary>
	public virtual System.Collections.IEnumerator Start ()
	{
		if (cell_main.language == 0) {
			text_1 = "Success";
			text_2 = "Fail";
		}else if (cell_main.language == 1) {
			text_1 = "成功";
			text_2 = "失敗";
		}
		csScript = (cell_main)GetComponent("cell_main");
		startinfected = false;
		stopinfected = false;
		infected_control = false;
		combine_ver_a = 0;
		combine_ver_f = 0;
		combine_ver_b = 0;
		cell_f_is_corner = 0;
		cell_combine = 0;
		cell_combine_success = false;
		cell_combine_start_destroy = false;
		cell_combine_destroy = false;
		cell_on_purple = false;
		// White is set first so that the dead (magenta) and protected (green) checks below can
		// override it. When both apply, green wins because it is set last.
		cell_color.gameObject.renderer.material.color = Color.white;
		//------------------------cell_type-----------------------
		if (cell_dead == true) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
		}
		if (cell_d_never_infected == true)
			cell_color.gameObject.renderer.material.color = Color.green;
		//----------------------------------------------------------
		GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
		cell_x_pos_origen = cell_x_pos;
		cell_y_pos_origen = cell_y_pos;
		// For a merged cell this yields, then splits. cell_combine_separate sets cell_combine_two
		// to false, so the plain-cell block below also runs for this same instance after the wait.
		if (cell_combine_two == true) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			combine_sound.gameObject.audio.Play();
			yield return new WaitForSeconds(cell_main.cell_separate_time);
			cell_combine_separate();
		}
		// Plain cells take the "cell" tag and record their current position as the centre that a
		// later split will reuse.
		if (cell_combine_two == false) {
			gameObject.tag = "cell";
			cell_x_pos_center = transform.position.x;
			cell_y_pos_center = transform.position.y;
			cell_color.gameObject.animation.Play ("cell_recycle");
		}
		// Exactly one branch matches for 0 to 5. A value outside that range keeps whatever texture
		// the material already has.
		if (cell_type == 0){
			cell_color.gameObject.renderer.material.mainTexture = cell_a;
		}
		if (cell_type == 1){
			cell_color.gameObject.renderer.material.mainTexture = cell_b;
		}
		if (cell_type == 2){
			cell_color.gameObject.renderer.material.mainTexture = cell_c;
		}
		if (cell_type == 3){
			cell_color.gameObject.renderer.material.mainTexture = cell_d;
		}
		if (cell_type == 4){
			cell_color.gameObject.renderer.material.mainTexture = cell_e;
		}
		if (cell_type == 5){
			cell_color.gameObject.renderer.material.mainTexture = cell_f;
		}
		// Lowers the global recycle and combine-stop flags after 0.5 s. That ends the window in
		// which Update starts mousebuttonUp_reset every frame.
		yield return new WaitForSeconds(0.5f);
		cell_main.cell_recycle = false;
		cell_main.cell_combine_stop = false;
	}

	/// <summary>
	/// Same sequence as Start, run after a recycle, a revive or a cyan reset. startinfected is
	/// static, so this clears the infected state for every cell, and the shared type-2 counts.
	/// </summary>
	public virtual System.Collections.IEnumerator restart ()
	{
		// Unlike Start, it leaves text_1 and text_2 as they are.
		csScript = (cell_main)GetComponent("cell_main");
		startinfected = false;
		stopinfected = false;
		infected_control = false;
		combine_ver_a = 0;
		combine_ver_f = 0;
		combine_ver_b = 0;
		cell_f_is_corner = 0;
		cell_combine = 0;
		cell_combine_success = false;
		cell_combine_start_destroy = false;
		cell_combine_destroy = false;
		cell_on_purple = false;
		cell_main.cell_on_purple_one = false;
		cell_main.cell_on_purple = 0;
		cell_main.cell_on_purple_count = 0;
		cell_main.cell_on_purple_start = false;
		cell_color.gameObject.renderer.material.color = Color.white;
		//------------------------cell_type-----------------------
		if (cell_dead == true) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
		}
		if (cell_d_never_infected == true)
			cell_color.gameObject.renderer.material.color = Color.green;
		//----------------------------------------------------------
		GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
		cell_x_pos_origen = cell_x_pos;
		cell_y_pos_origen = cell_y_pos;
		// A restart on a merged cell also plays the merge and splits it after
		// cell_main.cell_separate_time.
		if (cell_combine_two == true) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			combine_sound.gameObject.audio.Play();
			yield return new WaitForSeconds(cell_main.cell_separate_time);
			cell_combine_separate();
		}
		if (cell_combine_two == false) {
			gameObject.tag = "cell";
			cell_x_pos_center = transform.position.x;
			cell_y_pos_center = transform.position.y;
			cell_color.gameObject.animation.Play ("cell_recycle");
		}
		if (cell_type == 0){
			cell_color.gameObject.renderer.material.mainTexture = cell_a;
		}
		if (cell_type == 1){
			cell_color.gameObject.renderer.material.mainTexture = cell_b;
		}
		if (cell_type == 2){
			cell_color.gameObject.renderer.material.mainTexture = cell_c;
		}
		if (cell_type == 3){
			cell_color.gameObject.renderer.material.mainTexture = cell_d;
		}
		if (cell_type == 4){
			cell_color.gameObject.renderer.material.mainTexture = cell_e;
		}
		if (cell_type == 5){
			cell_color.gameObject.renderer.material.mainTexture = cell_f;
		}
		yield return new WaitForSeconds(0.5f);
		cell_main.cell_recycle = false;
		cell_main.cell_combine_stop = false;
	}

	/// <summary>
	/// Reapplies only the texture for the current cell_type. Colour, collider and flags are left as
	/// they are.
	/// </summary>
	public virtual void change_cell_type ()
	{
		//------------------------cell_type-----------------------
		if (cell_type == 0){
			cell_color.gameObject.renderer.material.mainTexture = cell_a;
		}
		if (cell_type == 1){
			cell_color.gameObject.renderer.material.mainTexture = cell_b;
		}
		if (cell_type == 2){
			cell_color.gameObject.renderer.material.mainTexture = cell_c;
		}
		if (cell_type == 3){
			cell_color.gameObject.renderer.material.mainTexture = cell_d;
		}
		if (cell_type == 4){
			cell_color.gameObject.renderer.material.mainTexture = cell_e;
		}
		if (cell_type == 5){
			cell_color.gameObject.renderer.material.mainTexture = cell_f;
		}
		//----------------------------------------------------------
	}

	/// <summary>
	/// Called through SendMessage by infected type-5 cells. The collider shrinks to 1 square for
	/// 0.03 s and then grows to 11 by 11.2, so overlaps with neighbours start again and their
	/// OnTriggerEnter2D counts the 11.2 height into combine_ver_f and combine_ver_b.
	/// </summary>
	public virtual System.Collections.IEnumerator cell_two_collider ()
	{
		GetComponent<BoxCollider2D>().size = new Vector2(1, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 1);
		cell_color.gameObject.renderer.material.color = Color.yellow;
		yield return new WaitForSeconds(0.03f);
		GetComponent<BoxCollider2D>().size = new Vector2(11, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.2f);
	}

	/// <summary>
	/// Handles a touch, but only while the collider is idle at width 9.5, so repeated calls during
	/// one touch do nothing once it has been resized. It always adds 10 to
	/// cell_main.cell_on_yellow. A healthy cell with no infection adds 1 more, or 10 more if
	/// merged. Infection and death each add another 10.
	/// </summary>
	public virtual System.Collections.IEnumerator cell_collider ()
	{
		if (GetComponent<BoxCollider2D>().size.x == 9.5f) {
			cell_main.cell_on_yellow += 10;
			if (cell_dead == false && startinfected == false){
				if (cell_combine_two == false)
					cell_main.cell_on_yellow += 1;
				if (cell_combine_two == true)
					cell_main.cell_on_yellow += 10;
				cell_color.gameObject.renderer.material.color = Color.yellow;
				touch_sound.gameObject.audio.Play();
			}
			if (startinfected == true)
				cell_main.cell_on_yellow += 10;
			if (cell_dead == true)
				cell_main.cell_on_yellow += 10;
			// A dead cell goes to 9.4 by 10. The width is no longer 9.5, so it is not touched
			// again, and mousebuttonUp_reset counts the height 10 into count_Num.
			if (cell_dead == true){
				GetComponent<BoxCollider2D>().size = new Vector2(9.4f, GetComponent<BoxCollider2D>().size.y);
				GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 10);
				cell_color.gameObject.renderer.material.color = Color.green;
				injection_sound.gameObject.audio.Play();
			}
			// A healthy plain cell goes to 11 square. Neighbours count its height 11 into
			// combine_ver_a, and Update reads its width 11 to call the type's failure method.
			if (cell_dead == false && cell_combine_two == false){
				GetComponent<BoxCollider2D>().size = new Vector2(11, GetComponent<BoxCollider2D>().size.y);
				GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11);
			}
			// A merged cell shrinks to 5 for 0.03 s, then grows to 11 by 11.2 so neighbours count
			// it as an 11.2 contact. The checks below run only after this wait.
			if (cell_combine_two == true){
				GetComponent<BoxCollider2D>().size = new Vector2(5, GetComponent<BoxCollider2D>().size.y);
				GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 5);
				yield return new WaitForSeconds(0.03f);
				GetComponent<BoxCollider2D>().size = new Vector2(11, GetComponent<BoxCollider2D>().size.y);
				GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.2f);
			}
			// An exact total of 1 marks this cell as a merge starter that may later be destroyed.
			// An exact total of 2, with cell_combine at 1, marks a successful merge.
			if (cell_main.cell_on_yellow == 1 && cell_dead == false && startinfected == false)
				cell_combine_start_destroy = true;
			if (cell_main.cell_on_yellow == 2 && cell_combine == 1 && cell_dead == false && startinfected == false)
				cell_combine_success = true;
		}
	}

	public virtual void infected_cell_color ()
	{
		cell_color.gameObject.renderer.material.color = Color.red;
	}

	/// <summary>
	/// Sets cyan. It is used only for cells infected by the type-2 random spread.
	/// </summary>
	public virtual void infected_cell_color_magenta ()
	{
		cell_color.gameObject.renderer.material.color = Color.cyan;
	}

	public virtual void Update ()
	{
		// For the whole time cell_main.cell_recycle stays true, each frame raises combine-stop and
		// starts a new mousebuttonUp_reset. Start or restart lowers the recycle flag 0.5 s later.
		if (cell_main.cell_recycle == true) {
			cell_main.cell_combine_stop = true;
			StartCoroutine_Auto (mousebuttonUp_reset());
		}
		//----------destroy---------
		if (cell_main.cell_on_yellow == 2 && cell_combine_start_destroy == true && cell_dead == false && startinfected == false)
			cell_combine_destroy = true;
		// Any total above 2 cancels every merge flag on this cell.
		if (cell_main.cell_on_yellow > 2){
			cell_combine_success = false;
			cell_combine_start_destroy = false;
			cell_combine_destroy = false;
		}
		//----------------------------------------------------------------
		//----------cell_a----------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 0 && cell_d_never_infected == false && cell_combine_destroy == false && infected_control == true && cell_main.infected < cell_main.total_infected){
			startinfected = true;
			start_infected_sound.gameObject.audio.Play();
			cell_color.gameObject.animation.Play ("cell_start_infected");
			infected_cell_color ();
		}
		// Success needs combine_ver_a to be exactly 6 while the cell is still idle at width 9.5; a
		// count of 7 does not succeed. If the cell is touched (width 11), it fails at once.
		if ((startinfected == true && cell_type == 0 && cell_on_purple == false) && stopinfected == false){
			if (combine_ver_a == 6)
			if (GetComponent<BoxCollider2D>().size.x == 9.5f) {
				cell_main.cell_recycle = true;
				recycle ();
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
			if (GetComponent<BoxCollider2D>().size.x == 11)
			turnBlack ();
		}
		//----------cell_b----------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 1 && cell_d_never_infected == false && cell_combine_destroy == false && infected_control == true && cell_main.cell_f_is_start == false && cell_main.infected < cell_main.total_infected){
			startinfected = true;
			start_infected_sound.gameObject.audio.Play();
			cell_color.gameObject.animation.Play ("cell_start_infected");
			infected_cell_color ();
		}
		if ((startinfected == true && cell_type == 1 && cell_on_purple == false) && stopinfected == false) {
			// combine_ver_b above 2 means at least 3 contacts 11.2 high. Success here goes through
			// recycle_cell_b, which waits 0.03 s before restarting.
			if (combine_ver_b > 2)
			if (GetComponent<BoxCollider2D>().size.x == 9.5f){
				cell_main.cell_recycle = true;
				StartCoroutine_Auto (recycle_cell_b());
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
			if (GetComponent<BoxCollider2D>().size.x == 11)
			cell_b_turnBlack ();
		}
		//----------cell_f----------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 5 && cell_d_never_infected == false && cell_combine_destroy == false && infected_control == true && cell_main.infected < cell_main.total_infected){
			startinfected = true;
			cell_f_infected_need = 5;
			start_infected_sound.gameObject.audio.Play();
			cell_color.gameObject.animation.Play ("cell_start_infected");
			infected_cell_color ();
		}
		if ((startinfected == true && cell_type == 5 && cell_on_purple == false) && stopinfected == false) {
			// Unlike the other types, success here has no collider-width gate, and a touch has no
			// failure branch. It clears cell_main.cell_f_is_start so type 1 can start again.
			if (combine_ver_f > cell_f_infected_need){
				cell_main.cell_f_is_start = false;
				cell_f_is_hit = false;
				cell_f_is_corner = 0;
				cell_main.cell_recycle = true;
				recycle ();
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
			// Once per reset cycle, every tagged "cell_two" object is pulsed so that its 11.2
			// height registers on the cells it overlaps.
			if (cell_f_is_hit == false){
				cell_f_is_hit = true;
				foreach (GameObject cell_two_obj in cell_two) {
					if (cell_two_obj != null) {
						cell_two_obj.gameObject.SendMessage ("cell_two_collider");
					}
				}
			}
		}
		//----------cell_d----------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 3 && cell_d_never_infected == false && cell_combine_destroy == false && infected_control == true && cell_main.infected < cell_main.total_infected){
			startinfected = true;
			start_infected_sound.gameObject.audio.Play();
			cell_color.gameObject.animation.Play ("cell_start_infected");
			infected_cell_color ();
		}
		if ((startinfected == true && cell_type == 3 && cell_on_purple == false) && stopinfected == false) {
			// Success needs at least 5 combine_ver_a contacts and at least 1 combine_ver_b contact
			// while the cell is still idle.
			if (combine_ver_a > 4)
			if (combine_ver_b > 0)
			if (GetComponent<BoxCollider2D>().size.x == 9.5f){
				cell_main.cell_recycle = true;
				recycle_cell_d ();
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
			if (GetComponent<BoxCollider2D>().size.x == 11)
			cell_d_turnBlack ();
		}
		//----------cell_e----------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 4 && cell_d_never_infected == false && cell_combine_destroy == false && infected_control == true && cell_main.infected < cell_main.total_infected){
			startinfected = true;
			cell_e_barrier_1 = true;
			cell_color.gameObject.renderer.material.color = Color.blue;
			start_infected_sound.gameObject.audio.Play();
			cell_color.gameObject.animation.Play ("cell_start_infected");
		}
		if ((startinfected == true && cell_type == 4 && cell_on_purple == false) && stopinfected == false) {
			// The first time it reaches exactly 6 contacts with the barrier up, the cell bleeds
			// and turns red but does not restart. The barrier drops 0.5 s later, and the next time
			// it reaches exactly 6 while idle, the cell recycles.
			if ((combine_ver_a == 6 && cell_e_barrier_1 == true))
			if (GetComponent<BoxCollider2D>().size.x == 9.5f){
				cell_main.cell_recycle = true;
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
				infected_cell_color ();
				StartCoroutine_Auto (cell_e_barrier_1_delay());
			}
			if ((combine_ver_a == 6 && cell_e_barrier_1 == false))
			if (GetComponent<BoxCollider2D>().size.x == 9.5f){
				cell_main.cell_recycle = true;
				recycle ();
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
			if (GetComponent<BoxCollider2D>().size.x == 11)
			cell_e_turnBlack ();
		}
		//----------cell_c----------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 2 && cell_d_never_infected == false && cell_combine_destroy == false && infected_control == true && cell_main.cell_on_purple_one == false && cell_main.infected < cell_main.total_infected){
			startinfected = true;
			cell_main.cell_on_purple_one = true;
			start_infected_sound.gameObject.audio.Play();
			cell_color.gameObject.animation.Play ("cell_start_infected");
			cell_main.cell_on_purple_start = true;
			infected_cell_color ();
		}
		if ((startinfected == true && cell_type == 2 && cell_on_purple == false) && stopinfected == false) {
			// Success comes after 4 spread cells have been touched (cell_on_purple_count of 4 or
			// more) while this cell is still idle. The shared purple counters are cleared before
			// recycling.
			if (cell_main.cell_on_purple_count >= 4)
			if (GetComponent<BoxCollider2D>().size.x == 9.5f) {
				cell_main.cell_on_purple_one = false;
				cell_main.cell_on_purple = 0;
				cell_main.cell_on_purple_count = 0;
				cell_main.cell_recycle = true;
				StartCoroutine_Auto (recycle_cell_c());
				Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
			if (GetComponent<BoxCollider2D>().size.x == 11)
			cell_c_turnBlack ();
		}
		//------------------cell_on_purple-------------------------------
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_combine_destroy == false && cell_main.cell_on_purple_start == true){
			randomNum = Random.Range(0,500);
			if (randomNum == 250 && 5 > cell_main.cell_on_purple){
				startinfected = true;
				cell_on_purple = true;
				cell_main.cell_on_purple++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				if (cell_main.cell_on_purple >= 4)
					cell_main.cell_on_purple_start = false;
				infected_cell_color_magenta ();
			}
		}
		// A spread cell restarts quietly once the type-2 source has cleared cell_on_purple_one. If
		// it is touched first (width 11), it adds one to cell_on_purple_count and restarts.
		if ((startinfected == true && cell_on_purple == true) && stopinfected == false){
			if (cell_main.cell_on_purple_one == false)
				recycle_cell_on_purple ();
			if (GetComponent<BoxCollider2D>().size.x == 11)
				recycle_cell_on_purple_count ();
		}
		//---------------------------------------------------------------
		if (count_Num > 3*cell_main.cell_redo && stopinfected == false && cell_dead == true) {
			count_Num = 0;
			cell_dead = false;
			stopinfected = true;
			StartCoroutine_Auto (restart());
			recycle_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_1;
		}
	}

	/// <summary>
	/// Reads the other collider's height as a signal. The heights are set from the same float
	/// literals, so the exact comparisons match.
	/// </summary>
	public virtual void OnTriggerEnter2D(Collider2D coll)
	{
		// A touched plain cell (height 11) counts toward combine_ver_a unless this cell is merged.
		// Its position is stored as the possible merge partner.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11){
			if (cell_combine_two == false)
				combine_ver_a ++;
			if (cell_main.cell_on_yellow == 1)
				cell_combine = 1;
			cell_x_pos = coll.gameObject.transform.position.x;
			cell_y_pos = coll.gameObject.transform.position.y;
		}
		//-----------CELL_F---------
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.1f){
			combine_ver_a ++;
			if (startinfected == true && cell_type == 5 && combine_ver_a == 1)
				cell_f_is_corner = 1;
			if (startinfected == true && cell_type == 5 && combine_ver_a == 2)
				cell_f_is_corner = 2;
			if (startinfected == true && cell_type == 5 && combine_ver_a >= 3)
				cell_f_is_corner = 3;
		}
		// Height 11.2 comes from cell_two_collider and from touched merged cells. It feeds both
		// the type-1 and the type-5 counters.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.2f){
			combine_ver_f += 1;
			combine_ver_b += 1;
		}
		//--------------------------
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.3f && startinfected == false && cell_dead == false && cell_combine_two == false){
			randomNum = Random.Range(0,9);
			if (randomNum < (3 * cell_main.cell_b_lv))
				infected_turnBlack ();
		}
		// Height 11.4 is set by cell_c_turnBlack_delay. This cell then grows to 101 square, so
		// cells it now overlaps see height 101.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.4f && startinfected == false && cell_dead == false && cell_combine_two == false){
			GetComponent<BoxCollider2D>().size = new Vector2(101, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 101);
		}
		// The draw is 0 to 599, so with cell_c_lv 1 the chance of failure is 3 in 600.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 101 && startinfected == false && cell_dead == false && cell_combine_two == false){
			randomNum = Random.Range(0,600);
			if (randomNum < (3 * cell_main.cell_c_lv))
				infected_turnBlack ();
		}
		// Revives a dead state with the same 3 * cell_b_lv in 9 chance. restart runs at once, and
		// count_Num is cleared.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.5f && cell_dead == true){
			randomNum = Random.Range(0,9);
			if (randomNum < (3 * cell_main.cell_b_lv)){
				cell_dead = false;
				stopinfected = true;
				count_Num = 0;
				StartCoroutine_Auto (restart());
				recycle_sound.gameObject.audio.Play();
			}
		}
		// Same revival as above, triggered by a collider 100 high and using the cell_c_lv chance
		// out of 9.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 100f && cell_dead == true){
			randomNum = Random.Range(0,9);
			if (randomNum < (3 * cell_main.cell_c_lv)){
				cell_dead = false;
				stopinfected = true;
				count_Num = 0;
				StartCoroutine_Auto (restart());
				recycle_sound.gameObject.audio.Play();
			}
		}
	}

	/// <summary>
	/// Shows a failure without setting stopinfected or changing startinfected. It is skipped only
	/// when both cell_combine_success and cell_combine_destroy are true.
	/// </summary>
	public virtual void infected_turnBlack ()
	{
		if (cell_combine_success == false || cell_combine_destroy == false) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_2;
		}
	}

	/// <summary>
	/// Waits cell_main.cell_infecting_time, then fails only if startinfected is still true; a
	/// restart during the wait clears it and cancels the failure.
	/// </summary>
	public virtual System.Collections.IEnumerator turnBlack_delay ()
	{
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		if (startinfected == true) {
			stopinfected = true;
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_2;
		}
	}

	/// <summary>
	/// Immediate failure. stopinfected keeps Update from repeating it on later frames.
	/// </summary>
	public virtual void turnBlack ()
	{
		stopinfected = true;
		cell_color.gameObject.animation.Play ("cell_combine_two");
		cell_color.gameObject.renderer.material.color = Color.magenta;
		cell_dead_sound.gameObject.audio.Play();
		gui_text.guiText.text = text_2;
	}

	/// <summary>
	/// Delayed failure that also sets this collider's height to 11.3 and keeps its width.
	/// Overlapping healthy cells read that height as a chance to fail.
	/// </summary>
	public virtual System.Collections.IEnumerator cell_b_turnBlack_delay ()
	{
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		if (startinfected == true) {
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.3f);
			stopinfected = true;
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_2;
		}
	}

	public virtual void cell_b_turnBlack ()
	{
		stopinfected = true;
		cell_color.gameObject.animation.Play ("cell_combine_two");
		cell_color.gameObject.renderer.material.color = Color.magenta;
		cell_dead_sound.gameObject.audio.Play();
		gui_text.guiText.text = text_2;
	}

	/// <summary>
	/// Delayed failure that frees the type-2 slot and the purple counters, then sets height 11.4 so
	/// that touching neighbours grow to 101.
	/// </summary>
	public virtual System.Collections.IEnumerator cell_c_turnBlack_delay ()
	{
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		if (startinfected == true) {
			cell_main.cell_on_purple_one = false;
			cell_main.cell_on_purple = 0;
			cell_main.cell_on_purple_count = 0;
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.4f);
			stopinfected = true;
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_2;
		}
	}

	/// <summary>
	/// Clearing cell_on_purple_one here lets another type-2 infection start, and it makes current
	/// spread cells restart through the check in Update.
	/// </summary>
	public virtual void cell_c_turnBlack ()
	{
		cell_main.cell_on_purple_one = false;
		cell_main.cell_on_purple = 0;
		cell_main.cell_on_purple_count = 0;
		stopinfected = true;
		cell_color.gameObject.animation.Play ("cell_combine_two");
		cell_color.gameObject.renderer.material.color = Color.magenta;
		cell_dead_sound.gameObject.audio.Play();
		gui_text.guiText.text = text_2;
	}

	/// <summary>
	/// Unlike the other delayed failures, it does not check startinfected after the wait.
	/// </summary>
	public virtual System.Collections.IEnumerator cell_d_turnBlack_delay ()
	{
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		cell_d_turnBlack ();
	}

	public virtual void cell_d_turnBlack ()
	{
		stopinfected = true;
		cell_color.gameObject.animation.Play ("cell_combine_two");
		cell_color.gameObject.renderer.material.color = Color.magenta;
		cell_dead_sound.gameObject.audio.Play();
		gui_text.guiText.text = text_2;
	}

	public virtual System.Collections.IEnumerator cell_e_turnBlack_delay ()
	{
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		if (startinfected == true) {
			stopinfected = true;
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_2;
		}
	}

	public virtual void cell_e_turnBlack ()
	{
		stopinfected = true;
		cell_color.gameObject.animation.Play ("cell_combine_two");
		cell_color.gameObject.renderer.material.color = Color.magenta;
		cell_dead_sound.gameObject.audio.Play();
		gui_text.guiText.text = text_2;
	}

	public virtual System.Collections.IEnumerator cell_e_barrier_1_delay ()
	{
		// The barrier stays up for 0.5 s after the first finish.
		yield return new WaitForSeconds(0.5f);
		cell_e_barrier_1 = false;
		// This path never calls restart, which is what otherwise lowers the global recycle and
		// combine-stop flags, so they are lowered here.
		cell_main.cell_recycle = false;
		cell_main.cell_combine_stop = false;
	}

	/// <summary>
	/// Delayed type-5 failure. It releases cell_main.cell_f_is_start and the local type-5 state
	/// before failing.
	/// </summary>
	public virtual System.Collections.IEnumerator cell_f_turnBlack_delay ()
	{
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		if (startinfected == true) {
			cell_main.cell_f_is_start = false;
			cell_f_is_hit = false;
			cell_f_is_corner = 0;
			stopinfected = true;
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
			gui_text.guiText.text = text_2;
		}
	}

	/// <summary>
	/// Clearing cell_main.cell_f_is_start lets type-1 infections start again.
	/// </summary>
	public virtual void cell_f_turnBlack ()
	{
		cell_main.cell_f_is_start = false;
		cell_f_is_hit = false;
		cell_f_is_corner = 0;
		stopinfected = true;
		cell_color.gameObject.animation.Play ("cell_combine_two");
		cell_color.gameObject.renderer.material.color = Color.magenta;
		cell_dead_sound.gameObject.audio.Play();
		gui_text.guiText.text = text_2;
	}

	/// <summary>
	/// Success. StartCoroutine runs restart up to its first yield immediately, so stopinfected goes
	/// back to false and the flags are reset in this same call.
	/// </summary>
	public virtual void recycle ()
	{
		stopinfected = true;
		gui_text.guiText.text = text_1;
		StartCoroutine_Auto (restart());
	}

	/// <summary>
	/// Keeps stopinfected true for 0.03 s, which stops further Update checks on this cell, before
	/// showing success and restarting.
	/// </summary>
	public virtual System.Collections.IEnumerator recycle_cell_b ()
	{
		stopinfected = true;
		yield return new WaitForSeconds(0.03f);
		gui_text.guiText.text = text_1;
		StartCoroutine_Auto (restart());
	}

	public virtual System.Collections.IEnumerator recycle_cell_c ()
	{
		stopinfected = true;
		yield return new WaitForSeconds(0.03f);
		gui_text.guiText.text = text_1;
		StartCoroutine_Auto (restart());
	}

	public virtual void recycle_cell_d ()
	{
		stopinfected = true;
		gui_text.guiText.text = text_1;
		StartCoroutine_Auto (restart());
	}

	/// <summary>
	/// Counts one touched spread cell toward the type-2 success threshold of 4, then resets this
	/// cell.
	/// </summary>
	public virtual void recycle_cell_on_purple_count ()
	{
		stopinfected = true;
		cell_main.cell_on_purple_count ++;
		StartCoroutine_Auto (restart());
	}

	public virtual void recycle_cell_on_purple ()
	{
		stopinfected = true;
		StartCoroutine_Auto (restart());
	}

	/// <summary>
	/// cell_combine_two is cleared before cloning, so both clones copy a false value and start as
	/// plain cells. They are placed at the partner position and at the recorded centre, each at
	/// uniform scale 0.2.
	/// </summary>
	public virtual void cell_combine_separate ()
	{
		cell_combine_two = false;
		var cell = Instantiate(this.gameObject, new Vector3 (cell_x_pos_origen, cell_y_pos_origen, 0), Quaternion.identity)as GameObject;
		var cell_2 = Instantiate(this.gameObject, new Vector3 (cell_x_pos_center, cell_y_pos_center, 0), Quaternion.identity)as GameObject;
		cell.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		cell_2.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
	}

	/// <summary>
	/// The height-10 count only advances for a dead cell that has been touched. A merge needs a
	/// successful merge flag, no infection and cell_main.cell_combine_stop to be false.
	/// </summary>
	public virtual System.Collections.IEnumerator mousebuttonUp_reset ()
	{
		if (GetComponent<BoxCollider2D>().size.y == 10)//-----------------count
			count_Num ++;
		// The flag and tag are set before cloning, so the clone copies them and runs the merged
		// path in its own Start.
		if (cell_combine_two == false && cell_combine_success == true && startinfected == false && cell_main.cell_combine_stop == false){
			cell_combine_two = true;
			gameObject.tag = "cell_two";
			var combine_cell = Instantiate(this.gameObject, transform.position, transform.rotation)as GameObject;
			// Cells with the same x merge vertically: the clone goes to the midpoint in y at scale
			// 0.2, 0.4, 0.4. Otherwise it goes to the midpoint of both axes at x scale 0.15. It is
			// rotated 125 degrees when both coordinates are larger, or both smaller, than the
			// partner's, and 65 degrees when they differ. For example, (0,0) with a partner at
			// (2,2) gets 125. Equal y gets no rotation.
			if (transform.position.x == cell_x_pos) {
				combine_cell.gameObject.transform.localScale = new Vector3(0.2f, 0.4f, 0.4f);
				combine_cell.gameObject.transform.position = new Vector3(combine_cell.gameObject.transform.position.x, (transform.position.y + cell_y_pos)/2, combine_cell.gameObject.transform.position.z);
			}else{
				combine_cell.gameObject.transform.localScale = new Vector3(0.15f, 0.4f, 0.4f);
				combine_cell.gameObject.transform.position = new Vector3((transform.position.x + cell_x_pos)/2, combine_cell.gameObject.transform.position.y, combine_cell.gameObject.transform.position.z);
				combine_cell.gameObject.transform.position = new Vector3(combine_cell.gameObject.transform.position.x, (transform.position.y + cell_y_pos)/2, combine_cell.gameObject.transform.position.z);
				if (transform.position.x > cell_x_pos){
					if (transform.position.y > cell_y_pos)
						combine_cell.gameObject.transform.Rotate(0,0,125);
					if (transform.position.y < cell_y_pos)
						combine_cell.gameObject.transform.Rotate(0,0,65);
				}
				if (transform.position.x < cell_x_pos){
					if (transform.position.y > cell_y_pos)
						combine_cell.gameObject.transform.Rotate(0,0,65);
					if (transform.position.y < cell_y_pos)
						combine_cell.gameObject.transform.Rotate(0,0,125);
				}
			}
			cell_main.cell_combine_success = true;
		}
		//-----------CELL_F---------
		combine_ver_a = 0;
		combine_ver_f = 0;
		combine_ver_b = 0;
		if (startinfected == true && cell_type == 5 && cell_f_is_corner > 0)
			combine_ver_f = cell_f_is_corner;
		// Keeps cell_f_is_hit set for 0.03 s, so the cell_two pulse in Update fires at most once
		// per reset.
		yield return new WaitForSeconds(0.03f);
		cell_f_is_hit = false;
		//--------------------------
		if (cell_combine_two == false && cell_combine_success == false && cell_combine_destroy == true && startinfected == false && cell_dead == false && cell_main.cell_combine_success == true)
			cell_main.cell_combine_success = false;
		// Only uninfected cells and infected type-5 cells return to the idle 9.5 size. Other
		// infected cells keep width 11, which Update reads as a failure.
		if (startinfected == false) {
			GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
		}
		if (startinfected == true && cell_type == 5) {
			GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
		}
		cell_combine = 0;
		cell_combine_success = false;
		cell_combine_start_destroy = false;
		cell_combine_destroy = false;
		// Colours are restored in order: white for plain healthy cells, magenta for dead, then
		// green for protected cells that are not infected, which overrides the others.
		if (startinfected == false && cell_dead == false && cell_d_never_infected == false)
			cell_color.gameObject.renderer.material.color = Color.white;
		if (cell_dead == true)
			cell_color.gameObject.renderer.material.color = Color.magenta;
		if (cell_d_never_infected == true && startinfected == false)
			cell_color.gameObject.renderer.material.color = Color.green;
		// Refreshed last so the next type-5 pulse sees any merged cell created above.
		cell_two = GameObject.FindGameObjectsWithTag("cell_two");
	}

	public virtual void Main ()
	{
	}

}
