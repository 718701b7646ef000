/*
 * Builds a label, "Name (ToString())" for IName objects, otherwise ToString().
 */
namespace GameLibrary
{
    public class NameHelper
    {
        public static string ObjectToName(object obj)
        {
            return obj is IName ? string.Format("{0} ({1})", (obj as IName).Name, obj.ToString()) : obj.ToString();
        }
    }
}
