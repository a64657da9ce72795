/*
 * Checks sign-in, the friend list, the board and friend markers. Each test starts the game with a
 * prefs file and, optionally, a friends file, both passed to Game.Start. The results are read from
 * the prefs file on disk, the text in Game.Output, and objects found by name. A missing friends
 * file stands for a failed fetch.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FacebookTests
{
	// The player first; pictures are files on this machine.
	static string Friends(int me, int ann)
	{
		// Friends(0, 1) gives three lines: "me,Me,0,<path>", "ann,Ann,1,<path>" and
		// "cat,Cat,30,<path>". Each path is a temp file holding that friend's id, which later
		// shows up as the marker texture's name.
		return Game.TempFile("me,Me," + me + "," + Game.TempFile("me") + "\nann,Ann," + ann + "," + Game.TempFile("ann") + "\ncat,Cat,30," + Game.TempFile("cat") + "\n");
	}

	// Signed in at an earlier run: the start page fetches the friends.
	static void SignedIn(string friends)
	{
		Game.Start("--prefs", Game.TempFile("fristtime=1\nfblogin=1\nFacebookManager.session=1\n"), "--friends", friends);
		Game.Run("wait 0.7");
	}

	[Fact]
	public void SignInHidesTheButtonSavesItAndFetchesTheFriends()
	{
		string prefs = Game.TempFile("fristtime=1\n"), friends = Friends(0, 1);
		Game.Start("--prefs", prefs, "--friends", friends);
		Game.Run("tap Login", "wait 0.6", "tap Play");
		Assert.Null(GameObject.Find("Login"));
		Assert.Contains("fblogin=1", File.ReadAllText(prefs));
		Assert.Contains("blocked", Game.Output.ToString());
		Game.Run("wait 0.6");
		Assert.Equal(3, FB_instan._fbDatalist.Count);
		Assert.Null(GameObject.Find("Blocker"));
		SignedIn(friends);
		Assert.Equal(3, FB_instan._fbDatalist.Count);
		Assert.Null(GameObject.Find("Login"));
	}

	[Fact]
	public void AFailedSignInKeepsTheButton()
	{
		string prefs = Game.TempFile("fristtime=1\n");
		Game.Start("--prefs", prefs);
		Game.Run("tap Login", "wait 0.6");
		Assert.NotNull(GameObject.Find("Login"));
		Assert.False(FB_instan._Logined);
		Assert.DoesNotContain("fblogin", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheBoardListsTheFriendsHighestFirst()
	{
		SignedIn(Friends(0, 1));
		// Scores of 30, 1 and 0 are expected in descending order, one numbered line each.
		Assert.Equal("1. Cat 30\n2. Ann 1\n3. Me 0\n", GameObject.Find("Board").GetComponent<UILabel>().text);
	}

	[Fact]
	public void AFailedFetchLeavesTheListAndUnblocks()
	{
		Game.Start("--prefs", Game.TempFile("fristtime=1\nfblogin=1\n"));
		Game.Run("wait 0.7");
		Assert.Contains("didFailToGetFriendScores", Game.Output.ToString());
		Assert.Empty(FB_instan._fbDatalist);
		Assert.Null(GameObject.Find("Blocker"));
	}

	[Fact]
	public void KeysSendAScoreOnlyWhenSignedIn()
	{
		Game.Start();
		Game.Run("key P", "wait 0.6");
		Assert.DoesNotContain("UpdateScore", Game.Output.ToString());
		SignedIn(Friends(0, 1));
		Game.Run("key O");
		Assert.NotNull(GameObject.Find("Blocker"));
		Game.Run("wait 0.6");
		Assert.Contains("didUpdateScore", Game.Output.ToString());
		FB_instan.FB.GetFriendScores();
		Game.Run("wait 0.6");
		Assert.Equal(5, FB_instan._fbDatalist.Find(f => f.id == "me").score);
	}

	static GameObject Marker()
	{
		Transform ship = Game.G.ShipEnemyNow.transform;
		// Looks only at the direct children of the current enemy ship. It returns null when none
		// is named FriendMarker.
		for (int i = 0; i < ship.childCount; i++) if (ship.GetChild(i).name == "FriendMarker") return ship.GetChild(i).gameObject;
		return null;
	}

	[Fact]
	public void AFriendsMarkerRidesOnTheShipWhenTheirScoreIsReached()
	{
		// The scores are cat 30, ann 2 and me 1, so ann sits at index 1. The marker should appear
		// only once the player's points equal ann's 2. There is none at 1 point, even though the
		// player's own score is 1, and none at 3.
		SignedIn(Friends(1, 2));
		Game.Run("tap Play", "wait 3");
		Game.HitEnemy();
		Assert.Null(Marker());
		Game.HitEnemy();
		Assert.Equal("ann", FB_instan._fbDatalist[1].id);
		Assert.Equal(FB_instan._fbDatalist[1].image_profile, Marker().transform.GetChild(0).GetComponent<MeshRenderer>().material.mainTexture.name);
		Game.HitEnemy();
		Assert.Equal(3, Game.G.Point);
		Assert.Null(Marker());
	}

	[Fact]
	public void AFriendAtNoPointsRidesOnTheFirstShip()
	{
		SignedIn(Friends(1, 0));
		Game.Run("tap Play", "wait 3");
		// With ann at 0, she sorts last (index 2), so her marker is expected on the first ship,
		// while the points are still 0.
		Assert.Equal(FB_instan._fbDatalist[2].image_profile, Marker().transform.GetChild(0).GetComponent<MeshRenderer>().material.mainTexture.name);
	}
}
