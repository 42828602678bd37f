/*
 * Builds a horizontally centred rect whose height is a fraction of the screen height, keeping the
 * texture's aspect ratio. It sits bottomBorder, a fraction of screen height, above the bottom.
 */
using UnityEngine;
public static class HintUtilities {
	public static Rect GetCenterRectFromRelativeSize (float relativeHeight, float bottomBorder, float textureHeight, float textureWidth)
	{
		float height = Screen.height * relativeHeight;
		float width = textureWidth / textureHeight * height;
		float xPos = (Screen.width - width) * 0.5f;
		float yPos = Screen.height - Screen.height * bottomBorder - height;
		return new Rect(xPos, yPos, width, height);
	}
}
