// A stand-in for the image effects of Unity's standard assets (see README): behaviours with the
// fields the game sets, and no picture to change.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
	public float rampOffset;
}

public class GlowEffect : MonoBehaviour { }

public class VortexEffect : MonoBehaviour
{
	public float angle;
}

public class Vignetting : MonoBehaviour
{
	public float vignetteIntensity;
	public float blurVignette;
}
