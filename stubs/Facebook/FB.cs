// Stands in for the Facebook SDK for Unity and Facebook's service: it signs in no one for real.
// The player's account, friends, requests and scores live in the plain-text file named by
// FACEBOOK_STANDIN_FILE, read when the SDK is initialised and written back on every change.
// Results come back as JSON text through the callbacks, in a later frame, as the SDK's do.
// With no file, or no account in it, log-in is refused.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text { get; private set; }
	public string Error { get; private set; }

	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}
}

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }

	public enum OGActionType { Send, AskFor }
}

public static class FB
{
	// One line each, fields split by tabs: "me ID NAME", "friend ID NAME",
	// "request ID FROM TO ACTION OBJECT_ID DATA MESSAGE", "score USER_ID SCORE".
	static List<string[]> records = new List<string[]>();
	static List<Action> pending = new List<Action>();
	static fb_callbacks pump;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	static string file { get { return Environment.GetEnvironmentVariable("FACEBOOK_STANDIN_FILE"); } }
	static string[] me { get { return records.FirstOrDefault(r => r[0] == "me"); } }

	public static void Init(InitDelegate onInitComplete)
	{
		records.Clear();
		if (!string.IsNullOrEmpty(file) && File.Exists(file))
			foreach (string line in File.ReadAllLines(file))
				if (line.Trim() != "") records.Add(line.Split('\t'));
		IsInitialized = true;
		later(() => onInitComplete());
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = IsInitialized && me != null;
		later(() => callback(IsLoggedIn ? new FBResult(JsonSerializer.Serialize(new { user_id = me[1] })) : new FBResult("", "Login refused")));
	}

	// The graph calls the game makes: its requests, its friends, the scores, and deleting a request
	// addressed to the player.
	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
	{
		FBResult result;
		if (!IsLoggedIn) result = new FBResult("", "Not logged in");
		else if (query == "/me/apprequests" && method == Facebook.HttpMethod.GET)
			result = data(records.Where(r => r[0] == "request" && r[3] == me[1]).Select(r => (object)new Dictionary<string, object> {
				["id"] = r[1], ["from"] = user(r[2]), ["action_type"] = r[4], ["object"] = new { id = r[5] }, ["data"] = r[6], ["message"] = r[7] }));
		else if (query == "/me/friends" && method == Facebook.HttpMethod.GET)
			result = data(records.Where(r => r[0] == "friend").Select(r => user(r[1])));
		else if (query == "/app/scores" && method == Facebook.HttpMethod.GET)
			result = data(records.Where(r => r[0] == "score").Select(r => (object)new { user = user(r[1]), score = int.Parse(r[2]) }));
		else if (query == "/me/scores" && method == Facebook.HttpMethod.POST) {
			records.RemoveAll(r => r[0] == "score" && r[1] == me[1]);
			records.Add(new[] { "score", me[1], formData["score"] });
			result = saved();
		} else if (query == "/me/scores" && method == Facebook.HttpMethod.DELETE) {
			records.RemoveAll(r => r[0] == "score" && r[1] == me[1]);
			result = saved();
		} else if (method == Facebook.HttpMethod.DELETE && records.RemoveAll(r => r[0] == "request" && "/" + r[1] == query && r[3] == me[1]) > 0)
			result = saved();
		else result = new FBResult("", "Unknown query " + method + " " + query);
		if (callback != null) later(() => callback(result));
	}

	public static void AppRequest(string message, Facebook.OGActionType actionType, string objectId, string[] to, string data, string title, FacebookDelegate callback)
	{
		send(message, actionType == Facebook.OGActionType.AskFor ? "askfor" : actionType.ToString().ToLowerInvariant(), objectId, to, data, callback);
	}

	// An invitation to the game: a request with no action.
	public static void AppRequest(string message, string[] to, string data, string title, FacebookDelegate callback)
	{
		send(message, "invite", "", to, data, callback);
	}

	static void send(string message, string action, string object_id, string[] to, string data, FacebookDelegate callback)
	{
		FBResult result;
		if (!IsLoggedIn) result = new FBResult("", "Not logged in");
		else {
			// One more than the largest request number in the file.
			int last = records.Where(r => r[0] == "request").Select(r => int.TryParse(r[1].Replace("request", ""), out int n) ? n : 0).DefaultIfEmpty(0).Max();
			string id = "request" + (last + 1);
			foreach (string receiver in to)
				records.Add(new[] { "request", id, me[1], receiver, action, object_id ?? "", clean(data), clean(message) });
			saved();
			result = new FBResult(JsonSerializer.Serialize(new { request = id, to }));
		}
		if (callback != null) later(() => callback(result));
	}

	static string clean(string text) { return (text ?? "").Replace('\t', ' ').Replace('\n', ' '); }

	static object user(string id)
	{
		string[] known = records.FirstOrDefault(r => (r[0] == "me" || r[0] == "friend") && r[1] == id);
		return new { id, name = known == null ? id : known[2] };
	}

	static FBResult data(IEnumerable<object> items) { return new FBResult(JsonSerializer.Serialize(new { data = items.ToList() })); }

	static FBResult saved()
	{
		File.WriteAllLines(file, records.Select(r => string.Join("\t", r)));
		return new FBResult(JsonSerializer.Serialize(new { success = true }));
	}

	// Callbacks run in the Update of a hidden object, a frame or more after the call.
	static void later(Action callback)
	{
		pending.Add(callback);
		if (pump == null) pump = new GameObject("facebook_standin").AddComponent<fb_callbacks>();
	}

	internal static void run_pending()
	{
		Action[] due = pending.ToArray();
		pending.Clear();
		foreach (Action callback in due) callback();
	}
}

public class fb_callbacks : MonoBehaviour
{
	void Update()
	{
		FB.run_pending();
	}
}
