/*
 * Sets the scene-wide ambient light colour once, when this object awakens.
 */
using UnityEngine;

public class ChangingAmbientLightLevel1 : MonoBehaviour {
	
	void Awake()
	{
		RenderSettings.ambientLight = new Vector4(0f, 0.0f, 11.0f/255.0f, 255.0f);
		}
	
}
