using UnityEngine;

/// <summary>
/// Health regenerates toward its start value. Below zero, the player is reset to the snapshot taken
/// in setVars and shown the death message.
/// </summary>
public class DamageSystem : MonoBehaviour
{
	public float health, regainSpeed;	//the regain rate for the health
	private float startHealth;

	public Texture2D attackImage;		//the texture that will be applied when the player is attacked
	public Texture2D deathMessage;	

	private Color attackImageColor;

	//in the level start the player spawn
	private Vector3 startPos;
	private Quaternion startRot;
	
	//the health of the player when the level starts
	private float levelstartHealth;

	//if the player has the flash light
	private bool hasLight;

	//the amount of batteries
	private int batCount;

	//the battery percantage
	private float batLevel;

	private bool showDeathmessage = false;

	private int numOfDeaths;

	Inventory inv;
	flashLightScript fla;

	private float countDown;

	/// <summary>
	/// The snapshot is taken one second after each level load, through countDown.
	/// </summary>
	void OnLevelWasLoaded()
	{
		countDown = 1;
	}
	
	/// <summary>
	/// Records spawn pose, health, flashlight and batteries as the values die restores. It also
	/// resets the attack overlay to transparent white.
	/// </summary>
	public void setVars()
	{
		showDeathmessage = false;
		startPos = transform.position;
		startRot = transform.rotation;
		levelstartHealth = health;
		inv = transform.gameObject.GetComponent<Inventory>();
		hasLight = inv.hasFlashLight;
		batCount = inv.batteryCount;
		fla = transform.Find("Main Camera/Hand").GetComponent<flashLightScript>();
		batLevel = fla.BatteryLevel;
		startHealth = health;
		attackImageColor.r = 1;
		attackImageColor.g = 1;
		attackImageColor.b = 1;
		attackImageColor.a = 0;	
	}

	void die()
	{	
		transform.position = startPos;
		transform.rotation = startRot;
		health = levelstartHealth;
		inv.hasFlashLight = hasLight;
		inv.batteryCount = batCount;
		fla.BatteryLevel = batLevel;
	}

	public void takeDamage(float amount)
	{

		// The overlay jumps to full opacity, and Update fades it out over one second.
		attackImageColor.a = 1;
		health -= amount;
	}
	

	void OnGUI()
	{
		GUI.color = attackImageColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), attackImage);
		// set everything back to normal 
		GUI.color = new Color(1,1,1,1);
		if(showDeathmessage){
			Screen.showCursor = true;
			// show the deathmessage
			GUI.DrawTexture(new Rect( Screen.width/2-deathMessage.width/2 , Screen.height/2-deathMessage.height/2, deathMessage.width, deathMessage.height), deathMessage);
		
			// the try again button
			if(GUI.Button(new Rect(Screen.width/2-100,Screen.height-100,200,50),"Try again"))
			{
				showDeathmessage = false;
				Screen.showCursor = false;
				// Reloading the current scene fires OnLevelWasLoaded, which schedules a fresh
				// snapshot.
				Application.LoadLevel(Application.loadedLevel);
			
			}
		}
	}

	void Update()
	{
		if(health < startHealth)
		{
			// One frame of regeneration can push health slightly past startHealth.
			health += regainSpeed * Time.deltaTime;
		}
	
		if(health < 0)
		{
			die();
			// After the reset, the player is parked far away while the death message is shown.
			transform.position = new Vector3(-1000,-1000,-1000);
			showDeathmessage = true;
		}
		
		if(attackImageColor.a > 0)
		{
			attackImageColor.a -= Time.deltaTime;
		}
		
		// Clamps the overlay alpha so the fade stops exactly at zero.
		if(attackImageColor.a < 0)
		{
			attackImageColor.a = 0;
		}	

		if(countDown >= 0)
		{
			countDown-= Time.deltaTime;
			if(countDown<0)
			{
				setVars();
			}
		}
	}
}
