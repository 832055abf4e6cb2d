/*
 * Maps each ColorName to a hex colour code and serves it either as a Unity Color or as an NGUI
 * colour tag string. Reset fills colorPairs from a fixed list of codes, pairing them with
 * ColorName values by position, and both lookups scan that array on every call.
 */
using UnityEngine;
using System;
using System.Globalization;

[ExecuteInEditMode]
public class ColorManager : BaseManager<ColorManager>
{

	public ColorPair[] colorPairs;

	void Reset()
	{
		// Sized to the code list; Reset assumes ColorName has exactly as many values as there are
		// codes, since a larger enum would index past both arrays.
		colorPairs = new ColorPair[32];

		string[] colorCodes = new string[]
		{
			"CCCCCC",
			"999999",
			"FFCC00",
			"8869AD",			
			"FF2C2C",
			"FF6600",
			"FF9900",
			"5ABAAE",
			"FF303C",
			"1FA343",
			"0099FF",
			"FFCC00",
			"8869AD",
			"A58CC2",
			"444444",
			"2E2E2E",
			"FFFFFF",
			"333333",
			"614D7C",
			"69C832",
			"E3E3E3",
			"FFCC00",
			"0080FF",
			"AF85D9",
			"71f150",
			"33CCCC",
			"9F000F",
			"9966CC",
			"B9B9B9",
			"787878",
			"574B63",
			"9966CC"
		};

		int index = 0;

		foreach (ColorName colorName in System.Enum.GetValues(typeof(ColorName)))
		{
			colorPairs[index] = new ColorPair();
			colorPairs[index].colorName = colorName;
			colorPairs[index].hexCode = colorCodes[index];

			index++;
		}
	}

	void UpdateColor()
	{
		for (int i = 0; i < Enum.GetNames(typeof(ColorName)).Length; i++){
			colorPairs[i].color = HexToColor(colorPairs[i].hexCode);
		}
	}


	public Color GetColorFor(ColorName colorName)
	{
		Color tempColor = Color.white;

		// Linear scan with no early exit, so a later duplicate name overrides an earlier one, and
		// an absent name leaves white.
		foreach (ColorPair pair in colorPairs)
		{
			if (pair.colorName == colorName){
				tempColor = HexToColor(pair.hexCode); 
			}
		}

		return tempColor;
	}


	public string GetHexColorFor(ColorName colorName)
	{
		string tempColor = string.Empty;
		
		foreach (ColorPair pair in colorPairs)
		{
			if (pair.colorName == colorName){
				tempColor = pair.hexCode;
			}
		}

		// Wraps the code in brackets, for example 1A2B3C becomes [1A2B3C], the form NGUI labels
		// read as a colour tag.
		return "[" + tempColor + "]";
	}

	private string ColorToHex(Color32 color)
	{
	    string hex = color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
	    return hex;
	}

	Color HexToColor(string hex)
	{
	    // Reads the first six characters as red, green and blue byte pairs with full alpha, for
	    // example 1A2B3C gives 26, 43, 60; a shorter string throws.
	    byte r = byte.Parse(hex.Substring(0,2), System.Globalization.NumberStyles.HexNumber);
	    byte g = byte.Parse(hex.Substring(2,2), System.Globalization.NumberStyles.HexNumber);
	    byte b = byte.Parse(hex.Substring(4,2), System.Globalization.NumberStyles.HexNumber);
	    return new Color32(r,g,b, 255);
	}

}

[System.Serializable]
public class ColorPair
{
	public ColorName colorName;
	public string hexCode = string.Empty;
	public Color color = Color.white;
}
