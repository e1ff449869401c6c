/*
 * Drives one cell object: the cell is coloured and textured by type, can be touched (its trigger
 * box grows), can merge with a touched neighbour, and can catch infection, spread it, die and be
 * revived. Cells message each other almost entirely through BoxCollider2D size: OnTriggerEnter2D
 * reads a neighbour's box height (11, 11.1, 11.2, 11.3, 11.4, 11.5, 100, 101) as a message, and
 * 9.5 by 9.5 marks an idle cell. Most state changes clone the GameObject with Instantiate and
 * destroy the old one, so Start runs again on a copy that keeps the public fields Start does not
 * reset. Shared counters and flags are statics on cell_main; Update polls them every frame, and
 * while cell_main.cell_recycle is set every cell runs mousebuttonUp_reset, which settles merges,
 * counts injections and returns boxes to idle.
 */
using UnityEngine;
using System.Collections;

public class training_cell : MonoBehaviour
{
	private cell_main csScript;
	
	 public bool infected_control;
	 /// <summary>
	 /// Selects the texture in Start (0 to 5 map to cell_a through cell_f) and which infection
	 /// rules Update applies; any other value leaves the material texture unchanged.
	 /// </summary>
	 public int cell_type;
	 public Texture cell_a;
	 public Texture cell_b;
	 public Texture cell_c;
	 public Texture cell_d;
	 public Texture cell_e;
	 public Texture cell_f;
	 public GameObject cell_color;
	 public GameObject touch_sound;
	 public GameObject start_infected_sound;
	 public GameObject injection_sound;
	 public GameObject recycle_sound;
	 public GameObject blood_sound;
	 public GameObject blood;
	 public GameObject cell_dead_sound;
	 public GameObject combine_sound;
	 /// <summary>
	 /// Survives the Instantiate/Destroy respawn, so the clone's Start shows the cell as dead and
	 /// its touches count toward revival rather than toward merging.
	 /// </summary>
	 public bool cell_dead= false;
	 /// <summary>
	 /// Counts touches made while the box was 9.4 by 10 (see mousebuttonUp_reset); Update revives
	 /// the dead cell once this exceeds 3 * cell_main.cell_redo.
	 /// </summary>
	 public int count_Num= 0;
	 /// <summary>
	 /// Extra life for an infected type 4 cell: the first six counted contacts only clear this
	 /// flag, and the next six cure it.
	 /// </summary>
	 public bool cell_e_barrier_1= false;
	 /// <summary>
	 /// Marks a cell of any type caught by the random spread from an infected type 2 cell; such
	 /// cells skip their own type's progress rules, which all require !cell_on_purple.
	 /// </summary>
	 public bool cell_on_purple= false;
	 public int randomNum= 0;
	
	 /// <summary>
	 /// Counts neighbour boxes of height 11 or 11.1 that entered since the last reset; types 0 and
	 /// 4 cure at exactly 6, and type 3 needs more than 4.
	 /// </summary>
	 public int combine_ver_a= 0;
	 public float combine_ver_f= 0;
	 public float combine_ver_b= 0;
	 /// <summary>
	 /// Set to 5 when a type 5 cell is infected, so six counted 11.2 contacts are needed to cure
	 /// it.
	 /// </summary>
	 public int cell_f_infected_need= 0;
	 /// <summary>
	 /// Number of height-11.1 contacts (capped at 3) seen by an infected type 5 cell;
	 /// mousebuttonUp_reset seeds combine_ver_f with it, so those contacts persist across resets.
	 /// </summary>
	 public float cell_f_is_corner= 0;
	 /// <summary>
	 /// Gates the SendMessage from an infected type 5 cell to every cell_two object; cleared 0.03 s
	 /// into each reset so the message can go out again.
	 /// </summary>
	 public bool cell_f_is_hit= false;
	 
	 public bool startinfected= false;
	 /// <summary>
	 /// Set just before a cell is respawned or killed, so Update's progress blocks stop acting in
	 /// the frames before Destroy takes effect.
	 /// </summary>
	 public bool stopinfected= false;
	 /// <summary>
	 /// Start does not reset this, so the respawned cell stays green and every infection-start
	 /// check excludes it.
	 /// </summary>
	 public bool cell_d_never_infected= false;
	
	 /// <summary>
	 /// Set to 1 when a height-11 box enters while cell_main.cell_on_yellow is 1, meaning this cell
	 /// borders the only touched cell.
	 /// </summary>
	 public int cell_combine= 0;
	 public bool cell_combine_success= false;
	 /// <summary>
	 /// Set on the first touched cell; Update promotes it to cell_combine_destroy when a second
	 /// cell is touched, and that cell is removed once the merge completes.
	 /// </summary>
	 public bool cell_combine_start_destroy= false;
	 public bool cell_combine_destroy= false;
	 /// <summary>
	 /// True for a merged cell; Start plays the merge animation and splits it back after
	 /// cell_main.cell_separate_time.
	 /// </summary>
	 public bool cell_combine_two= false;
	/// <summary>
	/// Refreshed at the end of every reset with all objects tagged cell_two; infected type 5 cells
	/// message each of them.
	/// </summary>
	public GameObject[] cell_two;
	
	 //For separate.
	 public float cell_x_pos;
	 public float cell_y_pos;
	 /// <summary>
	 /// Start copies the last neighbour position into the origin and, for plain cells, its own
	 /// position into the centre; cell_combine_separate places the two halves there.
	 /// </summary>
	 public float cell_x_pos_origen;
	 public float cell_y_pos_origen;
	 public float cell_x_pos_center;
	 public float cell_y_pos_center;
	public RuntimePlatform platform = Application.platform;

	public IEnumerator Start () {
		csScript = (cell_main)GetComponent("cell_main");
		// Per-life state is cleared here because every respawn is a clone carrying the previous
		// object's public fields.
		startinfected= false;
		stopinfected= false;
		infected_control= false;
		combine_ver_a = 0;
		combine_ver_f = 0;
		combine_ver_b = 0;
		cell_f_is_corner= 0;
		cell_combine = 0;
		cell_combine_success= false;
		cell_combine_start_destroy= false;
		cell_combine_destroy= false;
		cell_on_purple= false;
		cell_color.gameObject.renderer.material.color = Color.white;
		
		// A dead cell reaches this point through a respawn that kept cell_dead set, so the death
		// is shown on the new copy.
		if (cell_dead == true)	{
			cell_color.gameObject.animation.Play("cell_combine_two");
			cell_color.gameObject.renderer.material.color = Color.magenta;
			cell_dead_sound.gameObject.audio.Play();
		}
		
		if (cell_d_never_infected == true)
			cell_color.gameObject.renderer.material.color = Color.green;
		
		// 9.5 by 9.5 is the idle box; cell_collider and Update compare size.x with 9.5 to know the
		// cell is untouched.
		GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
		// For a merged cell cell_x_pos still holds the partner position copied from the cell that
		// created it.
		cell_x_pos_origen = cell_x_pos;
		cell_y_pos_origen = cell_y_pos;
		
		// A merged cell keeps the cell_two tag its creator set, waits
		// cell_main.cell_separate_time, and then splits into two new cells.
		if (cell_combine_two) {
			cell_color.gameObject.animation.Play("cell_combine_two");
			combine_sound.gameObject.audio.Play();
			yield return new WaitForSeconds(cell_main.cell_separate_time);
			cell_combine_separate();
			
		}
		if (!cell_combine_two)	{
			gameObject.tag = "cell";
			cell_x_pos_center = transform.position.x;
			cell_y_pos_center = transform.position.y;
			cell_color.gameObject.animation.Play("cell_recycle");
		}
		
		
		if (cell_type==0) cell_color.gameObject.renderer.material.mainTexture = cell_a;
		if (cell_type==1) cell_color.gameObject.renderer.material.mainTexture = cell_b;
		if (cell_type==2) cell_color.gameObject.renderer.material.mainTexture = cell_c;
		if (cell_type==3) cell_color.gameObject.renderer.material.mainTexture = cell_d;
		if (cell_type==4) cell_color.gameObject.renderer.material.mainTexture = cell_e;
		if (cell_type==5) cell_color.gameObject.renderer.material.mainTexture = cell_f;
		
		// Half a second after any cell starts, the global recycle and combine-stop flags are
		// cleared, ending the per-frame resets that Update launches while cell_recycle is set.
		yield return new WaitForSeconds(0.5f);
		cell_main.cell_recycle = false;
		cell_main.cell_combine_stop = false;
	}
	
	 /// <summary>
	 /// Called by SendMessage from an infected type 5 cell: turns yellow and collapses the box to 1
	 /// by 1, then after 0.03 s grows it to 11 by 11.2, so overlapping cells enter the new box and
	 /// count the 11.2 height into combine_ver_f and combine_ver_b.
	 /// </summary>
	 public IEnumerator cell_two_collider ()  {
		GetComponent<BoxCollider2D>().size = new Vector2(1, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 1);
		cell_color.gameObject.renderer.material.color = Color.yellow;
		yield return new WaitForSeconds( 0.03f);
		GetComponent<BoxCollider2D>().size = new Vector2(11, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.2f);
		
		
	}
	
	 /// <summary>
	 /// Handles one touch. Only an idle cell (width 9.5) reacts, so repeated calls on a grown box
	 /// do nothing. It adds to cell_main.cell_on_yellow: 1 for a plain healthy cell, 10 for a
	 /// merged, infected or dead one. Two plain cells therefore give 2, while a plain cell followed
	 /// by an infected one gives 11, pushing the count past 2 so Update cancels the merge.
	 /// </summary>
	 public IEnumerator cell_collider ()  {
		if (GetComponent<BoxCollider2D>().size.x == 9.5f) {
		if (!cell_dead && !startinfected)	{
			if (!cell_combine_two) 
				cell_main.cell_on_yellow++;
			if (cell_combine_two == true) 
				cell_main.cell_on_yellow += 10;
			cell_color.gameObject.renderer.material.color = Color.yellow;
			touch_sound.gameObject.audio.Play();
		}
		if (startinfected == true)
			cell_main.cell_on_yellow += 10;
			
		if (cell_dead == true)
			cell_main.cell_on_yellow += 10;
			
		// A dead cell's 9.4 by 10 box marks an injection; mousebuttonUp_reset counts height 10
		// into count_Num before restoring the idle size.
		if (cell_dead == true) {
			GetComponent<BoxCollider2D>().size = new Vector2(9.4f, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 10);
			cell_color.gameObject.renderer.material.color = Color.green;
			injection_sound.gameObject.audio.Play();
		}
		
		// The 11 by 11 box is the touched message: neighbours read height 11 in OnTriggerEnter2D,
		// and Update kills an infected cell whose width is 11.
		if (!cell_dead && !cell_combine_two)
		{
			GetComponent<BoxCollider2D>().size = new Vector2(11, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11);
		}
		// A merged cell pulses its box to 5 and then to 11 by 11.2, so neighbours register a fresh
		// 11.2 contact.
		if (cell_combine_two == true) {
			GetComponent<BoxCollider2D>().size = new Vector2(5, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 5);
			yield return new WaitForSeconds( 0.03f);
			GetComponent<BoxCollider2D>().size = new Vector2(11, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.2f);
		}
		
		// For a merged cell this runs after its 0.03 s wait. A first plain touch marks this cell
		// for removal; a second plain touch on a cell bordering the first (cell_combine 1) marks
		// it to merge.
		if (cell_main.cell_on_yellow == 1 && !cell_dead && !startinfected)
			cell_combine_start_destroy = true;
		if (cell_main.cell_on_yellow == 2 && cell_combine == 1 && !cell_dead && !startinfected)
			cell_combine_success = true;
		}
		
	}
	
	 public void infected_cell_color ()  {
		cell_color.gameObject.renderer.material.color = Color.red;
	}
	
	 /// <summary>
	 /// Purple-spread cells are shown cyan.
	 /// </summary>
	 public void infected_cell_color_magenta ()  {
		cell_color.gameObject.renderer.material.color = Color.cyan;
	}
	 public void Update () {
	// While the flag stays set, a new reset coroutine starts on every frame; a respawned cell's
	// Start or cell_e_barrier_1_delay clears the flag after 0.5 s.
	if (cell_main.cell_recycle == true) {
		cell_main.cell_combine_stop = true;
		StartCoroutine(mousebuttonUp_reset());
	}
	
	// With exactly two plain touches, the first touched cell is marked for removal after the
	// merge.
	if (cell_main.cell_on_yellow == 2 && cell_combine_start_destroy == true && !cell_dead && !startinfected)
		cell_combine_destroy = true;
	
	// Any count above 2 means a third touch or a non-plain cell was involved, so no merge happens.
	if (cell_main.cell_on_yellow > 2) {
		cell_combine_success = false;
		cell_combine_start_destroy = false;
		cell_combine_destroy = false;
	}
	
	////Cell infected.
		if (!startinfected && !cell_combine_two && !cell_dead && cell_type == 0 && !cell_d_never_infected && !cell_combine_destroy && infected_control == true && cell_main.infected < cell_main.total_infected)	{
		// Starts only while cell_main.infected is below cell_main.total_infected; the delay
		// coroutine kills the cell after cell_main.cell_infecting_time unless it is cured or
		// touched first.
		startinfected = true;
		start_infected_sound.gameObject.audio.Play();
		cell_main.infected ++;
		
		cell_color.gameObject.animation.Play("cell_start_infected");
		StartCoroutine(turnBlack_delay());
		
		infected_cell_color();
	}
	
		if (startinfected && cell_type == 0 && !cell_on_purple && !stopinfected)
		{
		// Cure needs six counted neighbour contacts while the box is idle. Each cure lengthens
		// cell_main.cell_infecting_time by cell_a_lv, and setting cell_recycle makes every cell
		// run its reset.
		if (combine_ver_a == 6 && GetComponent<BoxCollider2D>().size.x == 9.5f) {
		cell_main.cell_infecting_time+=cell_main.cell_a_lv;
			cell_main.cell_recycle = true;
			recycle();
			Instantiate(blood.gameObject, transform.position, transform.rotation);
				blood_sound.gameObject.audio.Play();
			}
		// Touching an infected cell (width 11) kills it at once.
		if (GetComponent<BoxCollider2D>().size.x == 11)
			turnBlack();
	}
	
		// Type 1 infection also waits while cell_main.cell_f_is_start is set.
		if (!startinfected && !cell_combine_two && !cell_dead && cell_type == 1 && !cell_d_never_infected && !cell_combine_destroy && infected_control == true && !cell_main.cell_f_is_start && cell_main.infected < cell_main.total_infected)	{
		startinfected = true;
		start_infected_sound.gameObject.audio.Play();
		cell_main.infected ++;
		cell_color.gameObject.animation.Play("cell_start_infected");
		StartCoroutine(cell_b_turnBlack_delay());
		infected_cell_color();
	}
	
		if (startinfected && cell_type == 1 && !cell_on_purple && !stopinfected)
		{
		// Cure needs at least three height-11.2 contacts; recycle_cell_b then shows height 11.5,
		// so nearby dead cells may revive.
		if (combine_ver_b > 2 && GetComponent<BoxCollider2D>().size.x == 9.5f) {
			cell_main.cell_recycle = true;
			StartCoroutine(recycle_cell_b());
			Instantiate(blood.gameObject, transform.position, transform.rotation);
			blood_sound.gameObject.audio.Play();
		}
		// Killing a type 1 cell shows height 11.3, giving each healthy neighbour a 3 * cell_b_lv
		// in 9 chance to die too.
		if (GetComponent<BoxCollider2D>().size.x == 11)
			StartCoroutine(cell_b_turnBlack());
	}
	
		if (!startinfected && !cell_combine_two && !cell_dead && cell_type == 5 && !cell_d_never_infected && !cell_combine_destroy && infected_control == true && cell_main.infected < cell_main.total_infected)	{
		startinfected = true;
		cell_f_infected_need = 5;
		start_infected_sound.gameObject.audio.Play();
		cell_main.infected ++;
		cell_color.gameObject.animation.Play("cell_start_infected");
		StartCoroutine(cell_f_turnBlack_delay());
		infected_cell_color();
	}
	
		if (startinfected && cell_type == 5 && !cell_on_purple && !stopinfected)
		{
		// Cure comes once more than cell_f_infected_need 11.2 contacts are counted. It lowers
		// cell_main.cell_redo by cell_f_lv, floored at 1, so dead cells need fewer injections:
		// redo 3 at level 1 becomes 2, and redo 1 becomes 0 and is raised back to 1.
		if (combine_ver_f > cell_f_infected_need) {
			cell_main.cell_f_is_start = false;
			cell_f_is_hit = false;
			cell_f_is_corner = 0;
			cell_main.cell_recycle = true;
			if (cell_main.cell_redo > 0) cell_main.cell_redo -= cell_main.cell_f_lv;
			if (cell_main.cell_redo < 1) cell_main.cell_redo = 1;
			recycle();
			Instantiate(blood.gameObject, transform.position, transform.rotation);
			blood_sound.gameObject.audio.Play();
		}
		// Sends cell_two_collider once per reset cycle to every merged cell still present; each
		// answers with an 11.2 box.
		if (!cell_f_is_hit) {
			cell_f_is_hit = true;
			foreach (GameObject cell_two_obj in cell_two)
				if (cell_two_obj != null)
					cell_two_obj.gameObject.SendMessage("cell_two_collider");
		}
	}
	
		if (!startinfected && !cell_combine_two && !cell_dead && cell_type == 3 && !cell_d_never_infected && !cell_combine_destroy && infected_control == true && cell_main.infected < cell_main.total_infected)	{
		startinfected = true;
		start_infected_sound.gameObject.audio.Play();
		cell_main.infected ++;
		cell_color.gameObject.animation.Play("cell_start_infected");
		StartCoroutine(cell_d_turnBlack_delay());
		infected_cell_color();
	}
	
		if (startinfected && cell_type == 3 && !cell_on_purple && !stopinfected)
		{
		// Type 3 cure needs more than four 11 or 11.1 contacts plus at least one 11.2 contact.
		if (combine_ver_a > 4 && combine_ver_b > 0 && GetComponent<BoxCollider2D>().size.x == 9.5f) {
			cell_main.cell_recycle = true;
			recycle_cell_d();
			Instantiate(blood.gameObject, transform.position, transform.rotation);
			blood_sound.gameObject.audio.Play();
		}
		if (GetComponent<BoxCollider2D>().size.x == 11) {
			// Random.Range(0, 9) yields 0 to 8, so the chance is 3 * cell_d_lv in 9: 3/9 at level
			// 1, and certain at level 3 or above. On success only this component is removed,
			// leaving a black, untagged cell that no longer reacts; otherwise the cell dies
			// normally.
			randomNum = Random.Range(0, 9);
			if (randomNum < 3 * cell_main.cell_d_lv) {
				cell_main.infected --;
				gameObject.tag = "Untagged";
				cell_color.gameObject.renderer.material.color = Color.black;
				cell_color.gameObject.animation.Stop();
				cell_color.gameObject.transform.localScale = new Vector3(1, 1, 1);
				Destroy(this);
			} else {
			cell_d_turnBlack();
			}
		}
	}
	
		if (!startinfected && !cell_combine_two && !cell_dead && cell_type == 4 && !cell_d_never_infected && !cell_combine_destroy && infected_control == true && cell_main.infected < cell_main.total_infected)	{
		startinfected = true;
		// Type 4 starts blue with its barrier and without the red tint used by the other types.
		cell_e_barrier_1 = true;
		cell_color.gameObject.renderer.material.color = Color.blue;
		start_infected_sound.gameObject.audio.Play();
		cell_main.infected ++;
		cell_color.gameObject.animation.Play("cell_start_infected");
		StartCoroutine(cell_e_turnBlack_delay());
	}
	
		if (startinfected && cell_type == 4 && !cell_on_purple && !stopinfected)
		{
		// The first six contacts only break the barrier; the next six cure the cell and raise
		// cell_main.cell_dead_true_time by cell_e_lv.
		if (combine_ver_a == 6 && cell_e_barrier_1 == true && GetComponent<BoxCollider2D>().size.x == 9.5f) {
			cell_main.cell_recycle = true;
			StartCoroutine(cell_e_barrier_1_delay());
			Instantiate(blood.gameObject, transform.position, transform.rotation);
			blood_sound.gameObject.audio.Play();
			infected_cell_color();
		}
		if (combine_ver_a == 6 && !cell_e_barrier_1 && GetComponent<BoxCollider2D>().size.x == 9.5f) {
			cell_main.cell_dead_true_time += cell_main.cell_e_lv;
			cell_main.cell_recycle = true;
			recycle();
			Instantiate(blood.gameObject, transform.position, transform.rotation);
			blood_sound.gameObject.audio.Play();
		}
		if (GetComponent<BoxCollider2D>().size.x == 11)
			cell_e_turnBlack();
	}
	
		// Only one type 2 cell can be infected at once; cell_on_purple_one stays set until it dies,
		// is recycled or the stage is entered again.
		if (!startinfected && !cell_combine_two && !cell_dead && cell_type == 2 && !cell_d_never_infected && !cell_combine_destroy && infected_control == true && !cell_main.cell_on_purple_one && cell_main.infected < cell_main.total_infected)	{
		startinfected = true;
		cell_main.cell_on_purple_one = true;
		start_infected_sound.gameObject.audio.Play();
		cell_main.infected ++;
		cell_color.gameObject.animation.Play("cell_start_infected");
		// Opens the purple spread that the block below runs on other cells.
		cell_main.cell_on_purple_start = true;
		StartCoroutine(cell_c_turnBlack_delay());
		infected_cell_color();
	}
	
		if (startinfected && cell_type == 2 && !cell_on_purple && !stopinfected)
		{
		// The single type 2 cell is cured after four purple cells have been touched; clearing the
		// shared purple counters lets another type 2 cell start.
		if (cell_main.cell_on_purple_count >= 4 && GetComponent<BoxCollider2D>().size.x == 9.5f) {
			cell_main.cell_on_purple_one = false;
			cell_main.cell_on_purple = 0;
			cell_main.cell_on_purple_count = 0;
			cell_main.cell_recycle = true;
			StartCoroutine(recycle_cell_c());
			Instantiate(blood.gameObject, transform.position, transform.rotation);
			blood_sound.gameObject.audio.Play();
		}
		// Killing it shows height 11.4: healthy neighbours grow to 101, and cells entering that
		// grown box roll a 3 * cell_c_lv in 600 chance to die.
		if (GetComponent<BoxCollider2D>().size.x == 11)
			StartCoroutine(cell_c_turnBlack());
	}
	
		// While a type 2 infection runs, each healthy plain cell of any type has a 1 in 500 chance
		// per frame (values 0 to 499, hit only on 250) to turn purple; new purple cells stop once
		// the shared count reaches 4.
		if (!startinfected && !cell_combine_two && !cell_dead && !cell_combine_destroy && cell_main.cell_on_purple_start == true)	{
		randomNum = Random.Range(0, 500);
		if (randomNum == 250 && 5 > cell_main.cell_on_purple) {
			startinfected = true;
			cell_on_purple = true;
			cell_main.cell_on_purple ++;
			cell_color.gameObject.animation.Play("cell_start_infected");
			if (cell_main.cell_on_purple >= 4)
				cell_main.cell_on_purple_start = false;
			infected_cell_color_magenta();
		}
	}
	
		// A purple cell respawns healthy when the type 2 source is gone, or is counted and
		// respawned when touched; cell_main.infected is left alone because purple cells never
		// added to it.
		if (startinfected && cell_on_purple == true && !stopinfected)
		{
		if (!cell_main.cell_on_purple_one)
			recycle_cell_on_purple();
		if (GetComponent<BoxCollider2D>().size.x == 11)
			recycle_cell_on_purple_count();
	}
	
		// A dead cell revives after more than 3 * cell_redo injections, and each revival raises
		// cell_redo: with cell_redo 1 it needs 4 injections, and the next revival needs 7.
		if (count_Num > 3 * cell_main.cell_redo && !stopinfected && cell_dead == true) {
		count_Num = 0;
		cell_dead = false;
		stopinfected = true;
		cell_main.cell_redo ++;
		Instantiate(gameObject, transform.position, transform.rotation);
		recycle_sound.gameObject.audio.Play();
		Destroy(gameObject);
	}
	}
	
	
	//////When Cell Collide
	
	 public void OnTriggerEnter2D (Collider2D coll)  {
		// The other collider's height is the message. Height 11 comes from a touched cell: it
		// counts toward combine_ver_a (merged cells excepted), marks this cell as a merge partner
		// when that was the only touch so far, and stores the neighbour position for merging and
		// separating.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11) {
			if (!cell_combine_two)
				combine_ver_a += 1;
			if (cell_main.cell_on_yellow == 1)
				cell_combine = 1;
			cell_x_pos = coll.gameObject.transform.position.x;
			cell_y_pos = coll.gameObject.transform.position.y;
		}
		// For an infected type 5 cell the number of 11.1 contacts (1, 2, or 3 and above) is kept
		// in cell_f_is_corner.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.1f) {
			combine_ver_a += 1;
		if (startinfected && cell_type == 5 && combine_ver_a == 1)
			cell_f_is_corner = 1;
		if (startinfected && cell_type == 5 && combine_ver_a == 2)
			cell_f_is_corner = 2;
		if (startinfected && cell_type == 5 && combine_ver_a >= 3)
			cell_f_is_corner = 3;
		}
		
		//For cell F
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.2f) {
			combine_ver_f += 1;
			combine_ver_b += 1;
		}
		
		// Height 11.3 comes from a dying type 1 cell; healthy plain cells die with chance 3 *
		// cell_b_lv in 9.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.3f && !startinfected && !cell_dead && !cell_combine_two)	{
			randomNum = Random.Range(0, 9);
		if (randomNum < 3 * cell_main.cell_b_lv)
			infected_turnBlack();
			}
		
		//This part is for cell_C and pink
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.4f && !startinfected && !cell_dead && !cell_combine_two) {
			// Height 11.4 comes from a dying type 2 cell; a healthy plain neighbour grows to 101
			// by 101 and carries the spread further until the next reset returns it to 9.5.
			GetComponent<BoxCollider2D>().size = new Vector2(101, GetComponent<BoxCollider2D>().size.y);
			GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 101);
		}
		
		// Cells entering a 101 box die with chance 3 * cell_c_lv in 600; at level 1 only the
		// values 0 to 2 of 0 to 599 hit.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 101 && !startinfected && !cell_dead && !cell_combine_two) {
			randomNum = Random.Range(0, 600);
		if (randomNum < 3 * cell_main.cell_c_lv)
			infected_turnBlack();
			}
			
			// Height 11.5 comes from a cured type 1 cell and revives a dead neighbour with chance
			// 3 * cell_b_lv in 9.
			if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 11.5f && cell_dead == true) {
			randomNum = Random.Range(0, 9);
			if (randomNum < 3 * cell_main.cell_b_lv) {
			cell_dead = false;
			stopinfected = true;
			count_Num = 0;
			Instantiate(gameObject, transform.position, transform.rotation);
			recycle_sound.gameObject.audio.Play();
			Destroy(gameObject);
		}
		}
		// Height 100 is the wide box of a cured type 2 cell; dead cells it reaches revive with
		// chance 3 * cell_c_lv in 9.
		if (coll.gameObject.GetComponent<BoxCollider2D>().size.y == 100 && cell_dead == true) {
			randomNum = Random.Range(0, 9);
			if (randomNum < 3 * cell_main.cell_c_lv) {
			cell_dead = false;
			stopinfected = true;
			count_Num = 0;
			Instantiate(gameObject, transform.position, transform.rotation);
			recycle_sound.gameObject.audio.Play();
			Destroy(gameObject);
		}
		}
	}
	
	////Infected turnBlack
	public void infected_turnBlack () {
		// Skips only a cell that is both merging and marked for removal; otherwise it respawns
		// dead. cell_main.infected is untouched because this cell was never counted as infected.
		if (!cell_combine_success || !cell_combine_destroy) {
		cell_dead = true;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
		}
	}
	
	 /// <summary>
	 /// Destroying the object ends this timer if the cell is cured or killed first. Each death
	 /// shortens cell_infecting_time by cell_a_lv, floored at 3: time 5 at level 1 gives 4, and 3.5
	 /// gives 2.5, which is raised to 3.
	 /// </summary>
	 public IEnumerator turnBlack_delay ()  {
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		if (cell_main.cell_infecting_time > 3)	cell_main.cell_infecting_time -= cell_main.cell_a_lv;
		
		if (cell_main.cell_infecting_time < 3) cell_main.cell_infecting_time = 3;
		
		Instantiate(gameObject, transform.position, transform.rotation);
		
		Destroy(gameObject);
	}
	
	 public void turnBlack ()  {
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		if (cell_main.cell_infecting_time > 3) cell_main.cell_infecting_time -= cell_main.cell_a_lv;
		if (cell_main.cell_infecting_time < 3) cell_main.cell_infecting_time = 3;

		Instantiate(gameObject, transform.position, transform.rotation);
	
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Sets height 11.3 and waits 0.1 s before respawning, so neighbours can read the death
	 /// message while the box still exists.
	 /// </summary>
	 public IEnumerator cell_b_turnBlack_delay ()  {
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.3f);
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		yield return new WaitForSeconds( 0.1f);
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 public IEnumerator cell_b_turnBlack ()  {
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.3f);
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		yield return new WaitForSeconds( 0.1f);
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Frees the single type 2 slot and the purple counters before showing height 11.4, so purple
	 /// cells respawn healthy and a new type 2 infection can start.
	 /// </summary>
	 public IEnumerator cell_c_turnBlack_delay ()  {
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		cell_main.cell_on_purple_one = false;
		cell_main.cell_on_purple = 0;
		cell_main.cell_on_purple_count = 0;
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.4f);
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		yield return new WaitForSeconds( 0.1f);
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 public IEnumerator cell_c_turnBlack ()  {
		cell_main.cell_on_purple_one = false;
		cell_main.cell_on_purple = 0;
		cell_main.cell_on_purple_count = 0;
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.4f);
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		yield return new WaitForSeconds( 0.1f);
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// After the timer a type 3 cell takes the same 3 * cell_d_lv in 9 roll as a touch.
	 /// Destroy(this) removes only this component, so the cell stops updating and no longer counts
	 /// as infected.
	 /// </summary>
	 public IEnumerator cell_d_turnBlack_delay ()  {
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		randomNum = Random.Range(0, 9);
		if (randomNum < 3 * cell_main.cell_d_lv) {
			cell_main.infected --;
			gameObject.tag = "Untagged";
			cell_color.gameObject.renderer.material.color = Color.black;
			cell_color.gameObject.animation.Stop();
			cell_color.gameObject.transform.localScale = new Vector3(1, 1, 1);
			Destroy(this);
		} else {
		cell_d_turnBlack();
		}
	}
	
	 public void cell_d_turnBlack ()  {
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	 /// <summary>
	 /// Each type 4 death shortens cell_main.cell_dead_true_time by cell_e_lv, floored at 3.
	 /// </summary>
	 public IEnumerator cell_e_turnBlack_delay ()  {
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		if (cell_main.cell_dead_true_time > 3) cell_main.cell_dead_true_time -= cell_main.cell_e_lv;
		if (cell_main.cell_dead_true_time < 3) cell_main.cell_dead_true_time = 3;

		Instantiate(gameObject, transform.position, transform.rotation);
	
		Destroy(gameObject);
	}
	
	 public void cell_e_turnBlack ()  {
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		if (cell_main.cell_dead_true_time > 3)	cell_main.cell_dead_true_time -= cell_main.cell_e_lv;
		if (cell_main.cell_dead_true_time < 3)	cell_main.cell_dead_true_time = 3;
	
		Instantiate(gameObject, transform.position, transform.rotation);

		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Clears the barrier and the global recycle flag after 0.5 s; until then Update keeps
	 /// starting resets on every cell.
	 /// </summary>
	 public IEnumerator cell_e_barrier_1_delay ()  {
		yield return new WaitForSeconds( 0.5f);
		cell_e_barrier_1 = false;
		cell_main.cell_recycle = false;
	}
	
	 /// <summary>
	 /// A type 5 death raises cell_main.cell_redo by cell_f_lv, so dead cells need three more
	 /// injections per level to revive; it also releases cell_f_is_start.
	 /// </summary>
	 public IEnumerator cell_f_turnBlack_delay ()  {
		yield return new WaitForSeconds(cell_main.cell_infecting_time);
		cell_main.cell_f_is_start = false;
		cell_f_is_hit = false;
		cell_f_is_corner = 0;
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		cell_main.cell_redo += cell_main.cell_f_lv;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 public void cell_f_turnBlack ()  {
		cell_main.cell_f_is_start = false;
		cell_f_is_hit = false;
		cell_f_is_corner = 0;
		stopinfected = true;
		cell_dead = true;
		cell_main.infected --;
		cell_main.cell_redo += cell_main.cell_f_lv;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// The respawned copy runs Start, which clears startinfected, so the cell is healthy again.
	 /// </summary>
	 public void recycle ()  {
		stopinfected = true;
		cell_main.infected --;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Shows height 11.5 for 0.03 s before respawning, so dead neighbours get a revival roll.
	 /// </summary>
	 public IEnumerator recycle_cell_b ()  {
		GetComponent<BoxCollider2D>().size = new Vector2(11.5f, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 11.5f);
		stopinfected = true;
		cell_main.infected --;
		yield return new WaitForSeconds( 0.03f);
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Shows a 100 by 100 box, reaching well beyond direct neighbours, for revival rolls on dead
	 /// cells.
	 /// </summary>
	 public IEnumerator recycle_cell_c ()  {
		GetComponent<BoxCollider2D>().size = new Vector2(100, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 100);
		stopinfected = true;
		cell_main.infected --;
		yield return new WaitForSeconds( 0.03f);
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// A cured type 3 cell becomes immune with chance 3 * cell_d_lv in 9, and the flag carries
	 /// into the clone.
	 /// </summary>
	 public void recycle_cell_d ()  {
		randomNum = Random.Range(0, 9);
		if (randomNum < 3 * cell_main.cell_d_lv)
			cell_d_never_infected = true;
		stopinfected = true;
		cell_main.infected --;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// A touched purple cell is counted toward the four that cure the type 2 source.
	 /// </summary>
	 public void recycle_cell_on_purple_count ()  {
		stopinfected = true;
		cell_main.cell_on_purple_count ++;
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 public void recycle_cell_on_purple ()  {
		stopinfected = true;
		
		Instantiate(gameObject, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	 /// <summary>
	 /// Clears cell_combine_two first, so both copies start as plain cells; one goes to the partner
	 /// position saved at merge time and the other to this cell's centre, both at scale 0.2.
	 /// </summary>
	 public void cell_combine_separate() {
		
		cell_combine_two = false;
		
		GameObject cell_combine_left_cell = (GameObject)Instantiate(gameObject, new Vector3(cell_x_pos_origen, cell_y_pos_origen, 0), Quaternion.identity);
		GameObject cell_combine_right_cell = (GameObject)Instantiate(gameObject, new Vector3(cell_x_pos_center, cell_y_pos_center, 0), Quaternion.identity);
		cell_combine_left_cell.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		cell_combine_right_cell.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		
		Destroy(gameObject); 
	}
	
	 /// <summary>
	 /// Runs on every cell while cell_main.cell_recycle is set. It counts an injection on a dead
	 /// cell (height 10) before anything resizes the box, then performs a pending merge, resets
	 /// contact counters, waits 0.03 s, removes the partner of a completed merge, and returns
	 /// boxes, colours and flags to idle.
	 /// </summary>
	 public IEnumerator mousebuttonUp_reset ()  {
		
		//for counting
		if (transform.GetComponent<BoxCollider2D>().size.y == 10)
			count_Num ++;
		
		// The second touched cell tags itself cell_two, clones into the merged cell and destroys
		// itself; cell_combine_stop blocks further merges until a Start clears it.
		if (!cell_combine_two && cell_combine_success == true && !startinfected && !cell_main.cell_combine_stop)	{
		cell_combine_two = true;
		gameObject.tag = "cell_two";
		GameObject combine_cell = (GameObject)Instantiate(gameObject, transform.position, transform.rotation);
		// Same x as the partner means a vertical pair, which gets a narrow scale and the midpoint
		// of the two y values. Otherwise the clone sits at the midpoint on both axes and is
		// rotated 125 or 65 degrees by the side the partner lies on; a pair at equal y gets no
		// rotation.
		if (transform.position.x == cell_x_pos)		{
			combine_cell.gameObject.transform.localScale = new Vector3(0.2f,0.4f,0.4f);
			float y = (transform.position.y + cell_y_pos) / 2;  
			combine_cell.gameObject.transform.position = new Vector3(combine_cell.gameObject.transform.position.x,y,combine_cell.gameObject.transform.position.z);
		} else		{
			combine_cell.gameObject.transform.localScale = new Vector3(0.15f,0.4f,0.4f);
			float x = (transform.position.x + cell_x_pos) / 2;  
			combine_cell.gameObject.transform.position = new Vector3(x,combine_cell.gameObject.transform.position.y,combine_cell.gameObject.transform.position.z);
			float b = (transform.position.y + cell_y_pos) / 2;  
			combine_cell.gameObject.transform.position = new Vector3(combine_cell.gameObject.transform.position.x,b,combine_cell.gameObject.transform.position.z);
			
			if (transform.position.x > cell_x_pos) { ////For cell with combine style1
				if (transform.position.y > cell_y_pos) 
					combine_cell.gameObject.transform.Rotate(0,0,125); ////RIGHT Direction of Combine cell.
				else if (transform.position.y < cell_y_pos) 
					combine_cell.gameObject.transform.Rotate(0,0,65); ////UP Direction of Combine cell.
			} else if (transform.position.x < cell_x_pos) { ////For cell with combine style2
				if (transform.position.y > cell_y_pos) 
					combine_cell.gameObject.transform.Rotate(0,0,65);
				else if (transform.position.y < cell_y_pos) 
					combine_cell.gameObject.transform.Rotate(0,0,125);
			}
		}

			// Lets the first touched cell, which has cell_combine_destroy set, remove itself after
			// its 0.03 s wait.
			cell_main.cell_combine_success = true;
		Destroy(gameObject); 
	}
	combine_ver_a = 0;
	
	combine_ver_f = 0;
		combine_ver_b = 0;
	// Corner contacts of an infected type 5 cell carry into the next cycle.
	if (startinfected && cell_type == 5 && cell_f_is_corner > 0)
			combine_ver_f = cell_f_is_corner;
	
	yield return new WaitForSeconds( 0.03f);
	cell_f_is_hit = false;
		
	// The first touched cell of a completed merge is removed and the shared flag cleared, so only
	// one cell acts on it.
	if (!cell_combine_two && !cell_combine_success && cell_combine_destroy == true && !startinfected && !cell_dead && cell_main.cell_combine_success == true)
	{
		cell_main.cell_combine_success = false;
			Destroy(gameObject); 
	}
	
	// Only healthy cells and infected type 5 cells return to the idle box here.
	if (!startinfected)
	{
		GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
	}
	
	if (startinfected && cell_type == 5)
			{
		GetComponent<BoxCollider2D>().size = new Vector2(9.5f, GetComponent<BoxCollider2D>().size.y);
		GetComponent<BoxCollider2D>().size = new Vector2(GetComponent<BoxCollider2D>().size.x, 9.5f);
	}
		cell_combine = 0;
		cell_combine_success = false;
		cell_combine_start_destroy = false;
		cell_combine_destroy = false;
		// Colour priority is white for healthy, then magenta for dead, then green for immune.
		if (!startinfected && !cell_dead && !cell_d_never_infected)
			cell_color.gameObject.renderer.material.color = Color.white;
		
			
		if (cell_dead == true) {
			cell_color.gameObject.renderer.material.color = Color.magenta;
		}
			
		if (cell_d_never_infected == true && !startinfected) {
			cell_color.gameObject.renderer.material.color = Color.green;
		}

		// Refreshes the merged-cell list used by infected type 5 cells.
		cell_two = GameObject.FindGameObjectsWithTag("cell_two");

	}
	
	 /// <summary>
	 /// Runs a final reset, then after 0.1 s removes this component so the cell stops reacting.
	 /// </summary>
	 public IEnumerator On_end ()  {
		StartCoroutine(mousebuttonUp_reset());
		yield return new WaitForSeconds( 0.1f);
		
		Destroy(this);
	}
}
