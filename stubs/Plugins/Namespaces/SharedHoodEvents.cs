// Stand-in for the Shared.HoodEvents namespace, which the game imports and uses nothing from.
namespace Shared.HoodEvents
{
	internal static class HoodEventsNamespace
	{
	}
}
