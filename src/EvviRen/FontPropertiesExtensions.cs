using RibbonLib.Interop;

namespace EvviRen
{
	/// <summary>
	/// Reads the ribbon font control's three-state values as the flags the input format takes:
	/// only Set counts as on.
	/// </summary>
	internal static class FontPropertiesExtensions
	{
		public static bool IsSet(this FontProperties value)
		{
			return value == FontProperties.Set;
		}

		public static bool IsSet(this FontUnderline value)
		{
			return value == FontUnderline.Set;
		}
	}
}
