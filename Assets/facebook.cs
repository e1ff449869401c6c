/*
 * Runs the game's social features through the static FB calls: one-time set-up, log-in, handling
 * incoming requests, sending a cell to a chosen friend, asking friends for help, invitations and
 * the leaderboard. Each action starts an FB call and finishes in its callback, which runs later.
 * The callback leaves text in cell_main's static fields and then tells gui_object, by a fixed
 * SendMessage name, that something is ready or that the buttons can be unlocked. Changes that must
 * last are followed by SendMessage("saving") on save_load. Requests are handled one at a time:
 * start_accept reads the first, yes_to_request or cancel_request delete it, and next_request reads
 * again until none are left.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.Json;
using Facebook;

// Sign-in, requests, friends and scores. Each job answers the menu ("all") or the stage's gui
// object, named by gui_object, with SendMessage.
public class facebook : MonoBehaviour {

	public GameObject gui_object;
	public GameObject save_load;
	// Where the first friend of the send list stands; the others follow below it, five to a page.
	public Vector3 friend_list_position;
	/// <summary>
	/// Collider size of each friend button, in world units: five units wide and 1.2 high, a little
	/// less than the 1.38 step between rows.
	/// </summary>
	public Vector2 friend_btn_size = new Vector2(5f, 1.2f);

	/// <summary>
	/// These five fields hold the request read by the last requests_callback; yes_to_request and
	/// delete_request use them, so they are only meaningful after that callback has run.
	/// </summary>
	private string request_id;
	private string request_from;
	private string request_action;
	private string request_object_id;
	private string request_object_data;
	/// <summary>
	/// Reused by read_friends, which clears it on every call, so askfor and invite never pass on
	/// ids from an earlier call.
	/// </summary>
	private List<string> friend_ids = new List<string>();

	void Start(){
		// Later scene loads find the SDK ready; start_menu_touch restores the rest itself.
		if(cell_main.IsGameLoadonce == false)
		FB.Init(on_init_complete);
	}

	void on_init_complete(){
		// The flag is set before logging in, so later Start calls skip FB.Init whichever way
		// log-in goes.
		cell_main.IsGameLoadonce = true;
		if(cell_main.autologin == true)
		CallFBLogin();
		else
		gui_object.SendMessage("reset_btn");
	}

	void CallFBLogin(){
		FB.Login("public_profile,user_friends,publish_actions", login_callback);
	}

	void login_callback(FBResult result){
		// A successful log-in turns on autologin, so the next on_init_complete signs in without
		// the button. A failed one leaves autologin as it was and only unlocks the buttons.
		if(FB.IsLoggedIn){
			cell_main.Islogin = true;
			cell_main.autologin = true;
			save_load.SendMessage("saving");
			start_accept();
		}
		else{
			cell_main.Islogin = false;
			gui_object.SendMessage("reset_btn");
		}
	}

	// The list a graph call answered with; an error answers none.
	static JsonElement data_of(FBResult result){
		// An empty JSON array lets every caller count or enumerate the same way on failure; the
		// error text is never parsed.
		if(result.Error != null)
		return JsonDocument.Parse("[]").RootElement;
		// GetProperty throws KeyNotFoundException if the answer has no "data" member.
		return JsonDocument.Parse(result.Text).RootElement.GetProperty("data");
	}

	//讀取邀請
	void start_accept(){
		FB.API("/me/apprequests", HttpMethod.GET, requests_callback);
	}

	void requests_callback(FBResult result){
		JsonElement requests = data_of(result);
		if(requests.GetArrayLength() == 0){
			// Cleared so the gui shows no text left over from the last request.
			cell_main.send_message = "";
			gui_object.SendMessage("reset_btn");
			return;
		}
		// Only the first request is taken; the rest are read after delete_request removes this one
		// and next_request calls start_accept again.
		JsonElement request = requests[0];
		request_id = request.GetProperty("id").GetString();
		request_from = request.GetProperty("from").GetProperty("id").GetString();
		request_action = request.GetProperty("action_type").GetString();
		request_object_id = request.GetProperty("object").GetProperty("id").GetString();
		request_object_data = request.GetProperty("data").GetString();
		cell_main.send_data = request_action;
		// The gui gets one line of the form "NAME : MESSAGE", and the action type goes in
		// send_data.
		cell_main.send_message = request.GetProperty("from").GetProperty("name").GetString() + " : " + request.GetProperty("message").GetString();
		gui_object.SendMessage("start_accept");
	}

	// An ask for help is answered with a gift; a gift replenishes one dead cell.
	void yes_to_request(){
		// A help request is answered with a Send request back to the asker, using the request's
		// own object id and data. delete_request is the callback, so the deletion waits for the
		// send's answer whatever it was.
		if(request_action == "askfor")
		FB.AppRequest("Here is your cell", OGActionType.Send, request_object_id, new string[] { request_from }, request_object_data, "Send", delete_request);
		else if(request_action == "send"){
			// Each count is lowered only while above zero, so neither goes negative, and each is
			// checked separately.
			if(cell_main.cell_dead_Num > 0)
			cell_main.cell_dead_Num--;
			if(cell_main.start_cell_dead_Num > 0)
			cell_main.start_cell_dead_Num--;
			save_load.SendMessage("saving");
			delete_request(null);
		}
		else delete_request(null);
	}

	void cancel_request(){
		delete_request(null);
	}

	void delete_request(FBResult result){
		// The result passed in is ignored, so this method can serve as the callback of any FB
		// call. next_request reads the list again whatever the deletion returned.
		FB.API("/" + request_id, HttpMethod.DELETE, next_request);
	}

	void next_request(FBResult result){
		start_accept();
	}

	//寄送細胞: the friends to pick from
	void start_send(){
		FB.API("/me/friends", HttpMethod.GET, friends_callback);
	}

	void friends_callback(FBResult result){
		JsonElement friends = data_of(result);
		if(friends.GetArrayLength() == 0){
			gui_object.SendMessage("return_to_menu_no_friend");
			return;
		}
		// One invisible button per friend is made under a new container. Each is named by the
		// friend's id and tagged send_btn, and rows step down 6.9/5 = 1.38 units; the third friend
		// (index 2) sits 2.76 below friend_list_position. Names go into one newline-separated list
		// in the same order, so line i matches button i.
		GameObject container = new GameObject("container");
		container.transform.position = friend_list_position;
		string list = "";
		int index = 0;
		foreach(JsonElement friend in friends.EnumerateArray()){
			GameObject btn = new GameObject(friend.GetProperty("id").GetString());
			btn.tag = "send_btn";
			btn.AddComponent<BoxCollider2D>().size = friend_btn_size;
			btn.transform.parent = container.transform;
			btn.transform.position = friend_list_position + new Vector3(0, -index * 6.9f / 5, 0);
			list = list + friend.GetProperty("name").GetString() + "\n";
			index++;
		}
		cell_main.all_my_friend_list = list;
		gui_object.SendMessage("find_container");
	}

	void yes_to_send(){
		// The target id and the object id and data come from cell_main and must be set before the
		// gui calls this.
		FB.AppRequest("Here is a cell for you", OGActionType.Send, cell_main.object_id, new string[] { cell_main.ready_to_send_id }, cell_main.object_data, "Send", sent_callback);
	}

	void sent_callback(FBResult result){
		// cell_send is taken from cell_total_exp only when the request went out; the gui returns
		// to the menu either way.
		if(result.Error == null){
			cell_main.cell_total_exp -= cell_main.cell_send;
			save_load.SendMessage("saving");
		}
		gui_object.SendMessage("return_to_menu");
	}

	//請求幫助: ask every friend for dead cells
	void askfor(){
		FB.API("/me/friends", HttpMethod.GET, askfor_friends);
	}

	void askfor_friends(FBResult result){
		// One AskFor request goes to every friend at once. With no friends, or an error, the
		// buttons are only unlocked.
		if(read_friends(result))
		FB.AppRequest("Please help my dead cells", OGActionType.AskFor, "OBJECT_ID_CELL", friend_ids.ToArray(), "cell", "Ask for", unlock_menu);
		else unlock_menu(result);
	}

	void yes_to_invite(){
		FB.API("/me/friends", HttpMethod.GET, invite_friends);
	}

	void invite_friends(FBResult result){
		if(read_friends(result))
		FB.AppRequest("Come and grow cells with me", friend_ids.ToArray(), "invite", "Invite", unlock_menu);
		else unlock_menu(result);
	}

	bool read_friends(FBResult result){
		friend_ids.Clear();
		foreach(JsonElement friend in data_of(result).EnumerateArray())
		friend_ids.Add(friend.GetProperty("id").GetString());
		return friend_ids.Count > 0;
	}

	void unlock_menu(FBResult result){
		gui_object.SendMessage("reset_btn");
	}

	//排行榜
	void Call_Scores(){
		FB.API("/app/scores", HttpMethod.GET, scores_callback);
	}

	void scores_callback(FBResult result){
		var scores = new List<KeyValuePair<int, string>>();
		foreach(JsonElement score in data_of(result).EnumerateArray())
		scores.Add(new KeyValuePair<int, string>(score.GetProperty("score").GetInt32(), score.GetProperty("user").GetProperty("name").GetString()));
		// Sorted by score from highest to lowest; scores 80 and 120 give "NAME   120" on the first
		// line and "NAME   80" on the second.
		scores.Sort((a, b) => b.Key.CompareTo(a.Key));
		string list = "";
		foreach(var score in scores)
		list = list + score.Value + "   " + score.Key + "\n";
		cell_main.all_my_friend_list = list;
		gui_object.SendMessage("score_ready");
	}

	void start_post_score(){
		var form = new Dictionary<string, string>();
		// The score is posted as the text of cell_exp. score_posted ignores the result, so the
		// stage goes on whether or not the post succeeded.
		form["score"] = cell_main.cell_exp.ToString();
		FB.API("/me/scores", HttpMethod.POST, score_posted, form);
	}

	void score_posted(FBResult result){
		gui_object.SendMessage("ready_go_function");
	}

	void delete_post_score(){
		// There is no callback, so nothing is sent to the gui when this finishes.
		FB.API("/me/scores", HttpMethod.DELETE, null);
	}
}
