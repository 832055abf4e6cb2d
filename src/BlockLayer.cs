//Used in Inspector
public enum BlockLayer { First, Second, Third, Nothing }
