/// <summary>
/// Null is -1, so an unset field defaults to Neutral (0), not Null.
/// </summary>
public enum Reputation
{
	Null = -1,
	Neutral,
	Friendly,
	Respected,
	Honoured
}
