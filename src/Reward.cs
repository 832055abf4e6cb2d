/*
 * A serializable set of three reward amounts; Clone returns a member-wise copy.
 */
using System;

[Serializable]
public class Reward : ICloneable
{
    public int gold;
    public int kurestal;
    public int trainingPoint;

    public object Clone()
    {
        return this.MemberwiseClone();
    }
}
