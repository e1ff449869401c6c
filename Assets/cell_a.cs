/*
 * Runs one cell on a board of cells. Each cell picks a type, may randomly become infected, and is
 * then cleared, killed, revived or merged with a neighbour, depending on how it and nearby cells
 * are touched. Cells signal one another by resizing their BoxCollider2D to exact heights, which
 * other cells read in OnTriggerEnter2D. Counters and flags shared by every cell live as static
 * fields on cell_main. Start sets a cell up, Update applies the per-frame infection rules, and
 * mousebuttonUp_reset runs on every cell while cell_main.cell_recycle is raised. A cell changes
 * state by cloning its GameObject with Instantiate and destroying itself, so the clone runs Start
 * again with the serialized public fields it inherited.
 */
using System.Collections;

[System.Serializable]
public class cell_a : UnityEngine.MonoBehaviour
{
	private cell_main csScript;
	/// <summary>
	/// Receives the saving message each time a cell turns permanently black.
	/// </summary>
	public  UnityEngine.GameObject save_load                           ;
	/// <summary>
	/// Values 0 to 5 pick the textures and the infection rule that Update applies. Start rolls a
	/// new value for every cell that is not a merged pair, so a respawned clone can come back as a
	/// different type.
	/// </summary>
	public  int                    cell_type                           ;
	public  UnityEngine.Texture    ez             ;
	public  UnityEngine.Texture    cell_b         ;
	public  UnityEngine.Texture    cell_c         ;
	public  UnityEngine.Texture    cell_d         ;
	public  UnityEngine.Texture    cell_e         ;
	public  UnityEngine.Texture    cell_f         ;
	public  UnityEngine.Texture    blank          ;
	/// <summary>
	/// infected_1 and infected_2 are the overlays for levels 2 and 3 of the matching cell_main
	/// level field; level 1 shows blank.
	/// </summary>
	public  UnityEngine.Texture    infected_1     ;
	public  UnityEngine.Texture    infected_2     ;
	public  UnityEngine.GameObject cell_color                          ;
	public  UnityEngine.GameObject cell_color_infected                 ;
	public  UnityEngine.GameObject blood                               ;
	/// <summary>
	/// Set just before a respawn so the clone starts in the magenta dying state; Start never clears
	/// it, so it carries through cloning.
	/// </summary>
	public  bool                   cell_dead                           ;
	/// <summary>
	/// Counts the resets during which this dead cell's collider had height 10, meaning it had been
	/// touched; once the count exceeds 3 * cell_main.cell_redo the cell revives.
	/// </summary>
	public  int                    count_Num                           ;
	/// <summary>
	/// The type 4 shield: a first clear only lowers it, so a shielded cell needs two clears.
	/// </summary>
	public  bool                   cell_e_barrier_1                    ;
	/// <summary>
	/// Marks a cell pulled into a type 2 outbreak. Every type branch in Update requires this to be
	/// false, so such a cell follows only the outbreak branch.
	/// </summary>
	public  bool                   cell_on_purple  ;
	public  int                    randomNum                           ;
	/// <summary>
	/// combine_ver_a counts trigger entries from colliders of height 11 (skipped on merged pairs)
	/// and of height 11.1. Update needs it equal to 6 for types 0 and 4, and above 4 for type 3.
	/// </summary>
	public  int                    combine_ver_a   ;
	/// <summary>
	/// Both combine_ver_f and combine_ver_b count entries from colliders of height 11.2.
	/// mousebuttonUp_reset zeroes them, except that an infected type 5 cell restarts combine_ver_f
	/// from cell_f_is_corner.
	/// </summary>
	public  float                  combine_ver_f   ;
	public  float                  combine_ver_b   ;
	/// <summary>
	/// The number of 11.2 hits a type 5 cell needs, set when it becomes infected: 5 normally, 4 on
	/// the edge positions listed in Update. The cell is cleared once combine_ver_f exceeds it.
	/// </summary>
	public  int                    cell_f_infected_need    ;
	public  float                  cell_f_is_corner;
	/// <summary>
	/// Limits the broadcast of cell_two_collider to all merged pairs to once per reset cycle.
	/// </summary>
	public  bool                   cell_f_is_hit   ;
	/// <summary>
	/// startinfected marks an active infection. stopinfected is set just before a respawn so the
	/// later branches of Update skip the outgoing object. Start clears both on the clone.
	/// </summary>
	public  bool                   startinfected                       ;
	public  bool                   stopinfected                        ;
	/// <summary>
	/// A green cell that is left out of every random infection roll except the type 2 outbreak.
	/// recycle_cell_d sets it and the clone keeps it.
	/// </summary>
	public  bool                   cell_d_never_infected               ;
	/// <summary>
	/// Set to 1 when this cell receives a height-11 entry while the yellow count is exactly 1. A
	/// second-touched cell needs it before it can qualify for a merge.
	/// </summary>
	public  int                    cell_combine                        ;
	/// <summary>
	/// cell_combine_success marks the second-touched cell of a valid pair;
	/// cell_combine_start_destroy and cell_combine_destroy mark the first one, which is removed
	/// when the merge happens.
	/// </summary>
	public  bool                   cell_combine_success                ;
	public  bool                   cell_combine_start_destroy          ;
	public  bool                   cell_combine_destroy                ;
	/// <summary>
	/// Marks a merged object. It splits back into two cells after cell_main.cell_separate_time.
	/// </summary>
	public  bool                   cell_combine_two                    ;
	/// <summary>
	/// The merged pairs, found by tag at the end of each reset; an infected type 5 cell pings each
	/// of them.
	/// </summary>
	public  UnityEngine.GameObject[] cell_two;
	/// <summary>
	/// Position of the last neighbour whose height-11 collider entered this one; a merge is placed
	/// between it and this cell.
	/// </summary>
	public  float                  cell_x_pos                          ;
	public  float                  cell_y_pos                          ;
	/// <summary>
	/// On a merged clone, origen holds the neighbour position and center holds the position of the
	/// cell that started the merge, copied from the original. cell_combine_separate spawns one cell
	/// at each.
	/// </summary>
	public  float                  cell_x_pos_origen                   ;
	public  float                  cell_y_pos_origen                   ;
	public  float                  cell_x_pos_center                   ;
	public  float                  cell_y_pos_center                   ;
	public  UnityEngine.RuntimePlatform platform = UnityEngine.Application.platform;
	public  UnityEngine.GameObject touch_sound ;
	public  UnityEngine.GameObject start_infected_sound;
	public  UnityEngine.GameObject injection_sound;
	public  UnityEngine.GameObject recycle_sound;
	public  UnityEngine.GameObject blood_sound;
	public  UnityEngine.GameObject cell_dead_sound;
	public  UnityEngine.GameObject combine_sound;
	
	// Use this for initialization
	public virtual IEnumerator Start ()
	{
		csScript = (cell_main) GetComponent ("cell_main");
		// Clears per-life state only. cell_dead, cell_d_never_infected, cell_combine_two and the
		// stored positions stay as the clone inherited them.
		startinfected = false;
		stopinfected = false;
		combine_ver_a = 0;
		combine_ver_f = 0;
		combine_ver_b = 0;
		cell_f_is_corner = 0;
		cell_combine = 0;
		cell_combine_success = false;
		cell_combine_start_destroy = false;
		cell_combine_destroy = false;
		cell_on_purple = false;
		// White is the idle colour; the checks below override it for dying and immune cells.
		cell_color.gameObject.renderer.material.color = UnityEngine.Color.white;
		cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.white;
		// A cell respawned with cell_dead set becomes a dying cell. cell_dead_true turns it
		// permanently black after cell_main.cell_dead_true_time unless it is revived first.
		if (cell_dead == true) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			cell_color.gameObject.renderer.material.color = UnityEngine.Color.magenta;
			cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.magenta;
			cell_dead_sound.gameObject.audio.Play ();
			StartCoroutine_Auto (cell_dead_true ());
		}
		if (cell_d_never_infected == true) {
			cell_color.gameObject.renderer.material.color = UnityEngine.Color.green;
			cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.green;
		}
		// 9.5 is the idle size. Many checks test size.x == 9.5 to tell that the cell is untouched,
		// so every path that ends a touch must restore it.
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (9.5f, 9.5f);
		// On a merged clone, cell_x_pos still holds the neighbour position captured before
		// cloning, so this records the second end of the pair.
		cell_x_pos_origen = cell_x_pos;
		cell_y_pos_origen = cell_y_pos;
		// A merged pair plays its animation, waits out cell_main.cell_separate_time, then splits,
		// and the split destroys this object.
		if (cell_combine_two == true) {
			cell_color.gameObject.animation.Play ("cell_combine_two");
			combine_sound.gameObject.audio.Play();
			yield return new UnityEngine.WaitForSeconds (cell_main.cell_separate_time);
			cell_combine_separate ();
		}
		// Plain cells take the cell tag and record their own position as the center for any merge
		// they start.
		if (cell_combine_two == false) {
			gameObject.tag = "cell";
			cell_x_pos_center = transform.position.x;
			cell_y_pos_center = transform.position.y;
			cell_color.gameObject.animation.Play ("cell_recycle");
			// Random.Range with int arguments excludes the upper bound, so cell_main.cell_random
			// of 6 yields types 0 to 5.
			randomNum = UnityEngine.Random.Range (0, cell_main.cell_random);
			cell_type = randomNum;
		}
		// Each type gets its base texture and an overlay chosen by its own level in cell_main; a
		// level outside 1 to 3 leaves the overlay unchanged.
		if (cell_type == 0) {
			cell_color.gameObject.renderer.material.mainTexture = ez;
			if (cell_main.cell_a_lv == 1) cell_color_infected.gameObject.renderer.material.mainTexture = blank;
			if (cell_main.cell_a_lv == 2) cell_color_infected.gameObject.renderer.material.mainTexture = infected_1;
			if (cell_main.cell_a_lv == 3) cell_color_infected.gameObject.renderer.material.mainTexture = infected_2;
		}
		if (cell_type == 1) {
			cell_color.gameObject.renderer.material.mainTexture = cell_b;
			if (cell_main.cell_b_lv == 1) cell_color_infected.gameObject.renderer.material.mainTexture = blank;
			if (cell_main.cell_b_lv == 2) cell_color_infected.gameObject.renderer.material.mainTexture = infected_1;
			if (cell_main.cell_b_lv == 3) cell_color_infected.gameObject.renderer.material.mainTexture = infected_2;
		}
		if (cell_type == 2) {
			cell_color.gameObject.renderer.material.mainTexture = cell_c;
			if (cell_main.cell_c_lv == 1) cell_color_infected.gameObject.renderer.material.mainTexture = blank;
			if (cell_main.cell_c_lv == 2) cell_color_infected.gameObject.renderer.material.mainTexture = infected_1;
			if (cell_main.cell_c_lv == 3) cell_color_infected.gameObject.renderer.material.mainTexture = infected_2;
		}
		if (cell_type == 3) {
			cell_color.gameObject.renderer.material.mainTexture = cell_d;
			if (cell_main.cell_d_lv == 1) cell_color_infected.gameObject.renderer.material.mainTexture = blank;
			if (cell_main.cell_d_lv == 2) cell_color_infected.gameObject.renderer.material.mainTexture = infected_1;
			if (cell_main.cell_d_lv == 3) cell_color_infected.gameObject.renderer.material.mainTexture = infected_2;
		}
		if (cell_type == 4) {
			cell_color.gameObject.renderer.material.mainTexture = cell_e;
			if (cell_main.cell_e_lv == 1) cell_color_infected.gameObject.renderer.material.mainTexture = blank;
			if (cell_main.cell_e_lv == 2) cell_color_infected.gameObject.renderer.material.mainTexture = infected_1;
			if (cell_main.cell_e_lv == 3) cell_color_infected.gameObject.renderer.material.mainTexture = infected_2;
		}
		if (cell_type == 5) {
			cell_color.gameObject.renderer.material.mainTexture = cell_f;
			if (cell_main.cell_f_lv == 1) cell_color_infected.gameObject.renderer.material.mainTexture = blank;
			if (cell_main.cell_f_lv == 2) cell_color_infected.gameObject.renderer.material.mainTexture = infected_1;
			if (cell_main.cell_f_lv == 3) cell_color_infected.gameObject.renderer.material.mainTexture = infected_2;
		}
		// While cell_main.start_cell_dead_Num is positive, each new living cell uses up one and
		// turns permanently black at once.
		if (cell_main.start_cell_dead_Num > 0 && cell_dead == false) {
			cell_main.start_cell_dead_Num--;
			start_cell_dead_true ();
		}
		
		// Half a second after any cell starts, it clears the global recycle and combine-stop
		// flags, which ends the round of resets that Update keeps starting.
		yield return new UnityEngine.WaitForSeconds (0.5f);
		cell_main.cell_recycle      = false;
		cell_main.cell_combine_stop = false;
	}
	
	/// <summary>
	/// Makes a merged pair send the height-11.2 signal. The collider shrinks to 1 x 1 for 0.03 s,
	/// then grows to 11 x 11.2, so overlapping cells get a fresh trigger entry and add to
	/// combine_ver_f and combine_ver_b.
	/// </summary>
	public virtual IEnumerator cell_two_collider ()
	{
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (1, 1);
		cell_color.gameObject.renderer.material.color = UnityEngine.Color.yellow;
		cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.yellow;
		yield return new UnityEngine.WaitForSeconds (0.03f);
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (11, 11.2f);
	}
	
	/// <summary>
	/// Reacts to a touch only on an idle cell (size.x 9.5). A plain live cell adds 1 to
	/// cell_main.cell_on_yellow; a merged, infected or dead cell adds at least 10, which pushes the
	/// count past 2 so Update cancels any pending merge. Example: two plain cells touched raise the
	/// count to 1, then 2. The first cell sees 1 and marks itself for destruction; the second sees
	/// 2 and marks a merge if it had overlapped the first.
	/// </summary>
	public virtual IEnumerator cell_collider ()
	{
		if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
			if (cell_dead == false & startinfected == false) {
				if (cell_combine_two == false)                cell_main.cell_on_yellow++;
				if (cell_combine_two == true) cell_main.cell_on_yellow += 10;
				cell_color.gameObject.renderer.material.color = UnityEngine.Color.yellow;
				cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.yellow;
				touch_sound.gameObject.audio.Play ();
			}
			if (startinfected == true) cell_main.cell_on_yellow += 10;
			if (cell_dead == true) cell_main.cell_on_yellow += 10;
			if (cell_dead == true) {
				// A dead cell gets height 10, which mousebuttonUp_reset counts toward its revival,
				// and turns green.
				GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (9.4f, 10);
				cell_color.gameObject.renderer.material.color = UnityEngine.Color.green;
				cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.green;
				injection_sound.gameObject.audio.Play ();
			}
			// A live, unmerged cell grows to 11 x 11. Neighbours read height 11 as a touched
			// neighbour, and size.x 11 tells Update that an infected cell was itself touched.
			if (cell_dead == false && cell_combine_two == false) {
				GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (11, 11);
			}
			// A merged pair pulses through 5 x 5 to 11 x 11.2 so overlapping cells register a new
			// 11.2 entry.
			if (cell_combine_two == true) {
				GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (5, 5);
				yield return new UnityEngine.WaitForSeconds (0.03f);
				GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (11, 11.2f);
			}
			if (cell_main.cell_on_yellow == 1 && cell_dead   == false &&                 startinfected == false)
				                                                                                          cell_combine_start_destroy = true;
			if (cell_main.cell_on_yellow == 2 && cell_combine == 1 && cell_dead == false &&
			                                                        startinfected  == false) cell_combine_success = true;
		}
	}
	
	public virtual void infected_cell_color ()
	{
		cell_color.gameObject.renderer.material.color = UnityEngine.Color.red;
		cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.red;
	}
	
	public virtual void infected_cell_color_magenta ()
	{
		cell_color.gameObject.renderer.material.color = UnityEngine.Color.cyan;
		cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.cyan;
	}
	
	public virtual void Update ()
	{
		// While any cell keeps cell_main.cell_recycle raised, every cell starts a reset on each
		// frame and new merges stay blocked until some Start clears both flags.
		if (cell_main.cell_recycle == true) {
			cell_main.cell_combine_stop = true;
			StartCoroutine_Auto (mousebuttonUp_reset ());
		}
		// With exactly two plain touches, the first-touched cell confirms that the merge will
		// replace it.
		if (cell_main.cell_on_yellow == 2 && cell_combine_start_destroy == true && cell_dead == false &&
		    startinfected == false)
			cell_combine_destroy = true;
		// A third touch, or any touch that added 10, cancels all merge flags.
		if (cell_main.cell_on_yellow > 2) {
			cell_combine_success        = false;
			cell_combine_start_destroy  = false;
			cell_combine_destroy        = false;
		}
		// Type 0 infection: each eligible frame has a 1 in 2500 chance (Range(0, 2500) returning
		// 500), as long as cell_main.infected is below cell_main.total_infected. If the cell is
		// not cleared in time, turnBlack_delay kills it.
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 0 &&
		    cell_d_never_infected == false && cell_combine_destroy == false && cell_main.infected < cell_main.total_infected) {
			randomNum = UnityEngine.Random.Range (0, 2500);
			if (randomNum == 500) {
				startinfected        = true;
				start_infected_sound.gameObject.audio.Play ();
				cell_main.infected++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				StartCoroutine_Auto (turnBlack_delay ());
				infected_cell_color ();
			}
		}
		// Cleared after six touched-neighbour entries while the cell itself is untouched; the
		// clear adds the type 0 level to cell_infecting_time. Touching the cell itself gives
		// size.x 11 and kills it.
		if (startinfected == true && cell_type == 0 && cell_on_purple == false && stopinfected == false) {
			if (combine_ver_a == 6)
				if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
					cell_main.cell_infecting_time += cell_main.cell_a_lv;
					cell_main.cell_recycle 	    = true;
					cell_main.cell_exp     	    += 1 * cell_main.cell_a_lv;
					recycle ();
					UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
					blood_sound.gameObject.audio.Play ();
				}
			if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 11)
				turnBlack ();
		}
		// Type 1 cannot start while a type 5 infection is active (cell_main.cell_f_is_start).
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 1 &&
		    cell_d_never_infected == false && cell_combine_destroy == false && cell_main.cell_f_is_start     == false && cell_main.infected < cell_main.total_infected) {
			randomNum = UnityEngine.Random.Range (0, 2500);
			if (randomNum == 500) {
				startinfected        = true;
				start_infected_sound.gameObject.audio.Play ();
				cell_main.infected++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				StartCoroutine_Auto                    (cell_b_turnBlack_delay ());
				infected_cell_color ();
			}
		}
		if (startinfected == true && cell_type == 1 && cell_on_purple == false && stopinfected == false) {
			// Needs more than two height-11.2 entries, which come from merged pairs.
			// recycle_cell_b then sends the 11.5 signal that may revive dead neighbours.
			if (combine_ver_b > 2 && GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
				cell_main.cell_recycle 	 = true;
				cell_main.cell_exp 		+= 1 * cell_main.cell_b_lv;
				StartCoroutine_Auto     (recycle_cell_b ());
				UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play ();
			}
			// A direct touch starts cell_b_turnBlack, which sends 11.3; each healthy neighbour
			// that reads it dies with chance 3 * cell_b_lv in 9.
			if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 11)
				StartCoroutine_Auto (cell_b_turnBlack ());
		}
		// Type 5 raises cell_main.cell_f_is_start at once, which blocks new type 1 infections
		// until this one ends either way.
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 5 &&
		    cell_d_never_infected == false && cell_combine_destroy == false                            && cell_main.infected < cell_main.total_infected) {
			randomNum = UnityEngine.Random.Range (0, 2500);
			if (randomNum == 500) {
				cell_main.cell_f_is_start = true;
				cell_f_infected_need = 5;
				// The threshold drops to 4 at y = 3 or y = -3 away from x = 12 and x = -12, and at
				// (±10, ±2); everywhere else it stays 5.
				if (gameObject.transform.position.x != 12 && gameObject.transform.position.x != -12 && gameObject.transform.position.y == 3)
					cell_f_infected_need = 4;
				else if (gameObject.transform.position.x != 12 && gameObject.transform.position.x != -12 && gameObject.transform.position.y == -3)
					cell_f_infected_need                    = 4;
				else if (gameObject.transform.position.y == 2 && gameObject.transform.position.x == 10 ||
				         gameObject.transform.position.y == 2 && gameObject.transform.position.x == -10)
					cell_f_infected_need = 4;
				else if (gameObject.transform.position.y == -2 && gameObject.transform.position.x == 10 ||
				         gameObject.transform.position.y == -2 && gameObject.transform.position.x == -10)
					cell_f_infected_need = 4;
				startinfected        = true;
				start_infected_sound.gameObject.audio.Play ();
				cell_main.infected++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				StartCoroutine_Auto (cell_f_turnBlack_delay ());
				infected_cell_color ();
			}
		}
		if (startinfected == true && cell_type == 5 && cell_on_purple == false && stopinfected == false) {
			// Cleared once combine_ver_f exceeds the threshold. cell_redo falls by the level but
			// not below 1, which makes dead cells quicker to revive, and experience rises by twice
			// the level. Example: cell_redo 3 at level 1 becomes 2; cell_redo 1 at level 3 becomes
			// -2, then is raised back to 1.
			if (combine_ver_f > cell_f_infected_need) {
				cell_main.cell_f_is_start = false;
				cell_f_is_hit        = false;
				cell_f_is_corner     = 0;
				cell_main.cell_recycle   = true;
				if (cell_main.cell_redo > 0) cell_main.cell_redo -= cell_main.cell_f_lv;
				if (cell_main.cell_redo < 1) cell_main.cell_redo = 1;
				cell_main.cell_exp 	    += 2 * cell_main.cell_f_lv;
				recycle ();
				UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play ();
			}
			// Once per reset cycle, asks every merged pair to pulse its 11.2 collider; this is how
			// combine_ver_f grows.
			if (cell_f_is_hit == false) {
				cell_f_is_hit = true;
				foreach (UnityEngine.GameObject cell in cell_two) if (cell != null) cell.gameObject.SendMessage ("cell_two_collider");
			}
		}
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 3 &&
			cell_d_never_infected == false && cell_combine_destroy == false  &&  cell_main.infected < cell_main.total_infected) {
			randomNum = UnityEngine.Random.Range (0, 2500);
			if (randomNum == 500) {
				startinfected        = true;
				start_infected_sound.gameObject.audio.Play ();
				cell_main.infected++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				StartCoroutine_Auto                    (cell_d_turnBlack_delay ());
				infected_cell_color ();
			}
		}
		if (startinfected == true && cell_type == 3 && cell_on_purple == false && stopinfected == false) {
			// Needs more than four touched-neighbour entries and at least one 11.2 entry.
			// recycle_cell_d may then make the respawned cell permanently immune.
			if (combine_ver_a > 4 && combine_ver_b > 0)
				if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
					cell_main.cell_recycle 	= true;
					cell_main.cell_exp         += 2 * cell_main.cell_d_lv;
					recycle_cell_d ();
					UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
					blood_sound.gameObject.audio.Play ();
				}
			// When touched directly, the cell turns permanently black in place with chance 3 *
			// cell_d_lv in 9; level 3 is certain because Range(0, 9) never exceeds 8. Removing the
			// component leaves an untagged, inert black object. Otherwise the cell respawns as
			// dying.
			if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 11) {
				randomNum = UnityEngine.Random.Range (0, 9);
				if (randomNum < 3 * cell_main.cell_d_lv) {
					cell_main.infected--;
					gameObject.tag = "Untagged";
					cell_main.cell_dead_Num++;
					save_load.gameObject.SendMessage ("saving");
					cell_color.gameObject.renderer.material.color = UnityEngine.Color.black;
					cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.black;
					cell_color.gameObject.animation.Stop                  ();
					cell_color.gameObject.transform.localScale     = new UnityEngine.Vector3 (1, 1, 1);
					UnityEngine.Object.Destroy                            (this);
				} else
					cell_d_turnBlack ();
			}
		}
		// Type 4 starts blue with its shield up and gets no red tint until the shield falls.
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 4 &&
		    cell_d_never_infected == false && cell_combine_destroy == false    && cell_main.infected < cell_main.total_infected) {
			randomNum = UnityEngine.Random.Range (0, 2500);
			if (randomNum == 500) {
				cell_e_barrier_1 = true;
				cell_color.gameObject.renderer.material.color = UnityEngine.Color.blue;
				cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.blue;
				startinfected = true;
				start_infected_sound.gameObject.audio.Play ();
				cell_main.infected++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				StartCoroutine_Auto                 	(cell_e_turnBlack_delay ());
			}
		}
		if (startinfected == true && cell_type == 4 && cell_on_purple == false && stopinfected == false) {
			// First clear while the shield is up: after 0.5 s the shield drops and the global
			// flags are released. The cell stays infected and turns red.
			if (combine_ver_a == 6 && cell_e_barrier_1 == true)
				if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
					cell_main.cell_recycle 	    = true;
					StartCoroutine_Auto           (cell_e_barrier_1_delay ());
					UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
					blood_sound.gameObject.audio.Play ();
					infected_cell_color ();
				}
			// Second clear: cell_dead_true_time grows by the level, so dying cells wait longer
			// before turning permanently black.
			if (combine_ver_a == 6 && cell_e_barrier_1 == false)
				if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
					cell_main.cell_dead_true_time += cell_main.cell_e_lv;
					cell_main.cell_recycle 	    = true;
					cell_main.cell_exp                += 2 * cell_main.cell_e_lv;
					recycle ();
					UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
					blood_sound.gameObject.audio.Play ();
				}
			if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 11) cell_e_turnBlack ();
		}
		// Only one type 2 infection can be active at a time. Starting one raises
		// cell_main.cell_on_purple_start, which lets other cells join the outbreak.
		if (startinfected == false && cell_combine_two == false && cell_dead == false && cell_type == 2 &&
		    cell_d_never_infected == false && cell_combine_destroy == false && cell_main.cell_on_purple_one == false && cell_main.infected < cell_main.total_infected) {
			randomNum = UnityEngine.Random.Range (0, 2500);
			if (randomNum == 500) {
				cell_main.cell_on_purple_one = true;
				startinfected        = true;
				start_infected_sound.gameObject.audio.Play ();
				cell_main.infected++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				cell_main.cell_on_purple_start = true;
				StartCoroutine_Auto                (cell_c_turnBlack_delay ());
				infected_cell_color ();
			}
		}
		if (startinfected == true && cell_type == 2 && cell_on_purple == false && stopinfected == false) {
			// Cleared once four outbreak cells have been touched and the source is idle. Resetting
			// the shared counters lets a new type 2 start, and recycle_cell_c sends size 100,
			// which can revive dead cells.
			if (cell_main.cell_on_purple_count >= 4)
				if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 9.5f) {
					cell_main.cell_on_purple_one   = false;
					cell_main.cell_on_purple       = 0;
					cell_main.cell_on_purple_count = 0;
					cell_main.cell_recycle 	     = true;
					cell_main.cell_exp                 += 2 * cell_main.cell_c_lv;
					StartCoroutine_Auto (recycle_cell_c ());
					UnityEngine.Object.Instantiate (blood.gameObject, transform.position, transform.rotation);
					blood_sound.gameObject.audio.Play ();
				}
			// Touching the source ends the outbreak through cell_c_turnBlack, which sends 11.4.
			if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 11) StartCoroutine_Auto (cell_c_turnBlack ());
		}
		// Any live, uninfected, unmerged cell, even one marked never infected, has a 1 in 500
		// chance per frame to join while fewer than five have joined. Recruiting stops once the
		// count reaches four. Joining does not change cell_main.infected.
		if (startinfected == false && cell_combine_two == false && cell_dead == false &&
		    cell_combine_destroy == false && cell_main.cell_on_purple_start == true) {
			randomNum = UnityEngine.Random.Range (0, 500);
			if (randomNum == 250 && 5 > cell_main.cell_on_purple) {
				startinfected = true;
				cell_on_purple = true;
				cell_main.cell_on_purple++;
				cell_color.gameObject.animation.Play ("cell_start_infected");
				if (cell_main.cell_on_purple >= 4) cell_main.cell_on_purple_start = false;
				infected_cell_color_magenta ();
			}
		}
		// Outbreak cells respawn clean once the source clears or dies; touching one adds to
		// cell_main.cell_on_purple_count.
		if (startinfected == true && cell_on_purple == true && stopinfected == false) {
			if (cell_main.cell_on_purple_one == false) recycle_cell_on_purple ();
			if (GetComponent<UnityEngine.BoxCollider2D> ().size.x == 11)
				recycle_cell_on_purple_count ();
		}
		// A dead cell revives after more than 3 * cell_redo touches, and each revival raises
		// cell_redo by one. Example: cell_redo 2 needs 7 touches, and the next revival needs 10.
		if (count_Num > 3 * cell_main.cell_redo && stopinfected == false && cell_dead == true) {
			count_Num = 0;
			cell_dead = false;
			stopinfected = true;
			cell_main.cell_redo++;
			UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
			recycle_sound.gameObject.audio.Play ();
			UnityEngine.Object.Destroy   (this.gameObject);
		}
	}
	
	/// <summary>
	/// Each branch reacts to one collider height used as a signal. Heights are compared as exact
	/// floats, so senders must set exactly these values.
	/// </summary>
	public virtual void  OnTriggerEnter2D (UnityEngine.Collider2D coll)
	{
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 11) {
			if (cell_combine_two == false) combine_ver_a ++;
			// Records a touch made while only one cell was touched, marking this cell as adjacent
			// to the first touch.
			if (cell_main.cell_on_yellow == 1) cell_combine = 1;
			
			// The latest such neighbour overwrites any earlier one, and its position becomes the
			// other end of a merge.
			cell_x_pos = coll.gameObject.transform.position.x;
			cell_y_pos = coll.gameObject.transform.position.y;
		}
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 11.1f) {
			combine_ver_a ++;
			// For an infected type 5 cell, 11.1 entries are counted into cell_f_is_corner, capped
			// at 3; that value survives the reset.
			if (startinfected == true && cell_type == 5 && combine_ver_a == 1) cell_f_is_corner = 1;
			if (startinfected == true && cell_type == 5 && combine_ver_a == 2) cell_f_is_corner = 2;
			if (startinfected == true && cell_type == 5 && combine_ver_a >= 3) cell_f_is_corner = 3;
		}
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 11.2f) {
			combine_ver_f                               += 1;
			combine_ver_b                               += 1;
		}
		// Signal from a type 1 failure: a healthy cell dies with chance 3 * cell_b_lv in 9, so
		// levels 1 to 3 give 3, 6 and 9 in 9.
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 11.3f)
			if (startinfected == false && cell_dead == false && cell_combine_two == false) {
				randomNum = UnityEngine.Random.Range (0, 9);
				if (randomNum < 3 * cell_main.cell_b_lv) infected_turnBlack ();
			}
		// Signal from a type 2 failure: a healthy cell grows to 101 x 101, passing the hit on to
		// every cell its large collider overlaps.
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 11.4f) {
			if (startinfected == false && cell_dead == false && cell_combine_two == false) {
				GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (101, 101);
			}
		}
		// A cell entered by a 101 collider dies with chance 3 * cell_c_lv in 600, for example 3 in
		// 600 at level 1.
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 101 && startinfected == false &&
		    cell_dead    == false                    && cell_combine_two == false) {
			randomNum = UnityEngine.Random.Range (0, 600);
			if (randomNum < 3 * cell_main.cell_c_lv) infected_turnBlack ();
		}
		// Signals from a cleared type 1 cell (11.5) or type 2 cell (100): a dying cell revives
		// with chance 3 * level in 9 and respawns alive with count_Num cleared.
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 11.5f &&
		    cell_dead == true) {
			randomNum = UnityEngine.Random.Range (0, 9);
			if (randomNum < 3 * cell_main.cell_b_lv) {
				cell_dead = false;
				stopinfected   = true;
				count_Num = 0;
				UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
				recycle_sound.gameObject.audio.Play ();
				UnityEngine.Object.Destroy   (this.gameObject);
			}
		}
		if (coll.gameObject.GetComponent<UnityEngine.BoxCollider2D> ().size.y == 100 &&
		    cell_dead == true) {
			randomNum = UnityEngine.Random.Range (0, 9);
			if (randomNum < 3 * cell_main.cell_c_lv) {
				cell_dead = false;
				stopinfected   = true;
				count_Num = 0;
				UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
				recycle_sound.gameObject.audio.Play ();
				UnityEngine.Object.Destroy (this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Kills a healthy cell by respawning it with cell_dead set, unless it is both a successful
	/// merge partner and marked for destruction.
	/// </summary>
	public virtual void  infected_turnBlack ()
	{
		if (cell_combine_success == false || cell_combine_destroy == false) {
			cell_dead = true;
			UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
			UnityEngine.Object.Destroy   (this.gameObject);
		}
	}
	
	/// <summary>
	/// Type 0 timeout: after cell_main.cell_infecting_time the cell dies, and the infecting time
	/// drops by the type 0 level but not below 3. Example: 5 at level 1 becomes 4; 4 at level 3
	/// becomes 1, then is raised to 3. A clear destroys the object first, which stops this
	/// coroutine.
	/// </summary>
	public virtual IEnumerator turnBlack_delay ()
	{
		yield return new UnityEngine.WaitForSeconds (cell_main.cell_infecting_time);
		stopinfected = true;
		cell_dead    = true;
		cell_main.infected--;
		if (cell_main.cell_infecting_time > 3) cell_main.cell_infecting_time -= cell_main.cell_a_lv;
		if (cell_main.cell_infecting_time < 3) cell_main.cell_infecting_time = 3;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// The immediate form, used when an infected type 0 cell is touched directly.
	/// </summary>
	public virtual void  turnBlack ()
	{
		stopinfected = true;
		cell_dead = true;
		cell_main.infected--;
		if (cell_main.cell_infecting_time > 3) cell_main.cell_infecting_time -= cell_main.cell_a_lv;
		if (cell_main.cell_infecting_time < 3) cell_main.cell_infecting_time = 3;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Type 1 timeout: only the height changes, to 11.3, and it is held for 0.1 s so healthy
	/// neighbours can read it before the cell respawns as dying.
	/// </summary>
	public virtual IEnumerator cell_b_turnBlack_delay ()
	{
		yield return new UnityEngine.WaitForSeconds (cell_main.cell_infecting_time);
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (GetComponent<UnityEngine.BoxCollider2D> ().size.x, 11.3f);
		stopinfected = true;
		cell_dead    = true;
		cell_main.infected--;
		yield return new UnityEngine.WaitForSeconds (0.1f);
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	public virtual IEnumerator cell_b_turnBlack ()
	{
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (GetComponent<UnityEngine.BoxCollider2D> ().size.x, 11.3f);
		stopinfected = true;
		cell_dead    = true;
		cell_main.infected--;
		yield return new UnityEngine.WaitForSeconds (0.1f);
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// The type 2 timeout also frees the shared outbreak state, so another type 2 can start and the
	/// outbreak cells respawn.
	/// </summary>
	public virtual IEnumerator cell_c_turnBlack_delay ()
	{
		yield return new UnityEngine.WaitForSeconds (cell_main.cell_infecting_time);
		cell_main.cell_on_purple_one   = false;
		cell_main.cell_on_purple       = 0;
		cell_main.cell_on_purple_count = 0;
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (GetComponent<UnityEngine.BoxCollider2D> ().size.x, 11.4f);
		stopinfected = true;
		cell_dead    = true;
		cell_main.infected--;
		yield return new UnityEngine.WaitForSeconds (0.1f);
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	public virtual IEnumerator cell_c_turnBlack ()
	{
		cell_main.cell_on_purple_one   = false;
		cell_main.cell_on_purple       = 0;
		cell_main.cell_on_purple_count = 0;
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (GetComponent<UnityEngine.BoxCollider2D> ().size.x, 11.4f);
		stopinfected = true;
		cell_dead    = true;
		cell_main.infected--;
		yield return new UnityEngine.WaitForSeconds (0.1f);
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Type 3 timeout: the same permanent-black roll used for a direct touch in Update.
	/// </summary>
	public virtual IEnumerator cell_d_turnBlack_delay ()
	{
		yield return new UnityEngine.WaitForSeconds (cell_main.cell_infecting_time);
		randomNum = UnityEngine.Random.Range (0, 9);
		if (randomNum < 3 * cell_main.cell_d_lv) {
			cell_main.infected--;
			gameObject.tag = "Untagged";
			cell_main.cell_dead_Num++;
			save_load.gameObject.SendMessage ("saving");
			cell_color.gameObject.renderer.material.color = UnityEngine.Color.black;
			cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.black;
			cell_color.gameObject.animation.Stop                  ();
			cell_color.gameObject.transform.localScale     = new UnityEngine.Vector3 (1, 1, 1);
			// Only this component is removed, so the black object stays on the board but these
			// rules stop running on it.
			UnityEngine.Object.Destroy                            (this);
		} else
			cell_d_turnBlack ();
	}
	
	public virtual void  cell_d_turnBlack ()
	{
		stopinfected = true;
		cell_dead = true;
		cell_main.infected--;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Type 4 timeout: lowers cell_dead_true_time by the type 4 level, but not below 3.
	/// </summary>
	public virtual IEnumerator cell_e_turnBlack_delay ()
	{
		yield return new UnityEngine.WaitForSeconds              (cell_main.cell_infecting_time);
		stopinfected                   = true;
		cell_dead                      = true;
		cell_main.infected--;
		if (cell_main.cell_dead_true_time > 3) cell_main.cell_dead_true_time -= cell_main.cell_e_lv;
		if (cell_main.cell_dead_true_time < 3) cell_main.cell_dead_true_time = 3;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	public virtual void  cell_e_turnBlack ()
	{
		stopinfected = true;
		cell_dead = true;
		cell_main.infected--;
		if (cell_main.cell_dead_true_time > 3) cell_main.cell_dead_true_time -= cell_main.cell_e_lv;
		if (cell_main.cell_dead_true_time < 3) cell_main.cell_dead_true_time = 3;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Lowers the type 4 shield after 0.5 s; the cell stays infected and needs a second round of
	/// six touches.
	/// </summary>
	public virtual IEnumerator cell_e_barrier_1_delay ()
	{
		yield return new UnityEngine.WaitForSeconds (0.5f);
		cell_e_barrier_1            = false;
		cell_main.cell_recycle   = false;
		cell_main.cell_combine_stop = false;
	}
	
	/// <summary>
	/// Type 5 timeout: releases cell_main.cell_f_is_start and raises cell_redo by the level, which
	/// makes dead cells harder to revive.
	/// </summary>
	public virtual IEnumerator cell_f_turnBlack_delay ()
	{
		yield return new UnityEngine.WaitForSeconds (cell_main.cell_infecting_time);
		cell_main.cell_f_is_start = false;
		cell_f_is_hit             = false;
		cell_f_is_corner          = 0;
		stopinfected              = true;
		cell_dead                 = true;
		cell_main.infected--;
		cell_main.cell_redo += cell_main.cell_f_lv;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// The immediate form of the type 5 failure.
	/// </summary>
	public virtual void  cell_f_turnBlack ()
	{
		cell_main.cell_f_is_start = false;
		cell_f_is_hit             = false;
		cell_f_is_corner          = 0;
		stopinfected              = true;
		cell_dead                 = true;
		cell_main.infected--;
		cell_main.cell_redo += cell_main.cell_f_lv;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Respawns a cleared cell. The clone keeps its flags but rolls a new type in Start, and
	/// cell_main.infected is decremented.
	/// </summary>
	public virtual void  recycle ()
	{
		stopinfected                 = true;
		cell_main.infected--;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Type 1 clear: holds the 11.5 signal for 0.03 s so nearby dead cells can roll for revival.
	/// </summary>
	public virtual IEnumerator recycle_cell_b ()
	{
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (11.5f, 11.5f);
		stopinfected = true;
		cell_main.infected--;
		yield return new UnityEngine.WaitForSeconds (0.03f);
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Type 2 clear: a 100 x 100 collider reaches well past the neighbours, so dead cells across a
	/// wide area roll for revival.
	/// </summary>
	public virtual IEnumerator recycle_cell_c ()
	{
		GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (100, 100);
		stopinfected = true;
		cell_main.infected--;
		yield return new UnityEngine.WaitForSeconds (0.03f);
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// With chance 3 * cell_d_lv in 9, the respawned cell is flagged never to be infected again.
	/// </summary>
	public virtual void  recycle_cell_d ()
	{
		randomNum = UnityEngine.Random.Range (0, 9);
		if (randomNum < 3 * cell_main.cell_d_lv) cell_d_never_infected = true;
		stopinfected                   = true;
		cell_main.infected--;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Respawns a touched outbreak cell and adds it to the count the type 2 source needs before it
	/// can be cleared.
	/// </summary>
	public virtual void  recycle_cell_on_purple_count ()
	{
		stopinfected                    = true;
		cell_main.cell_on_purple_count++;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	public virtual void  recycle_cell_on_purple ()
	{
		stopinfected                    = true;
		UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
		UnityEngine.Object.Destroy   (this.gameObject);
	}
	
	/// <summary>
	/// Splits a merged pair into two cells at one-fifth scale at the two recorded positions.
	/// cell_combine_two is cleared first so both clones start as plain cells.
	/// </summary>
	public virtual void cell_combine_separate ()
	{
		cell_combine_two = false;
		UnityEngine.GameObject originCell = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.gameObject,
			                               new UnityEngine.Vector3 (cell_x_pos_origen, cell_y_pos_origen, 0.0f),
			                               UnityEngine.Quaternion.identity);
		UnityEngine.GameObject centerCell = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.gameObject,
			                               new UnityEngine.Vector3 (cell_x_pos_center, cell_y_pos_center, 0.0f),
			                               UnityEngine.Quaternion.identity);
		originCell.gameObject.transform.localScale = new UnityEngine.Vector3 (0.2f, 0.2f, 0.2f);
		centerCell.gameObject.transform.localScale = new UnityEngine.Vector3 (0.2f, 0.2f, 0.2f);
		UnityEngine.Object.Destroy (this.gameObject);
	}
	
	/// <summary>
	/// After cell_main.cell_dead_true_time the dying cell becomes permanently black: untagged,
	/// counted in cell_dead_Num, saved, and stripped of this component. A revival before then
	/// destroys the object and this coroutine with it.
	/// </summary>
	public virtual IEnumerator cell_dead_true ()
	{
		yield return new UnityEngine.WaitForSeconds  (cell_main.cell_dead_true_time);
		gameObject.tag = "Untagged";
		cell_main.cell_dead_Num++;
		save_load.gameObject.SendMessage ("saving");
		cell_color.gameObject.renderer.material.color = UnityEngine.Color.black;
		cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.black;
		cell_color.gameObject.animation.Stop                  ();
		cell_dead_sound.gameObject.audio.Play ();
		UnityEngine.Object.Destroy                            (this);
	}
	
	/// <summary>
	/// Start-time variant: the same black state, without counting or saving.
	/// </summary>
	public virtual void  start_cell_dead_true ()
	{
		gameObject.tag = "Untagged";
		cell_color.gameObject.renderer.material.color = UnityEngine.Color.black;
		cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.black;
		cell_color.gameObject.animation.Stop                  ();
		UnityEngine.Object.Destroy                            (this);
	}
	
	/// <summary>
	/// Ends a touch round for this cell. It counts revival touches, performs a pending merge and
	/// zeroes the trigger counters. After 0.03 s it removes the first merge partner, restores the
	/// idle collider and colour, and refreshes the merged-pair list.
	/// </summary>
	public virtual IEnumerator mousebuttonUp_reset ()
	{
		if (GetComponent<UnityEngine.BoxCollider2D> ().size.y == 10) count_Num++;
		if (cell_combine_two == false && cell_combine_success == true && startinfected == false &&
		    cell_main.cell_combine_stop == false) {
			// Set before cloning so the clone inherits cell_combine_two, the cell_two tag and
			// cell_x_pos, and takes the merged path through Start.
			cell_combine_two             = true;
			gameObject.tag = "cell_two";
			UnityEngine.GameObject combine_cell = (UnityEngine.GameObject)UnityEngine.Object.Instantiate (this.gameObject, transform.position, transform.rotation);
			// Equal x means the pair lies vertically, so the merged cell is stretched and moved to
			// the midpoint in y only.
			if (transform.position.x == cell_x_pos) {
				combine_cell.gameObject.transform.localScale = new UnityEngine.Vector3 (0.2f, 0.4f, 0.4f);
				float midY = (transform.position.y + cell_y_pos) / 2;
				UnityEngine.Vector3 combinePos = combine_cell.gameObject.transform.position;
				combinePos.y = midY;
				combine_cell.gameObject.transform.position = combinePos;
			} else {
				combine_cell.gameObject.transform.localScale = new UnityEngine.Vector3 (0.15f, 0.4f, 0.4f);
				float midX = (transform.position.x + cell_x_pos) / 2;
				UnityEngine.Vector3 combinePosX = combine_cell.gameObject.transform.position;
				combinePosX.x = midX;
				combine_cell.gameObject.transform.position = combinePosX;
				float midY = (transform.position.y + cell_y_pos) / 2;
				UnityEngine.Vector3 combinePosY = combine_cell.gameObject.transform.position;
				combinePosY.y = midY;
				combine_cell.gameObject.transform.position = combinePosY;
				if (transform.position.x < cell_x_pos && transform.position.y < cell_y_pos)
					combine_cell.gameObject.transform.Rotate (0.0f, 0.0f, 125);
				else if (transform.position.x < cell_x_pos && transform.position.y > cell_y_pos)
					combine_cell.gameObject.transform.Rotate (0.0f, 0.0f, 65);
				else if (transform.position.x > cell_x_pos && transform.position.y < cell_y_pos)
					combine_cell.gameObject.transform.Rotate (0.0f, 0.0f, 65);
				else if (transform.position.x > cell_x_pos && transform.position.y > cell_y_pos)
					combine_cell.gameObject.transform.Rotate (0.0f, 0.0f, 125);
			}
			// Tells the first-touched cell, through cell_main, that the merge happened, so it
			// removes itself after the wait below.
			cell_main.cell_combine_success = true;
			UnityEngine.Object.Destroy                               (this.gameObject);
		}
		combine_ver_a = 0;
		combine_ver_f = 0;
		combine_ver_b = 0;
		// An infected type 5 cell keeps its corner count as a head start toward
		// cell_f_infected_need.
		if (startinfected == true && cell_type == 5 && cell_f_is_corner > 0) combine_ver_f = cell_f_is_corner;
		yield return new UnityEngine.WaitForSeconds                                      (0.03f);
		cell_f_is_hit = false;
		if (cell_combine_two == false && cell_combine_success == false && cell_combine_destroy == true &&
		    startinfected == false && cell_dead == false && cell_main.cell_combine_success == true) {
			cell_main.cell_combine_success = false;
			UnityEngine.Object.Destroy                                (this.gameObject);
		}
		// Healthy cells and infected type 5 cells return to the idle 9.5 size, so the touch checks
		// in cell_collider and Update apply to them again.
		if (startinfected == false) {
			GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (9.5f, 9.5f);
		}
		if (startinfected == true && cell_type == 5) {
			GetComponent<UnityEngine.BoxCollider2D> ().size = new UnityEngine.Vector2 (9.5f, 9.5f);
		}
		cell_combine                 = 0;
		cell_combine_success        = false;
		cell_combine_start_destroy  = false;
		cell_combine_destroy        = false;
		if (startinfected == false && cell_dead == false && cell_d_never_infected == false) {
			cell_color.gameObject.renderer.material.color = UnityEngine.Color.white;
			cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.white;
		}
		// Colour is restored by state: dying cells magenta and immune healthy cells green,
		// overriding the white set just above.
		if (cell_dead == true) {
			cell_color.gameObject.renderer.material.color = UnityEngine.Color.magenta;
			cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.magenta;
		}
		if (cell_d_never_infected == true &&
		    startinfected         == false) {
			cell_color.gameObject.renderer.material.color = UnityEngine.Color.green;
			cell_color_infected.gameObject.renderer.material.color = UnityEngine.Color.green;
		}
		cell_two = UnityEngine.GameObject.FindGameObjectsWithTag ("cell_two");
	}
	
	/// <summary>
	/// Runs a last reset, then removes this component after 0.1 s so the cell stops reacting.
	/// </summary>
	public virtual IEnumerator On_end ()
	{
		StartCoroutine_Auto          (mousebuttonUp_reset ());
		yield return new UnityEngine.WaitForSeconds (0.1f);
		UnityEngine.Object.Destroy   (this);
	}
	
	public virtual void Main ()
	{
	}
}
