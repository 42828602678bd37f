using UnityEngine;
using Xunit;


public class EngineTest
{
	[Fact]
	public void BatteryIsPickedUpThroughInteraction()
	{
		Host.Reset();
		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>();
		var cam = new GameObject("Main Camera");
		cam.transform.parent = player.transform;
		cam.transform.localPosition = new Vector3(0, 0.6f, 0);
		var hand = new GameObject("Hand");
		hand.transform.parent = cam.transform;
		var anim = hand.AddComponent<Animation>();
		anim.AddClip(new AnimationClip("raiseHand", 0.5f), "raiseHand");
		hand.AddComponent<flashLightScript>();
		new GameObject("light").AddComponent<Light>().transform.parent = hand.transform;
		player.AddComponent<MouseInput>();
		player.AddComponent<Interaction>().maxDistanceToObject = 2;
		var inventory = player.AddComponent<Inventory>();
		var battery = new GameObject("Battery");
		battery.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		battery.AddComponent<Battery>();
		battery.transform.position = new Vector3(0, 0.6f, 1.5f);

		Host.Step();
		Host.SetButton("Interaction", true);
		Host.Step();
		Host.Step();

		Assert.Equal(1, inventory.batteryCount);
		Assert.False(battery);
		Assert.Contains("[audio] Player plays nothing", Host.Output);
	}
}
