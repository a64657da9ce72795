// A plain stand-in for the Facebook sign-in and scores plug-in: no network and no real sign-in. It knows
// the player and the friends from the file that the start's --friends option names (one person a line:
// id, name, score, picture address; the first line is the player) and answers each request half a
// second later through the plug-in's events. A sign-in is kept on the device (in PlayerPrefs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class FacebookFriend
{
	public string id, name, image_profile;
	public long score;
}

public static class FB
{
	public static string UserId;
}

public static class FacebookManager
{
	public static event Action didLogin, didFailToLogin, didUpdateScore, didFailToUpdateScore, didFailToGetFriendScores;
	public static event Action<ArrayList> didGetFriendScores;
	static readonly List<FacebookFriend> people = new List<FacebookFriend>();
	const string session = "FacebookManager.session";

	// The host reads the file at the start; without one, nobody can sign in.
	public static void Open(string file)
	{
		people.Clear();
		FB.UserId = null;
		if (file == null) return;
		foreach (string line in File.ReadAllLines(file))
		{
			string[] f = line.Split(',');
			if (f.Length >= 4) people.Add(new FacebookFriend { id = f[0].Trim(), name = f[1].Trim(), score = long.Parse(f[2]), image_profile = f[3].Trim() });
		}
		if (people.Count > 0 && PlayerPrefs.GetInt(session) == 1) FB.UserId = people[0].id;
	}

	public static void setGamePermission() { }

	public static void Login()
	{
		Host.After(0.5f, () =>
		{
			if (people.Count == 0) { if (didFailToLogin != null) didFailToLogin(); return; }
			FB.UserId = people[0].id;
			PlayerPrefs.SetInt(session, 1);
			if (didLogin != null) didLogin();
		});
	}

	public static void UpdateScore(int score)
	{
		Host.After(0.5f, () =>
		{
			if (FB.UserId == null) { if (didFailToUpdateScore != null) didFailToUpdateScore(); return; }
			people[0].score = score;
			if (didUpdateScore != null) didUpdateScore();
		});
	}

	// Every entry, the player's too, highest score first.
	public static void GetFriendScores()
	{
		Host.After(0.5f, () =>
		{
			if (FB.UserId == null) { if (didFailToGetFriendScores != null) didFailToGetFriendScores(); return; }
			List<FacebookFriend> sorted = new List<FacebookFriend>(people);
			sorted.Sort((a, b) => b.score.CompareTo(a.score));
			if (didGetFriendScores != null) didGetFriendScores(new ArrayList(sorted));
		});
	}
}
