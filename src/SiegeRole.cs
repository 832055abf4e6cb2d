/// <summary>
/// ATTACKER is the single member, with value 0, so it is also the default.
/// </summary>
public enum SiegeRole
{
	ATTACKER
}
