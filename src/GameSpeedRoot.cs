/*
 * Publishes the most recently awakened GameSpeedRoot as instance and clears it on destroy; speed
 * loading searches its children.
 */
using UnityEngine;

public class GameSpeedRoot : MonoBehaviour
{
	public static GameSpeedRoot instance;

	void Awake()
	{
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }
}
