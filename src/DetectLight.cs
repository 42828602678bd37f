/*
 * Decides whether the player stands in darkness by repeatedly rendering a small camera view into a
 * render texture and summing how bright its pixels are. Start finds both detection cameras and
 * starts the sampling coroutine, and IsInDarkness gives other scripts the latest result.
 */
using UnityEngine;
using System.Collections;

public class DetectLight : MonoBehaviour {
		public float timeBetweenSamples = 0.5f;
		public float lightThreshold = 50;
		public RenderTexture lightAtPlayerPosTex;
		public RenderTexture lightPlayerLookTex;

		private float lightAtPlayerPos;
		private float maxLightAtPlayerPos;
		private Texture2D pixelContainerPlayerPos;
		private Rect renderRectPlayerPos;
		private float lightPlayerLook;
		private Camera camAtPlayerPos;
		private Camera camPlayerLook;
		private Color[] pixels = new Color[16*16];
		private bool isInDarkness;

		public bool IsInDarkness{
				get {
						return isInDarkness;
				}
		}

		// Use this for initialization
		void Start () {
				pixelContainerPlayerPos = new Texture2D(16, 16, TextureFormat.RGB24, false);
				renderRectPlayerPos = new Rect(0,0,16,16);
				maxLightAtPlayerPos = 195840;
				camAtPlayerPos = GameObject.Find("LightDetectCameraAtPlayer").GetComponent<Camera>();
				camPlayerLook = transform.parent.Find("Main Camera/LightDetectCameraPlayerLook").GetComponent<Camera>();


				StartCoroutine( CalculateLightIntensity() );

		}

		/// <summary>
		/// Each pass renders the look camera, makes its texture active so ReadPixels copies from
		/// it, and sums r+g+b over the 16x16 pixels, so the total runs from 0 to 768. Example:
		/// every channel at 0.1 gives 76.8, which is above the default threshold of 50, so the
		/// player is not dark.
		/// </summary>
		IEnumerator CalculateLightIntensity () {
				while (true){

						camPlayerLook.Render();
			
						RenderTexture.active = lightPlayerLookTex;
						lightPlayerLook = 0;
						pixelContainerPlayerPos.ReadPixels(renderRectPlayerPos, 0, 0);
						pixels = pixelContainerPlayerPos.GetPixels();
						foreach(Color pixel in pixels) {
								lightPlayerLook += pixel.r + pixel.g + pixel.b;
						}

						if (lightPlayerLook < lightThreshold) {
								isInDarkness = true;
						} else {
								isInDarkness = false;
						}

						yield return new WaitForSeconds( timeBetweenSamples );
				}
		}
}
