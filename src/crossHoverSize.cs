using UnityEngine;

[System.Serializable]
public class crossHoverSize : MonoBehaviour
{
	public GUITexture crossHair;

	public crossHoverSize()
	{
	}

	public virtual void Start()
	{
		// A negative half-size offset centres the inset on the texture position, e.g. width 1920
		// gives x = -40.32.
		float crossPosX = -Screen.width * 0.042f * 0.5f;
		// Rect is a struct, so it is copied, edited and assigned back for the change to take
		// effect.
		Rect crossInset1 = crossHair.pixelInset;
		float newX = crossPosX;
		crossInset1.x = newX;
		crossHair.pixelInset = crossInset1;

		float crossPosY = -Screen.height * 0.08f * 0.5f;
		Rect crossInset2 = crossHair.pixelInset;
		float newY = crossPosY;
		crossInset2.y = newY;
		crossHair.pixelInset = crossInset2;

		// Width is 4.2% of the screen and height 8%, both sized once at Start.
		float crossSizeX = Screen.width * 0.042f;
		Rect crossInset3 = crossHair.pixelInset;
		float newWidth = crossSizeX;
		crossInset3.width = newWidth;
		crossHair.pixelInset = crossInset3;

		float crossSizeY = Screen.height * 0.08f;
		Rect crossInset4 = crossHair.pixelInset;
		float newHeight = crossSizeY;
		crossInset4.height = newHeight;
		crossHair.pixelInset = crossInset4;
	}
}
