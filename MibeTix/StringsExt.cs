/*
 * Looks up localized strings from the assembly's MibeTix.Globalization.Strings resources, either
 * in a given culture or in a shared static culture that starts as the current UI culture. Missing
 * keys return a prefixed marker instead of null.
 */
using MibeTix.Globalization;
using System.Globalization;
using System.Reflection;

namespace MibeTix
{
    public class StringsExt
    {
		/// <summary>
		/// Prepended to the key when no text is found, so "Title" becomes "!NL:Title".
		/// </summary>
		private const string WarnPrefix="!NL:";
		
		public static CultureInfo[] SupportedCultures=new CultureInfo[]{
			new CultureInfo("en"),  //English
			new CultureInfo("de"),  //German
			new CultureInfo("ru"),   //Russian
			new CultureInfo("be"),  //Belarusian
			new CultureInfo("es"),  //Spanish
			new CultureInfo("it"),	//Italian
		};
		
		private static CultureInfo _currentCulture;
		public static CultureInfo Culture 
		{
			get { return _currentCulture; }
			// Setting this changes lookups for every caller of the one-argument overloads.
			set { _currentCulture = value; }
		}
		
		
		
        private static System.Resources.ResourceManager _resourceManager = new System.Resources.ResourceManager("MibeTix.Globalization.Strings",typeof(StringsExt).GetTypeInfo().Assembly);

        static StringsExt()
        {
          _currentCulture = CultureInfo.CurrentUICulture;
        }

		public static string StringByStringKey(string key)
		{
			return _resourceManager.GetString(key, Culture) ?? (WarnPrefix+key);
		}

        public static string StringByStringKey(string key,CultureInfo culture)
        {
            return _resourceManager.GetString(key,culture) ?? (WarnPrefix + key);
        }
		
		public static string[] StringsByStringKeys(string[] keys)
		{
			string[] ret=new string[keys.Length];
			// Each key resolves in the shared Culture, and a null array throws at keys.Length.
			for (int i=0;i<keys.Length;i++){ret[i]=StringByStringKey(keys[i]);}
			return ret;
		}
	}
}
