using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's own levels with its typed commands.</summary>
static class Play
{
	public static void Boot(string level)
	{
		Host.Reset();
		tutorial.nextTip = -1;
		Game.Start(level);
	}

	/// <summary>Level01 after its opening, with the player placed by the marker.</summary>
	public static GameObject Level01()
	{
		Boot("Level01");
		Run("wait 2.1");
		return GameObject.Find("Player");
	}

	/// <summary>Level05, reached from Level01 with the player that carries on.</summary>
	public static GameObject Level05()
	{
		GameObject player = Level01();
		Application.LoadLevel("Level05");
		Run("wait 0.1");
		return player;
	}

	public static void Run(params string[] lines) { foreach (string line in lines) Commands.Run(line); }

	/// <summary>Puts the player at a spot on the floor, turned to a heading.</summary>
	public static void Place(float x, float z, float yaw, float y = 1)
	{
		Transform player = GameObject.Find("Player").transform;
		player.position = new Vector3(x, y, z);
		player.eulerAngles = new Vector3(0, yaw, 0);
	}

	public static GuiCall Drawn(string content) { return Host.Screen.FirstOrDefault(c => c.Content == content); }
	public static bool Printed(string line) { return Host.Output.Contains(line); }
	public static T Get<T>(string path) where T : class { return GameObject.Find(path).GetComponent<T>(); }
}
