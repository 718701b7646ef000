/*
 * Declares the kinds of map parts, numbered from zero.
 */
using System.Xml.Serialization;

namespace GameLibrary.MapPartSettingsInternal
{
    public enum PartTypeEnum
    {
        Corridor,
        Battle,
        Quest,
        /// <summary>
        /// Max is 3, equal to the number of members declared before it.
        /// </summary>
        Max
    }
}
