using UnityEngine;

//Used in Inspector
public enum AudioSubItemType { Clip, Item }
