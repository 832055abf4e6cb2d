/*
 * Copies a UITexture's texture into a new square texture whose side is a power of two, then
 * shrinks uvRect to the copied region.
 */
using UnityEngine;

public class NGUIUtils : MonoBehaviour
{
	
	public static void uiTextureScallingPatch(UITexture uiTexture)
	{
		Texture2D targetTexture = (Texture2D)uiTexture.mainTexture;
		
		int width = targetTexture.width;
		int height = targetTexture.height;
		int reSizeValue = (width > height) ? width : height;
		int six = 2;
		
		// Doubles until it reaches the longer side; e.g. 300x200 gives 512, so the uvRect size
		// becomes 300/512 by 200/512.
		for (;reSizeValue > six; six += six);
		
		Texture2D patchedTexture = new Texture2D(six,six);
		
		for (int x=0; x<targetTexture.width; x++)
		{
			for (int y=0; y<targetTexture.height; y++)
			{
				patchedTexture.SetPixel(x, y, targetTexture.GetPixel(x,y));
			}
		}
		
		patchedTexture.Apply();
		
		uiTexture.mainTexture = patchedTexture;
		
		uiTexture.uvRect=new Rect(1, 1, (float)width/six, (float)height/six);
		uiTexture.MakePixelPerfect();
	}
}
