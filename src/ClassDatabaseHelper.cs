/*
 * Converts between UnitEnum and CustomUnitEnum by matching member names. It also offers a lazily
 * created shared instance.
 */
using UnityEngine;
using System;

public class ClassDatabaseHelper  {
    private static ClassDatabaseHelper instance;

    /// <summary>
    /// Creates the instance on first call. It has no locking.
    /// </summary>
    public static ClassDatabaseHelper GetInstace() {
        if (instance == null) {
            instance = new ClassDatabaseHelper();
        }
        return instance;
    }

    /// <summary>
    /// Enum.Parse throws ArgumentException if CustomUnitEnum has no member with the same name.
    /// ConvertToUnit behaves the same in reverse.
    /// </summary>
    public static CustomUnitEnum ConvertToCusUnit(UnitEnum unitEnum) {
        return (CustomUnitEnum)Enum.Parse(typeof(CustomUnitEnum), unitEnum.ToString());
    }

    public static UnitEnum ConvertToUnit(CustomUnitEnum customUnitEnum) {
        return (UnitEnum)Enum.Parse(typeof(UnitEnum), customUnitEnum.ToString());
    }
}
