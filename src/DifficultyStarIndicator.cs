/*
 * Shows a difficulty as five stars: the first Difficulty stars get the activated sprite and the
 * rest get the deactivated one.
 */
using UnityEngine;

public class DifficultyStarIndicator : MonoBehaviour 
{
	public UISprite[] stars;
	public string activated = string.Empty;
	public string deactivated = string.Empty;
	
	private int _difficulty;
	public int Difficulty 
	{
		get
		{
			return _difficulty;
		}
		set
		{
			_difficulty = value;
			for(int i=0;i<_difficulty;i++)
			{
				stars[i].spriteName = activated;
				stars[i].MakePixelPerfect ();
			}
			
			// This loop always runs up to index 4, so stars needs at least five entries and
			// Difficulty must stay within 0–5. Difficulty 3 activates stars 0–2 and deactivates
			// stars 3–4.
			for(int j = _difficulty; j<5; j++)
			{
				stars[j].spriteName = deactivated;
				stars[j].MakePixelPerfect ();
			}
		}
	}
}
