/*
 * Shows, for each of six cells, the points needed to level up and the time left, and picks each
 * cell's texture from its level as read in cell_main. reset_language turns the six texts on and
 * fills the localized suffixes. reset then turns each deadline in cell_main into a time left,
 * drops any expired cell back to level 1 and saves, and rebuilds the textures, the need points and
 * the text. return_menu hides the texts again. reset reads the suffixes, so reset_language should
 * run before it; a suffix still null adds nothing to the text.
 */
using UnityEngine;
using System;

[System.Serializable]
public class level_up : MonoBehaviour {

	/// <summary>
	/// Receives a "saving" message each time reset drops an expired cell back to level 1.
	/// </summary>
	public GameObject save_load;

	//cell_a
	public GUIText cell_a_need;
	public GUIText cell_b_need;
	public GUIText cell_c_need;
	public GUIText cell_d_need;
	public GUIText cell_e_need;
	public GUIText cell_f_need;

	//升級需要的點數
	[System.NonSerializedAttribute]
	public static int cell_a_need_points;
	[System.NonSerializedAttribute]
	public static int cell_b_need_points;
	[System.NonSerializedAttribute]
	public static int cell_c_need_points;
	[System.NonSerializedAttribute]
	public static int cell_d_need_points;
	[System.NonSerializedAttribute]
	public static int cell_e_need_points;
	[System.NonSerializedAttribute]
	public static int cell_f_need_points;

	//細胞等級圖片
	public Texture blank;
	/// <summary>
	/// Textures for levels 2 and 3; level 1 uses blank.
	/// </summary>
	public Texture infected_1;
	public Texture infected_2;

	/// <summary>
	/// reset swaps the material texture of each of these objects to match its cell's level.
	/// </summary>
	public GameObject cell_a_infected;
	public GameObject cell_b_infected;
	public GameObject cell_c_infected;
	public GameObject cell_d_infected;
	public GameObject cell_e_infected;
	public GameObject cell_f_infected;

	//等級時間差
	public TimeSpan cell_a_time_left;
	public TimeSpan cell_b_time_left;
	public TimeSpan cell_c_time_left;
	public TimeSpan cell_d_time_left;
	public TimeSpan cell_e_time_left;
	public TimeSpan cell_f_time_left;
	/// <summary>
	/// Time left as text: whole hours when the rounded minutes are 60 or more, otherwise minutes.
	/// </summary>
	private String cell_a_time_display;
	private String cell_b_time_display;
	private String cell_c_time_display;
	private String cell_d_time_display;
	private String cell_e_time_display;
	private String cell_f_time_display;

	/// <summary>
	/// Localized suffixes set by reset_language: the hours unit, the minutes unit, the word after
	/// the points, and the word after the time.
	/// </summary>
	private String text_1;
	private String text_2;
	private String text_3;
	private String text_4;

	//語言重置
	public void reset_language () {
			// Turns the texts back on after return_menu hid them.
			cell_a_need.gameObject.guiText.enabled = true;
			cell_b_need.gameObject.guiText.enabled = true;
			cell_c_need.gameObject.guiText.enabled = true;
			cell_d_need.gameObject.guiText.enabled = true;
			cell_e_need.gameObject.guiText.enabled = true;
			cell_f_need.gameObject.guiText.enabled = true;
			
			// Only language 0 and 1 are handled; any other value keeps the suffixes from the last
			// call.
			if (cell_main.language == 0) {	
			text_1 = " Hours";
			text_2 = " Mins";
			text_3 = "   Required";
			text_4 = " left";
		}
		else if (cell_main.language == 1) {
			text_1 = " 小時";
			text_2 = " 分鐘";
			text_3 = " 必需";
			text_4 = " 時限";
		}

		}

	//重置
	public void reset () {
		// The result is positive while the cell's deadline is still ahead and negative once it has
		// passed.
		cell_a_time_left = cell_main.datetime_cell_a.Subtract(System.DateTime.Now);
		cell_b_time_left = cell_main.datetime_cell_b.Subtract(System.DateTime.Now);
		cell_c_time_left = cell_main.datetime_cell_c.Subtract(System.DateTime.Now);
		cell_d_time_left = cell_main.datetime_cell_d.Subtract(System.DateTime.Now);
		cell_e_time_left = cell_main.datetime_cell_e.Subtract(System.DateTime.Now);
		cell_f_time_left = cell_main.datetime_cell_f.Subtract(System.DateTime.Now);
		
		// An expired timer sends a cell above level 1 back to level 1 and saves at once, so one
		// call can send up to six saves. Because of rounding, a deadline less than half a minute
		// past does not count as expired yet. This step runs before the textures and text below,
		// so they already show the lowered level.
		if (Mathf.RoundToInt((float)cell_a_time_left.TotalMinutes) < 0 && cell_main.cell_a_lv != 1) {
			cell_main.cell_a_lv = 1;
			save_load.SendMessage("saving");
		}
		if (Mathf.RoundToInt((float)cell_b_time_left.TotalMinutes) < 0 && cell_main.cell_b_lv != 1) {
			cell_main.cell_b_lv = 1;
			save_load.SendMessage("saving");
		}
		if (Mathf.RoundToInt((float)cell_c_time_left.TotalMinutes) < 0 && cell_main.cell_c_lv != 1) {
			cell_main.cell_c_lv = 1;
			save_load.SendMessage("saving");
		}
		if (Mathf.RoundToInt((float)cell_d_time_left.TotalMinutes) < 0 && cell_main.cell_d_lv != 1) {
			cell_main.cell_d_lv = 1;
			save_load.SendMessage("saving");
		}
		if (Mathf.RoundToInt((float)cell_e_time_left.TotalMinutes) < 0 && cell_main.cell_e_lv != 1) {
			cell_main.cell_e_lv = 1;
			save_load.SendMessage("saving");
		}
		if (Mathf.RoundToInt((float)cell_f_time_left.TotalMinutes) < 0 && cell_main.cell_f_lv != 1) {
			cell_main.cell_f_lv = 1;
			save_load.SendMessage("saving");
		}
		
		// Rounded minutes above 59 are shown as whole hours. For example, 100 minutes gives
		// TotalHours 1.67, shown as "2 Hours". At 59.6 minutes the rounded value is 60, so this
		// branch handles it and shows "1 Hours".
		if (Mathf.RoundToInt((float)cell_a_time_left.TotalMinutes) > 59) cell_a_time_display = Mathf.RoundToInt((float)cell_a_time_left.TotalHours) + text_1;
		if (Mathf.RoundToInt((float)cell_b_time_left.TotalMinutes) > 59) cell_b_time_display = Mathf.RoundToInt((float)cell_b_time_left.TotalHours) + text_1;
		if (Mathf.RoundToInt((float)cell_c_time_left.TotalMinutes) > 59) cell_c_time_display = Mathf.RoundToInt((float)cell_c_time_left.TotalHours) + text_1;
		if (Mathf.RoundToInt((float)cell_d_time_left.TotalMinutes) > 59) cell_d_time_display = Mathf.RoundToInt((float)cell_d_time_left.TotalHours) + text_1;
		if (Mathf.RoundToInt((float)cell_e_time_left.TotalMinutes) > 59) cell_e_time_display = Mathf.RoundToInt((float)cell_e_time_left.TotalHours) + text_1;
		if (Mathf.RoundToInt((float)cell_f_time_left.TotalMinutes) > 59) cell_f_time_display = Mathf.RoundToInt((float)cell_f_time_left.TotalHours) + text_1;
		// Below 60 rounded minutes the time is shown in minutes. Both tests check the same rounded
		// value, so exactly one of them writes each display. An expired cell has already been set
		// to level 1, and level 1 text leaves out the time.
		if (Mathf.RoundToInt((float)cell_a_time_left.TotalMinutes) < 60) cell_a_time_display = Mathf.RoundToInt((float)cell_a_time_left.TotalMinutes) + text_2;
		if (Mathf.RoundToInt((float)cell_b_time_left.TotalMinutes) < 60) cell_b_time_display = Mathf.RoundToInt((float)cell_b_time_left.TotalMinutes) + text_2;
		if (Mathf.RoundToInt((float)cell_c_time_left.TotalMinutes) < 60) cell_c_time_display = Mathf.RoundToInt((float)cell_c_time_left.TotalMinutes) + text_2;
		if (Mathf.RoundToInt((float)cell_d_time_left.TotalMinutes) < 60) cell_d_time_display = Mathf.RoundToInt((float)cell_d_time_left.TotalMinutes) + text_2;
		if (Mathf.RoundToInt((float)cell_e_time_left.TotalMinutes) < 60) cell_e_time_display = Mathf.RoundToInt((float)cell_e_time_left.TotalMinutes) + text_2;
		if (Mathf.RoundToInt((float)cell_f_time_left.TotalMinutes) < 60) cell_f_time_display = Mathf.RoundToInt((float)cell_f_time_left.TotalMinutes) + text_2;

		// Levels 1 and 2 set both the points needed and the texture; level 3 sets only the
		// texture. Levels outside 1 to 3 change neither.
		if (cell_main.cell_a_lv == 1) {
			cell_a_need_points = 30;
			cell_a_infected.gameObject.renderer.material.mainTexture = blank;
		}
		if (cell_main.cell_a_lv == 2){
			cell_a_need_points = 100;
			cell_a_infected.gameObject.renderer.material.mainTexture = infected_1;
		}
		if (cell_main.cell_a_lv == 3){
			cell_a_infected.gameObject.renderer.material.mainTexture = infected_2;
		}

		if (cell_main.cell_b_lv == 1 ) {
			cell_b_need_points = 30;
			cell_b_infected.gameObject.renderer.material.mainTexture = blank;
		}
		if (cell_main.cell_b_lv == 2 ) {
			cell_b_need_points = 100;
			cell_b_infected.gameObject.renderer.material.mainTexture = infected_1;
		}
		if (cell_main.cell_b_lv == 3 ) {
			cell_b_infected.gameObject.renderer.material.mainTexture = infected_2;
		}

		// Cells c to f need more points than a and b: 60 and 180 instead of 30 and 100.
		if (cell_main.cell_c_lv == 1 ) {
			cell_c_need_points = 60;
			cell_c_infected.gameObject.renderer.material.mainTexture = blank;
		}
		if (cell_main.cell_c_lv == 2 ) {
			cell_c_need_points = 180;
			cell_c_infected.gameObject.renderer.material.mainTexture = infected_1;
		}
		if (cell_main.cell_c_lv == 3 ) {
			cell_c_infected.gameObject.renderer.material.mainTexture = infected_2;
		}

		if (cell_main.cell_d_lv == 1 ) {
			cell_d_need_points = 60;
			cell_d_infected.gameObject.renderer.material.mainTexture = blank;
		}
		if (cell_main.cell_d_lv == 2 ) {
			cell_d_need_points = 180;
			cell_d_infected.gameObject.renderer.material.mainTexture = infected_1;
		}
		if (cell_main.cell_d_lv == 3 ) {
			cell_d_infected.gameObject.renderer.material.mainTexture = infected_2;
		}

		if (cell_main.cell_e_lv == 1 ) {
			cell_e_need_points = 60;
			cell_e_infected.gameObject.renderer.material.mainTexture = blank;
		}
		if (cell_main.cell_e_lv == 2 ) {
			cell_e_need_points = 180;
			cell_e_infected.gameObject.renderer.material.mainTexture = infected_1;
		}
		if (cell_main.cell_e_lv == 3 ) {
			cell_e_infected.gameObject.renderer.material.mainTexture = infected_2;
		}

		if (cell_main.cell_f_lv == 1 ) {
			cell_f_need_points = 60;
			cell_f_infected.gameObject.renderer.material.mainTexture = blank;
		}
		if (cell_main.cell_f_lv == 2 ) {
			cell_f_need_points = 180;
			cell_f_infected.gameObject.renderer.material.mainTexture = infected_1;
		}
		if (cell_main.cell_f_lv == 3 ) {
			cell_f_infected.gameObject.renderer.material.mainTexture = infected_2;
		}

	//cell_a
	if(cell_main.cell_a_lv==1)cell_a_need.guiText.text = "T-192" + "\n" + cell_a_need_points.ToString() + text_3;
	// Level 1 shows the label and the points needed; level 2 adds a line with the time left; level
	// 3 shows only the time left. For example, level 2 with two hours left in language 0 reads
	// "T-192", "100   Required" and "2 Hours left" on three lines.
	if(cell_main.cell_a_lv==2)cell_a_need.guiText.text = "T-192" + "\n" + cell_a_need_points.ToString() + text_3 + "\n" + cell_a_time_display + text_4;
	if(cell_main.cell_a_lv==3)cell_a_need.guiText.text = "T-192" + "\n" + cell_a_time_display + text_4;
	//cell_b
	if(cell_main.cell_b_lv==1)cell_b_need.guiText.text = "GA-28" + "\n" + cell_b_need_points.ToString() + text_3;
	if(cell_main.cell_b_lv==2)cell_b_need.guiText.text = "GA-28" + "\n" + cell_b_need_points.ToString() + text_3 + "\n" + cell_b_time_display + text_4;
	if(cell_main.cell_b_lv==3)cell_b_need.guiText.text = "GA-28" + "\n" + cell_b_time_display + text_4;
	//cell_c
	if(cell_main.cell_c_lv==1)cell_c_need.guiText.text = "U-559" + "\n" + cell_c_need_points.ToString() + text_3;
	if(cell_main.cell_c_lv==2)cell_c_need.guiText.text = "U-559" + "\n" + cell_c_need_points.ToString() + text_3 + "\n" + cell_c_time_display + text_4;
	if(cell_main.cell_c_lv==3)cell_c_need.guiText.text = "U-559" + "\n" + cell_c_time_display + text_4;
	//cell_d
	if(cell_main.cell_d_lv==1)cell_d_need.guiText.text = "KQN-1" + "\n" + cell_d_need_points.ToString() + text_3;
	if(cell_main.cell_d_lv==2)cell_d_need.guiText.text = "KQN-1" + "\n" + cell_d_need_points.ToString() + text_3 + "\n" + cell_d_time_display + text_4;
	if(cell_main.cell_d_lv==3)cell_d_need.guiText.text = "KQN-1" + "\n" + cell_d_time_display + text_4;
	//cell_e
	if(cell_main.cell_e_lv==1)cell_e_need.guiText.text = "Y-265" + "\n" + cell_e_need_points.ToString() + text_3;
	if(cell_main.cell_e_lv==2)cell_e_need.guiText.text = "Y-265" + "\n" + cell_e_need_points.ToString() + text_3 + "\n" + cell_e_time_display + text_4;
	if(cell_main.cell_e_lv==3)cell_e_need.guiText.text = "Y-265" + "\n" + cell_e_time_display + text_4;
	//cell_f
	if(cell_main.cell_f_lv==1)cell_f_need.guiText.text = "BX-76" + "\n" + cell_f_need_points.ToString() + text_3;
	if(cell_main.cell_f_lv==2)cell_f_need.guiText.text = "BX-76" + "\n" + cell_f_need_points.ToString() + text_3 + "\n" + cell_f_time_display + text_4;
	if(cell_main.cell_f_lv==3)cell_f_need.guiText.text = "BX-76" + "\n" + cell_f_time_display + text_4;

		}

	//重置
	public void return_menu () {
			// Hides the six texts; reset_language turns them on again.
			cell_a_need.gameObject.guiText.enabled = false;
			cell_b_need.gameObject.guiText.enabled = false;
			cell_c_need.gameObject.guiText.enabled = false;
			cell_d_need.gameObject.guiText.enabled = false;
			cell_e_need.gameObject.guiText.enabled = false;
			cell_f_need.gameObject.guiText.enabled = false;

		}
}
