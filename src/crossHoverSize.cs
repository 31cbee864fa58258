/*
 * In Start, sizes the crosshair to 4.2% of screen width by 8% of screen height. Its inset is
 * offset by minus half that size, so it sits centred on the texture's position.
 */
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
		float crossPosX = -Screen.width * 0.042f * 0.5f;
		// Rect is a struct, so pixelInset is copied, one field is changed, and it is assigned
		// back.
		Rect crossInset1 = crossHair.pixelInset;
		crossInset1.x = crossPosX;
		crossHair.pixelInset = crossInset1;

		float crossPosY = -Screen.height * 0.08f * 0.5f;
		Rect crossInset2 = crossHair.pixelInset;
		crossInset2.y = crossPosY;
		crossHair.pixelInset = crossInset2;

		float crossSizeX = Screen.width * 0.042f;
		Rect crossInset3 = crossHair.pixelInset;
		crossInset3.width = crossSizeX;
		crossHair.pixelInset = crossInset3;

		float crossSizeY = Screen.height * 0.08f;
		Rect crossInset4 = crossHair.pixelInset;
		crossInset4.height = crossSizeY;
		crossHair.pixelInset = crossInset4;
	}
}
