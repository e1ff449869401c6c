/*
 * Runs one timed round of the cell game. Awake resets the shared static counters on cell_main,
 * removes the start menu object and asks the ad object to drop its ad. Each frame, Update mirrors
 * those counters onto labels, sends taps or clicks to checkTouch, and on release applies the exp
 * thresholds. Once elapsed seconds pass the round length plus cell_main.cell_time_count, OnEnd
 * saves, shows results, optionally posts the score and freezes the cells. After ready_go is set, a
 * tap on any collider loads the start menu scene.
 */
using UnityEngine;
using System.Collections;

public class instage_gui : MonoBehaviour
{
	private cell_main csScript;
	public RuntimePlatform platform=Application.platform;
	
	public GameObject move_cam;
	public GameObject facebook;
	
	public GameObject[] cell;
	public GameObject[] cell_two;
	public GameObject[] cell_border;
	public GameObject[] cell_border_color;
	public GameObject cell_bg;
	
	public  GameObject save_load;
	
	public  GameObject cover;
	/// <summary>
	/// Set by OnEnd before its first yield; it blocks cell input and release handling, and stops
	/// OnEnd from being started again.
	/// </summary>
	public bool On_end_bool=false;
	/// <summary>
	/// Set three seconds into OnEnd when not logged in, or by ready_go_function; together with
	/// On_end_bool it lets a tap leave the scene.
	/// </summary>
	public bool ready_go=false;
	
	public int startTime;
	public int time_count = 0;
	public int time_count_going;
	public int game_time_count=0;
	/// <summary>
	/// Snapshot taken in Awake; OnEnd stamps cell_main.datetime only when it was zero or below.
	/// </summary>
	public int cell_dead_num_before;
	
	public GameObject admob;//用以攔截admob開機不呼叫渲染使用
	public GameObject start_menu;
	public GUIText gui_text;

	public GUIText gui_text_1;
	public GUIText gui_text_2;
	public GUIText gui_text_3;
	public GUIText gui_text_4;
	public GUIText gui_text_5;
	public GUIText gui_text_6;
	public GUIText gui_text_7;
	public GUIText gui_text_8;
	public GUIText gui_text_9;
	public GUIText gui_text_10;
	public GUIText gui_text_11;
    public GUIText gui_text_12;
    public GUIText gui_text_13;
    public GUIText gui_text_14;
    public GUIText gui_text_15;
    public GUIText gui_text_16;
    public GUIText gui_text_17;
    public GUIText gui_text_18;
    public int redo=0;
    public GameObject[] gui_reset_font;
    string text_1;
    string text_2;
	public GameObject heart_sound;
	// Use this for initialization
	void Awake()
	{
		csScript=GetComponent("cell_main") as cell_main;
		cell_dead_num_before = cell_main.cell_dead_Num;

		// Truncated one second ahead; Start negates it into time_count so that time_count_going
		// counts seconds from scene load.
		startTime=(int)(1+Time.time);
		// cell_main's fields are static and keep their values across scene loads, so each round
		// resets them here.
		cell_main.cell_combine_stop=false;
		cell_main.cell_combine_success=false;
		cell_main.infected=0;
		cell_main.total_infected=1;
		cell_main.cell_on_yellow=0;
		cell_main.cell_recycle=false;
		cell_main.cell_redo=1;
		cell_main.cell_f_is_start=false;
		cell_main.cell_on_purple_one=false;
		cell_main.cell_on_purple=0;
		cell_main.cell_on_purple_count=0;
		cell_main.cell_on_purple_start=false;
		
		cell_main.cell_infecting_time=10;
		cell_main.cell_separate_time=6;
		cell_main.cell_dead_true_time=10;
		
		cell_main.cell_random=2;
		cell_main.cell_exp=0;
		
		// Default round length in seconds; Start raises it to 90 when level A or B is above 1.
		game_time_count=60;
        admob = GameObject.Find("admob");
        start_menu = GameObject.Find("all");
        Destroy(start_menu.gameObject);
        admob.gameObject.SendMessage("DestroyAd"); 
    }
    
	void  Start ()
    {
        // Forces a 16:9 aspect on the gameplay camera whatever the screen shape.
        move_cam.gameObject.GetComponent<Camera>().aspect = 16.0f / 9.0f;
        cell = GameObject.FindGameObjectsWithTag("cell");
        cell_border = GameObject.FindGameObjectsWithTag("Border");
        cell_border_color = GameObject.FindGameObjectsWithTag("Border_color");
        time_count = 0 - startTime;

        // Every object tagged gui_text takes the shared font size.
        gui_reset_font = GameObject.FindGameObjectsWithTag("gui_text");
        foreach (GameObject font_object in gui_reset_font) 
        {
            font_object.gameObject.GetComponent<GUIText>().fontSize=cell_main.font_size;
        }

        if (cell_main.cell_a_lv > 1 || cell_main.cell_b_lv > 1)
        {
            cell_main.cell_random = 4;
            game_time_count = 90;
        }

            // Only languages 0 and 1 set the result prefixes; for any other value they stay null
            // and the result labels show just the numbers.
            if (cell_main.language == 0)
            {
                text_1 = "Cell Death  ";
                text_2 = "Nutrients  ";
            }
            else if (cell_main.language == 1)
            {
                text_1 = "細胞死亡數 ";
                text_2 = "獲得養分數 ";
            }

        admob.gameObject.SendMessage("DestroyAd"); 

    }

	// Update is called once per frame
	void  Update ()
	{	
		redo=3 * cell_main.cell_redo;

		// Example: Awake at Time.time 2.4 gives startTime 3 and time_count -3; at Time.time 65.0
		// this is 62, which passes 60 plus a cell_time_count of 0 and ends the round.
		time_count_going=(int)(time_count + Time.time);

        if (time_count_going > game_time_count + cell_main.cell_time_count && On_end_bool==false)
            {StartCoroutine(OnEnd());}//結束遊戲
		
		// Debug readouts of the shared counters; they are rewritten every frame.
		gui_text.guiText.text="cell_dead_Num   "+cell_main.cell_dead_Num;
		gui_text_1.guiText.text="Start_cell_dead_Num   "+cell_main.start_cell_dead_Num;
		gui_text_2.guiText.text="Infecting_time   "+cell_main.cell_infecting_time;
		gui_text_3.guiText.text="recycle_time   "+cell_main.cell_dead_true_time;
		gui_text_4.guiText.text="redo_count   "+redo;
		gui_text_5.guiText.text="cell_on_yellow   "+cell_main.cell_on_yellow;
		gui_text_6.guiText.text="Infected   "+cell_main.infected;
		gui_text_7.guiText.text="ExP   "+cell_main.cell_exp;
		gui_text_8.guiText.text="cell_random   "+cell_main.cell_random;
		gui_text_9.guiText.text="Time_count   "+time_count_going;

        gui_text_12.guiText.text = "A   " + cell_main.cell_a_lv;
        gui_text_13.guiText.text = "B   " + cell_main.cell_b_lv;
        gui_text_14.guiText.text = "C   " + cell_main.cell_c_lv;
        gui_text_15.guiText.text = "D   " + cell_main.cell_d_lv;
        gui_text_16.guiText.text = "E   " + cell_main.cell_e_lv;
        gui_text_17.guiText.text = "F   " + cell_main.cell_f_lv;
        gui_text_18.guiText.text = "Time   " + cell_main.cell_time_count;
 
	// On devices only the first touch counts, and only in the frame it begins.
	if(platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android)
	{
			if(Input.touchCount > 0)
			{
	
				Touch touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began)
				checkTouch(Input.GetTouch(0).position);
			}
	}

	// In the Windows editor, holding the button keeps hitting whatever is under the pointer, but
	// only before the round ends.
	if(platform == RuntimePlatform.WindowsEditor)
	{
			if(Input.GetMouseButtonDown(0))
			checkTouch(Input.mousePosition);
			else if(Input.GetMouseButton(0) && On_end_bool==false)//按住情況
			checkTouch(Input.mousePosition);
	}

			// A release in the editor, or a finger lifted on a device, ends the stroke and applies
			// the exp thresholds.
			if((Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)) && On_end_bool==false)
			{
				// Both tag sets are queried again here rather than reusing the lists from Start.
				cell = GameObject.FindGameObjectsWithTag("cell");
				cell_two = GameObject.FindGameObjectsWithTag("cell_two");
				
				cell_main.cell_on_yellow=0;
				
				foreach(GameObject cell_count in cell)
				{
					if(cell_count != null)
					cell_count.gameObject.SendMessage("mousebuttonUp_reset");
		
				}
				
				foreach (GameObject cell_count in cell_two)
				{
					if(cell_count != null)
					cell_count.gameObject.SendMessage("mousebuttonUp_reset");
		
				}
				
				// Shrinks border colliders back to 9.5 square after checkTouch widened them during
				// the press.
				foreach(GameObject border_count in cell_border)
				{
					BoxCollider2D box = border_count.GetComponent<BoxCollider2D>();
        	  		box.size = new Vector2(9.5f, box.size.y);
     			  	box.size = new Vector2(box.size.x, 9.5f);
    		    }
			
				// Both checks run in order, so a death count of 25 ends red, not purple.
				if(cell_main.cell_dead_Num > 10)
				cell_bg.gameObject.GetComponent<Renderer>().material.color = new Color(0.7f,0.1f,0.6f);
				
				if(cell_main.cell_dead_Num > 20)
				cell_bg.gameObject.GetComponent<Renderer>().material.color = new Color(0.8f,0.1f,0.1f);
			
				// Thresholds are checked every release in ascending order, so later ones overwrite
				// pitch; exp 30 gives cell_random 6, total_infected 3 and pitch 1.1.
				if(cell_main.cell_exp > 10)//exp+10 時細胞速度變快，lick音效pitch=0.9
				{
					cell_main.cell_random=6;
					heart_sound.gameObject.GetComponent<AudioSource>().pitch = 0.9f;
				} 
				if(cell_main.cell_exp > 3)
				cell_main.total_infected=2;
				
				if(cell_main.cell_exp > 24)
				{
					cell_main.total_infected=3;
					heart_sound.gameObject.GetComponent<AudioSource>().pitch = 1.1f;
					foreach(GameObject border_count in cell_border_color)
					border_count.gameObject.GetComponent<Renderer>().material.color = new Color(0.4f,0.1f,0.3f,0.9f);
				}
			
 				if(cell_main.cell_exp > 48)
 				{
					cell_main.total_infected=4;
					heart_sound.gameObject.GetComponent<AudioSource>().pitch = 1.3f;
					foreach(GameObject border_count in cell_border_color)
					border_count.gameObject.GetComponent<Renderer>().material.color = new Color(0.5f,0.1f,0.1f,0.9f);
				}
			
			}
	}


/// <summary>
/// The flag is set before any yield, so Update starts this coroutine once.
/// </summary>
public IEnumerator OnEnd()//delay呼叫
{
	heart_sound.gameObject.GetComponent<AudioSource>().pitch = 0.7f;
	On_end_bool=true;
	
	if (cell_dead_num_before <= 0)
		cell_main.datetime = System.DateTime.Now;

	save_load.gameObject.SendMessage("saving");
    
	gui_text_10.guiText.text=text_1+cell_main.cell_dead_Num;
    gui_text_11.guiText.text = text_2 + cell_main.cell_exp;
	
	// When logged in, ready_go is not set here and the cover appears at once; otherwise the cover
	// and the cell freeze wait three seconds.
	if(cell_main.Islogin == true)//假如有登入facebook
	{
		facebook.gameObject.SendMessage("start_post_score"); 
	}
	else if(cell_main.Islogin == false)//假如沒登入facebook
	{
    yield return new WaitForSeconds(3);
    ready_go=true;
	}
	
	cover.SetActive(true);

	time_count_going=0;
	
				cell = GameObject.FindGameObjectsWithTag("cell");
				cell_two = GameObject.FindGameObjectsWithTag("cell_two");
				
				cell_main.cell_on_yellow=0;
				
				// Each remaining cell of either tag gets On_end.
				foreach(GameObject cell_count in cell)
				{
					if(cell_count != null)
					cell_count.gameObject.SendMessage("On_end");
		
				}
				
				foreach (GameObject cell_count in cell_two)
				{
					if(cell_count != null)
					cell_count.gameObject.SendMessage("On_end");
		
				}
				
				// Grey background and dark borders mark the finished board.
				cell_bg.gameObject.GetComponent<Renderer>().material.color = new Color(0.5f,0.5f,0.5f);
				
				// Restores border colliders in case the round ended mid-press.
				foreach(GameObject border_count in cell_border)
				{
					BoxCollider2D box = border_count.GetComponent<BoxCollider2D>();
					box.size = new Vector2(9.5f, box.size.y);
					box.size = new Vector2(box.size.x, 9.5f);
		   		}
		   		
		   		foreach (GameObject border_count in cell_border_color)
				border_count.gameObject.GetComponent<Renderer>().material.color = new Color(0.1f,0.1f,0.1f);
		
}
	
	
/// <summary>
/// Converts the screen point to world space and takes the 2D collider found there; if there is
/// none, nothing happens, even after the round ends.
/// </summary>
public void checkTouch(Vector3 pos)
{
	Vector3 wp = Camera.main.ScreenToWorldPoint(pos);
	Vector2 touchPos = new Vector2(wp.x, wp.y);
	Collider2D hit = Physics2D.OverlapPoint(touchPos);
	 
	 if(hit)
	{
		Debug.Log(hit.transform.gameObject.name);
		
		// Clamps a negative shared infection count back to zero on any hit.
		if(cell_main.infected < 0)
		cell_main.infected = 0;

		if(On_end_bool == true && ready_go == true)
		Load_start_menu();
				
		if(On_end_bool==false)
		{
				
		// Cells of either tag handle the hit themselves; a border or untagged hit adds 10 to
		// cell_on_yellow instead.
		if(hit.gameObject.tag == "cell")
		hit.SendMessage("cell_collider");
		
		if(hit.gameObject.tag == "cell_two")
		hit.SendMessage("cell_collider");
		
		if(hit.gameObject.tag == "Border")
		cell_main.cell_on_yellow += 10;
		
		if(hit.gameObject.tag == "Untagged")
		cell_main.cell_on_yellow += 10;
		
		// Widens border colliders to 11 by 11.1 while pressed; the release branch in Update
		// shrinks them back.
		foreach(GameObject border_count in cell_border)
				{
					BoxCollider2D box = border_count.GetComponent<BoxCollider2D>();
        	  		box.size = new Vector2(11f, box.size.y);
     			  	box.size = new Vector2(box.size.x, 11.1f);
    		   	}
				
		}

	}
}

public void ready_go_function()
{ready_go=true;}

/// <summary>
/// Loads the menu scene and removes this component so it stops handling input.
/// </summary>
public void Load_start_menu()
{
		Application.LoadLevel("start_menu");
		Destroy(this);

}
}
