/*
 * Keeps lobby menu objects, unit slots and layout heights, exposing the live component through a
 * static instance set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class LobbyMenuControl : MonoBehaviour {
	
	public GameObject[] lobbyMenu;
	
	public GameObject[] units;
	public GameObject topBar;
	
	
	public float newLeagueHeight = 0;	//notification
	
	public float menuHeight = 0;
	public float topBarHeight = 0;
	public float offsetY = 0;
	
	
	//Referencing
	public static LobbyMenuControl instance;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
}
