using UnityEngine;

/// <summary>
/// Mutable statics shared by all game scripts, reset only on domain reload.
/// </summary>
public class cell_main : MonoBehaviour {
	static public int total_infected = 1, cell_redo = 1, cell_infecting_time = 10, cell_separate_time = 6, cell_dead_true_time = 10,
	cell_random = 2, cell_send = 100;
}
