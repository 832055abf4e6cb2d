/*
 * Ways of choosing which sub-items of an audio item play, picked in the Inspector.
 */
using UnityEngine;

//Used in Inspector
public enum AudioPickSubItemMode { 
	Disabled, Random, RandomNotSameTwice, Sequence, 
	SequenceWithRandomStart, AllSimultaneously, TwoSimultaneously, StartLoopSequenceWithFirst 
}
