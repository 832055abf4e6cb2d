/*
 * Creates a persistent GameCenterManager through InitSingleton when the scene has none.
 */
using UnityEngine;

public class InitGameCenterManager : InitSingleton<GameCenterManager>{}
