using UnityEngine;

/// <summary>
/// Shows one tutorial tip image at a time at the bottom centre. Any script sets the static nextTip;
/// OnGUI then fades the current tip out, switches to the new one, and fades it in at fadeTime alpha
/// units per second.
/// </summary>
public class tutorial : MonoBehaviour {

    public float fadeTime;
    private float alpha = 0f;
    /// <summary>
    /// Shared by all instances; -1 means no tip, and 1 to 5 select tip1 to tip5.
    /// </summary>
    public static int nextTip = -1;
    public int currentTip = -1;
    public Texture2D tip1;
    public Texture2D tip2;
    public Texture2D tip3;
    public Texture2D tip4;
    public Texture2D tip5;

    void OnGUI() {
        if (currentTip != nextTip) {
            // Fade-out runs at twice the fade-in rate, and the switch happens only once alpha
            // reaches zero or below.
            if (alpha > 0)
                alpha -= Time.deltaTime * fadeTime*2;
            else {
                currentTip = nextTip;
            }
        }
        GUI.color = new Color(1, 1, 1, alpha);
        if (currentTip != -1) {
            if (alpha < 1) {
                // Example: a fadeTime of 2 brings a tip fully in within half a second.
                alpha += Time.deltaTime * fadeTime;
            }
            else {
                alpha = 1;
            }
            switch (currentTip) {
                case (1):
                    DrawTip(tip1);
                    break;
                case (2):
                    DrawTip(tip2);
                    break;
                case (3):
                    DrawTip(tip3);
                    break; case (4):
                    DrawTip(tip4);
                    break;
                case (5):
                    DrawTip(tip5);
                    break;
                default: break;
            }

        }
        GUI.color = new Color(1, 1, 1, 1);
    }

    private void DrawTip(Texture2D tex) {
        // Centred horizontally, 20 pixels above the bottom edge.
        GUI.DrawTexture(new Rect(Screen.width / 2 - tex.width / 2, Screen.height - tex.height - 20, tex.width, tex.height), tex);

    }
	
}
