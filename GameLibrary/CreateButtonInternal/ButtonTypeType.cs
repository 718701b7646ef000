/*
 * Button kinds that can be created: a plain button or a laser collector.
 */
namespace GameLibrary.CreateButtonInternal
{
    public enum ButtonTypeType
    {
        Button,
        LaserCollector
    }
}
