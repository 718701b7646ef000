using System;
using GameLibrary.ShowSuccessInternal;
using System.Xml.Serialization;
using GameLibrary.Variables;
using GameLibrary.Views.OrderActionViews;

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
