/*
 * Drives a seven-step training walkthrough that starts one second after the scene begins. Each
 * how_s step shows a screenshot and caption, writes the sample cell's type on its
 * training_cell_infected component, messages the cell, and then renames btn to the matching nexts
 * name. The nexts coroutines replay the current step by restarting the sample cell. The instage
 * GUI's checkTouch maps a tapped nextsN name to the following how_s step, and nexts7 back to
 * how_s1. The language flag in cell_main picks the caption set, and the static
 * training_cell_infected.cell_dead flag sets the last, dying-cell step apart from the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class training_how_to_play : MonoBehaviour
{
	/// <summary>
	/// The renderer material texture of this object is swapped to s1 through s7, one per step.
	/// </summary>
	public GameObject screenshot;
	
	public GameObject btn;
	
	public GUIText gui_text;
	
	public Texture s1;
	
	public Texture s2;
	
	public Texture s3;
	
	public Texture s4;
	
	public Texture s5;
	
	public Texture s6;
	
	public Texture s7;
	
	/// <summary>
	/// text_1 to text_6 and text_8 hold the captions, and text_8 goes with the seventh step. Only
	/// language values 0 and 1 fill them, so any other value leaves every caption null.
	/// </summary>
	private string text_1;
	
	private string text_2;
	
	private string text_3;
	
	private string text_4;
	
	private string text_5;
	
	private string text_6;
	
	private string text_8;
	
	/// <summary>
	/// This object carries training_cell_infected. The steps set its cell_type and infected_control
	/// fields, and message it by name with change_cell_type and restart.
	/// </summary>
	public GameObject infected_cell_object;
	
	public virtual IEnumerator Start() {
		if (cell_main.language == 0) {
			text_1 = "T-192-single*6";
			text_2 = "GA-28-combined*3";
			text_3 = "KQN-1-single*5 combined*1";
			text_4 = "U-559-Inject abnormal cells*4";
			text_5 = "Y-265-single*6 twice";
			text_6 = "BX-76-combined*6";
			text_8 = "Cells recovery-Inject dying cells";
		} else if (cell_main.language == 1) {
			text_1 = "T-192-單細胞*6";
			text_2 = "GA-28-雙細胞*3";
			text_3 = "KQN-1-單細胞*5 雙細胞*1";
			text_4 = "U-559-注射異常細胞*4";
			text_5 = "Y-265-單細胞*6 兩次";
			text_6 = "BX-76-雙細胞*6";
			text_8 = "細胞復甦-注射垂死細胞";
		}
		// The captions are chosen first, and the first step starts one second later as its own
		// coroutine.
		yield return new WaitForSeconds(1);
		StartCoroutine(how_s1());
	}
	
	public virtual IEnumerator how_s1() {
		screenshot.gameObject.renderer.material.mainTexture = s1;
		gui_text.guiText.text = text_1;
		// cell_type does not follow the step number. Steps 1 to 7 use 0, 1, 3, 2, 4, 5 and 0, so
		// step 3 sets 3 and step 4 sets 2.
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 0;
		// change_cell_type is sent only after the type is written, so the receiver reads the new
		// value. infected_control is turned on after that call returns.
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		yield return new WaitForSeconds(0.1f);
		// The button's name holds the step state. A tap on an object named nexts1 leads to how_s2,
		// and the redo handler sends redo_btn's name as a message name, which can reach the nexts
		// coroutine with the same number. The rename comes 0.1 seconds after the step is set up.
		btn.gameObject.name = "nexts1";
	}
	
	public virtual IEnumerator how_s2() {
		screenshot.gameObject.renderer.material.mainTexture = s2;
		gui_text.guiText.text = text_2;
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 1;
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		yield return new WaitForSeconds(0.1f);
		btn.gameObject.name = "nexts2";
	}
	
	public virtual IEnumerator how_s3() {
		screenshot.gameObject.renderer.material.mainTexture = s3;
		gui_text.guiText.text = text_3;
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 3;
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		yield return new WaitForSeconds(0.1f);
		btn.gameObject.name = "nexts3";
	}
	
	public virtual IEnumerator how_s4() {
		screenshot.gameObject.renderer.material.mainTexture = s4;
		gui_text.guiText.text = text_4;
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 2;
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		yield return new WaitForSeconds(0.1f);
		btn.gameObject.name = "nexts4";
	}
	
	public virtual IEnumerator how_s5() {
		screenshot.gameObject.renderer.material.mainTexture = s5;
		gui_text.guiText.text = text_5;
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 4;
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		yield return new WaitForSeconds(0.1f);
		btn.gameObject.name = "nexts5";
	}
	
	public virtual IEnumerator how_s6() {
		screenshot.gameObject.renderer.material.mainTexture = s6;
		gui_text.guiText.text = text_6;
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 5;
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		yield return new WaitForSeconds(0.1f);
		btn.gameObject.name = "nexts6";
	}
	
	public virtual IEnumerator how_s7() {
		screenshot.gameObject.renderer.material.mainTexture = s7;
		gui_text.guiText.text = text_8;
		// Setting the static cell_dead flag puts the sample into the dying-cell case for the
		// recovery round.
		infected_cell_object.GetComponent<training_cell_infected>().cell_type = 0;
		training_cell_infected.cell_dead = true;
		infected_cell_object.gameObject.SendMessage("change_cell_type");
		yield return new WaitForSeconds(0.1f);
		// checkTouch advances from nexts7 only while cell_dead is false, so going back to step one
		// waits until that flag is cleared.
		btn.gameObject.name = "nexts7";
	}
	
	/// <summary>
	/// Only the caption text is hidden; every other object is left as it is.
	/// </summary>
	public virtual void return_menu() {
		gui_text.gameObject.guiText.enabled = false;
	}
	
	public virtual IEnumerator nexts1() {
		// Replays step 1. restart goes out first, the caption is rewritten, and infection control
		// is turned back on 0.6 seconds later.
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_1;
		yield return new WaitForSeconds(0.6f);
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		Debug.Log("ok");
	}
	
	public virtual IEnumerator nexts2() {
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_2;
		yield return new WaitForSeconds(0.6f);
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		Debug.Log("ok");
	}
	
	public virtual IEnumerator nexts3() {
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_3;
		yield return new WaitForSeconds(0.6f);
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		Debug.Log("ok");
	}
	
	public virtual IEnumerator nexts4() {
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_4;
		yield return new WaitForSeconds(0.6f);
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		Debug.Log("ok");
	}
	
	public virtual IEnumerator nexts5() {
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_5;
		yield return new WaitForSeconds(0.6f);
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		Debug.Log("ok");
	}
	
	public virtual IEnumerator nexts6() {
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_6;
		yield return new WaitForSeconds(0.6f);
		infected_cell_object.GetComponent<training_cell_infected>().infected_control = true;
		Debug.Log("ok");
	}
	
	public virtual IEnumerator nexts7() {
		// Unlike the other replays, this one sets cell_dead before restart reaches the sample, and
		// it never turns infected_control on.
		training_cell_infected.cell_dead = true;
		infected_cell_object.gameObject.SendMessage("restart");
		gui_text.guiText.text = text_8;
		yield return new WaitForSeconds(0.6f);
		Debug.Log("ok");
	}
	
	public virtual void Main() {
	}
}
