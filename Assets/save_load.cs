/*
 * Keeps game progress between sessions. saving copies static fields of cell_main into a new Game,
 * appends it to the shared static savedGames list, binary-serializes the whole list and stores it
 * Base64-encoded in PlayerPrefs under "allsavedata". loading reverses this: it decodes and
 * deserializes that string into savedGames, then writes each entry's fields back into cell_main.
 * Both methods must agree on the key and on the field-to-field mapping, and savedGames is the
 * state they share.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class save_load : MonoBehaviour {
	/// <summary>
	/// Static, so it is shared by every instance. saving appends to it, and loading replaces it
	/// with the stored list.
	/// </summary>
	public static List<Game> savedGames = new List<Game>();

	void saving(){
		Debug.Log("gamecurrent_save");
		Game.current = new Game ();
		Game.current.cell_dead_Num_save = cell_main.cell_dead_Num;
		// Current exp is folded into the total, which is why loading resets cell_exp to 0; e.g.
		// total 100 and exp 20 save as 120.
		Game.current.cell_total_exp_save = cell_main.cell_total_exp + cell_main.cell_exp;
		Game.current.cell_time_count_save = cell_main.cell_time_count;
		Game.current.cell_a_lv_save = cell_main.cell_a_lv;
		Game.current.cell_b_lv_save = cell_main.cell_b_lv;
		Game.current.cell_c_lv_save = cell_main.cell_c_lv;
		Game.current.cell_d_lv_save = cell_main.cell_d_lv;
		Game.current.cell_e_lv_save = cell_main.cell_e_lv;
		Game.current.cell_f_lv_save = cell_main.cell_f_lv;
		Game.current.datetime_save = cell_main.datetime;
		Game.current.datetime_cell_a_save = cell_main.datetime_cell_a;
		Game.current.datetime_cell_b_save = cell_main.datetime_cell_b;
		Game.current.datetime_cell_c_save = cell_main.datetime_cell_c;
		Game.current.datetime_cell_d_save = cell_main.datetime_cell_d;
		Game.current.datetime_cell_e_save = cell_main.datetime_cell_e;
		Game.current.datetime_cell_f_save = cell_main.datetime_cell_f;
		Game.current.autologin_save = cell_main.autologin;
		Game.current.language_save = cell_main.language;
		Game.current.animation_off_save = cell_main.animation_off;
		Debug.Log("gamecurrent_save_fineshed");
		
		Debug.Log("start_playerprefs_setstring");
		Environment.SetEnvironmentVariable ("MONO_REFLECTION_SERIALIZER", "yes");
		Debug.Log("setenvironment_ok");
		// Appended, not replaced, so the serialized list holds one entry per save made here, plus
		// any entries loaded earlier.
		savedGames.Add(Game.current);
		Debug.Log ("add_games_ok");
		MemoryStream m = new MemoryStream();
		Debug.Log ("memory_ok");
		BinaryFormatter f = new BinaryFormatter();
		Debug.Log ("binary_ok");
		f.Serialize(m, savedGames);
		Debug.Log ("serialize_ok");
		// PlayerPrefs stores strings, so the serialized bytes are Base64-encoded.
		string s = Convert.ToBase64String(m.ToArray());
		Debug.Log ("tobase64string_ok");
		PlayerPrefs.SetString ("allsavedata", s);
		Debug.Log("playerprefs_setstring_fineshed");
	}

	void loading(){
		string savedata = PlayerPrefs.GetString ("allsavedata");
		// On a missing or empty key, savedGames is left unchanged and the loop below uses whatever
		// it already holds.
		if(!string.IsNullOrEmpty(savedata)){
			BinaryFormatter bf = new BinaryFormatter ();
			MemoryStream bm = new MemoryStream (Convert.FromBase64String (savedata));
			savedGames = (List<Game>)bf.Deserialize(bm);
			Debug.Log ("load_success");
		}
		// Entries are applied in list order, so the values left in cell_main come from the last
		// entry, the most recent save.
		foreach (Game game in savedGames){
			cell_main.cell_dead_Num = game.cell_dead_Num_save;
			cell_main.cell_total_exp = game.cell_total_exp_save;
			cell_main.cell_exp = 0;
			cell_main.cell_time_count = game.cell_time_count_save;
			cell_main.cell_a_lv = game.cell_a_lv_save;
			cell_main.cell_b_lv = game.cell_b_lv_save;
			cell_main.cell_c_lv = game.cell_c_lv_save;
			cell_main.cell_d_lv = game.cell_d_lv_save;
			cell_main.cell_e_lv = game.cell_e_lv_save;
			cell_main.cell_f_lv = game.cell_f_lv_save;
			cell_main.datetime = game.datetime_save;
			cell_main.datetime_cell_a = game.datetime_cell_a_save;
			cell_main.datetime_cell_b = game.datetime_cell_b_save;
			cell_main.datetime_cell_c = game.datetime_cell_c_save;
			cell_main.datetime_cell_d = game.datetime_cell_d_save;
			cell_main.datetime_cell_e = game.datetime_cell_e_save;
			cell_main.datetime_cell_f = game.datetime_cell_f_save;
			cell_main.autologin = game.autologin_save;
			cell_main.language = game.language_save;
			cell_main.animation_off = game.animation_off_save;
		}
	}

}
