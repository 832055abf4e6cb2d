/*
 * Removes the input blocker on click by calling BackToNormal on the block input controller.
 */
using UnityEngine;

public class DeactiveBlockInput : MonoBehaviour 
{
	void OnClick () 
	{
		BaseManager <BlockInputControllerV2>.Instance.BackToNormal();
	}
}
