using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's level from its typed commands, every static of the game and the stand-ins set
// back first, as a new run of the program would find them.
static class Game
{
	static readonly List<(FieldInfo field, object value)> statics = new List<(FieldInfo, object)>();
	public static StringWriter Output;

	static Game()
	{
		foreach (Assembly a in new[] { typeof(GAMECONTROLLER_).Assembly, typeof(Host).Assembly })
			foreach (Type t in a.GetTypes())
				if (!t.IsGenericTypeDefinition)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral) statics.Add((f, f.GetValue(null)));
	}

	public static void Start(params string[] args)
	{
		foreach ((FieldInfo f, object v) in statics)
		{
			if (v is IList) ((IList)v).Clear();
			if (v is IDictionary) ((IDictionary)v).Clear();
			if (!f.IsInitOnly) f.SetValue(null, v);
		}
		Output = new StringWriter();
		Console.SetOut(Output);
		Program.Start(args);
	}

	public static void Run(params string[] commands)
	{
		foreach (string c in commands) Program.Command(c);
		Assert.Equal(0, Host.errors);
	}

	// Started and played up to the first shooting turn.
	public static void Playing(params string[] args)
	{
		Start(args);
		Run("tap Play", "wait 3");
		Assert.Equal(TurnType.ShootingType, GAMECONTROLLER_._isTurnNow);
	}

	public static GAMECONTROLLER_ G { get { return GAMECONTROLLER_.GAME; } }
	public static string Page { get { return OpenPage_.op.page == null ? null : OpenPage_.op.page.name; } }

	// Holds the shoot button until the power reaches that x, with no wind, and lets go.
	public static void Shoot(float landing)
	{
		G.Ship_.Wind = 0;
		Run("press Shoot", "wait " + (landing / G.UI_.speed).ToString(CultureInfo.InvariantCulture), "release Shoot");
	}

	public static void HitEnemy()
	{
		// A rock drifting through the arc would take the shot.
		foreach (ObjbackMove_ rock in Host.Live<ObjbackMove_>()) if (rock.tag == "noke") UnityEngine.Object.Destroy(rock.gameObject);
		Shoot(G.ShipEnemyNow.transform.position.x + 3);
		Run("wait 4.5");
	}

	// A miss, then the enemy's sure hit: up to the game-over page.
	public static void Lose()
	{
		Shoot(30);
		Run("wait 3");
		DirShipY.Ly_dir = DirShipY.Ry_dir = DirShipY.Cy_dir;
		Run("tap Centre", "wait 5");
	}

	public static string TempFile(string text)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, text);
		return path;
	}
}
