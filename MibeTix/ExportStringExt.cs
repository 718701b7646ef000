/*
 * Exposes the localized string lookup and the supported culture list by forwarding each call
 * unchanged to StringsExt, adding no logic of its own.
 */
using System.Globalization;

namespace MibeTix
{
	public static class ExportStringExt
	{
		public static string StringByStringKey(string key)
		{
			return StringsExt.StringByStringKey(key);
		}

        public static string StringByStringKey(string key, CultureInfo culture)
        {
            return StringsExt.StringByStringKey(key, culture);
        }
		
		public static CultureInfo[] GetCultures()
		{
			return StringsExt.SupportedCultures;
		}
	}
}
