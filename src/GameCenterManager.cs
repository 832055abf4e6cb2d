using UnityEngine;

/// <summary>
/// iOS Game Center twin of GooglePlayManager, made by InitGameCenterManager. Nothing in the
/// game calls it.
/// </summary>
public class GameCenterManager : BaseManager<GameCenterManager> {
}
