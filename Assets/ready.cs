/*
 * Shows how many dead cells remain and the minutes until all of them are replenished, with one
 * cell returning every 15 minutes counted from cell_main.datetime. reset_language turns the text
 * on and sets the localized labels. reset recomputes the count into cell_main.cell_dead_Num and
 * rewrites the text, and return_menu hides it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ready : MonoBehaviour {

	public GUIText gui_text;
	public GameObject startmenu;

	//細胞死亡時間
	public DateTime dt;
	//讀取上一次心跳時間差
	public TimeSpan time_left;

	private int start_cell_dead_time_left;
	private int cell_dead_time_left;
	private String last_time;
		
	private String text_1;
	private String text_2;
	private String text_3;
	private String text_4;
	private String text_5;

	//語言重置
	public void reset_language () {
		gui_text.gameObject.guiText.enabled = true;

		if (cell_main.language == 0) {	
			text_1 = "Cell Death   ";
			text_2 = "Replenishment-Time left   ";
			text_3 = " mins";
			text_5 = "Replenished every 15 mins";
			}
			else if (cell_main.language == 1) {
			text_1 = "細胞死亡數量   ";
			text_2 = "剩餘補充時間   ";
			text_3 = " 分鐘";
			text_5 = "每15分鐘補充";
		}

	}

	//連網重置
	public void reset () {

		// Each dead cell takes 15 minutes to come back, counted from cell_main.datetime. Example:
		// 3 dead gives 45 min. After 20 min, 25 min remain, and (25 + 14)/15 gives 2 dead; after
		// 30 min, 15 min remain and (15 + 14)/15 gives 1.
		start_cell_dead_time_left = cell_main.start_cell_dead_Num * 15;
		// Elapsed time since cell_main.datetime; it is negative if that time lies in the future.
		time_left = DateTime.Now.Subtract(cell_main.datetime);
		cell_dead_time_left = start_cell_dead_time_left - Mathf.RoundToInt((float)time_left.TotalMinutes);

		// The count changes only after at least one rounded minute has passed, so a fresh or
		// future start keeps cell_dead_Num as stored.
		if (cell_dead_time_left < start_cell_dead_time_left) cell_main.cell_dead_Num = (cell_dead_time_left + 14) / 15;

		// Once all the time is used up, both values are clamped to zero so the text never shows
		// negative minutes.
		if (cell_dead_time_left <= 0) {
			cell_main.cell_dead_Num = 0;
			cell_dead_time_left = 0;
		}

		if (cell_main.datetime != DateTime.MinValue) last_time = cell_main.datetime.ToString();
		if (cell_main.datetime == DateTime.MinValue) last_time = String.Empty;

		gui_text.guiText.text = "\n" + text_1 + cell_main.cell_dead_Num + "\n"+ "\n" + text_2 + cell_dead_time_left + text_3 + "\n" + text_5;


		// If the clock is now earlier than the stored time, startmenu receives "reset_save".
		if (DateTime.Now < cell_main.datetime) startmenu.SendMessage("reset_save");
	}

	//重置
	public void return_menu () {
		  gui_text.gameObject.guiText.enabled = false;
		}

}
