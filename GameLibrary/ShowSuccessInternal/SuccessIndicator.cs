/*
 * Declares the kinds of success indicator; Standard is 0 and the default.
 */
using System;
using System.Xml.Serialization;

namespace GameLibrary.ShowSuccessInternal
{
	[Serializable]
    public enum SuccessIndicator
    {
        Standard,
        DoorOpen,
        AntiSuccess
    }
}
