/*
 * Holds a Reward on a GameObject so that other code can read it from the component.
 */
using UnityEngine;


public class MonthlyReward : MonoBehaviour
{
    public Reward reward;
}
