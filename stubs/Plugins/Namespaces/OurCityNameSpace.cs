// Stand-in for the OurCityNameSpace namespace, which the game imports and uses nothing from.
namespace OurCityNameSpace
{
	internal static class OurCityNameSpacePlaceholder
	{
	}
}
