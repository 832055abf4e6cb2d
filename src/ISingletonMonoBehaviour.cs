/// <summary>
/// Requires implementers to expose a read-only isSingletonObject boolean property.
/// </summary>
interface ISingletonMonoBehaviour
{
	bool isSingletonObject
	{
		get;
	}
}
