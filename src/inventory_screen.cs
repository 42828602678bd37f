/*
 * While the Inventory button is held, draws a battery-count image in the lower-left corner, chosen
 * from five textures by the Inventory component's batteryCount.
 */
using UnityEngine;

public class inventory_screen : MonoBehaviour {
	
	private const int INVENTORY_WINDOW = 0;
	
	private Rect inventoryWindowRect;
	
	public float inventoryWindowHeight = 90f;
	public float inventoryWindowWidth = 90f;
	
	private float offset = 10f;
	
	private bool displayInventoryWindow;
	
	private Inventory inventory_script;
	
	private int batteries; 
	


	public Texture2D GUIbatteri0;
	
	public Texture2D GUIbatteri1;
	
	public Texture2D GUIbatteri2;
	
	public Texture2D GUIbatteri3;
	
	public Texture2D GUIbatteri4;

	void Start(){
		inventory_script = this.gameObject.GetComponent("Inventory") as Inventory;
		// Example: with size 90 and offset 10 on a 600-pixel screen, y is 600 − 100 − 5 = 495,
		// leaving 15 pixels below; it is computed once, so later screen resizes do not move it.
		inventoryWindowRect = new Rect (offset, Screen.height - (inventoryWindowHeight + offset) - offset*0.5f, inventoryWindowWidth, inventoryWindowHeight);
	}

	void Update () {
		
		batteries = inventory_script.batteryCount;
			
		if (Input.GetButton("Inventory")) displayInventoryWindow = true;
		else displayInventoryWindow = false;
		
	}
	
	void OnGUI() {
		
		if (displayInventoryWindow) {
			
			batteries = inventory_script.batteryCount;
			
			// Counts outside 0 to 4 draw nothing.
			switch (batteries) {
		
				case 0:
				  GUI.DrawTexture(inventoryWindowRect, GUIbatteri0);
				break;
			
				case 1:
				  GUI.DrawTexture(inventoryWindowRect, GUIbatteri1);
				break;
			
				case 2:
				 GUI.DrawTexture(inventoryWindowRect, GUIbatteri2);
			    break;
		
				case 3:
				 GUI.DrawTexture(inventoryWindowRect, GUIbatteri3);
				break;
			
				case 4:
				 GUI.DrawTexture(inventoryWindowRect, GUIbatteri4);
				break;
				default:
				
				 break;
		
			}
		}
		
	}
	
	void InventoryWindow(int id) {
		
	}
		
}
