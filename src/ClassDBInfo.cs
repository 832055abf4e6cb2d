/*
 * Plain holder for one class database entry: name, unit enum, icon sprite name and acquired flag,
 * all set together by Init.
 */
using UnityEngine;

public class ClassDBInfo {
    public UnitEnum unitEnum;
    public string displayName;
	public string iconSpriteName;
    public bool isAcquired;

    public void Init(string displayName, UnitEnum unitEnum, string iconSpriteName, bool isAcquired) {
        this.displayName = displayName;
        this.unitEnum = unitEnum;
        this.iconSpriteName = iconSpriteName;
        this.isAcquired = isAcquired;
    }
}
