/*
 * Numbers the bind variable slots from 1 rather than 0.
 */
using System;
using System.Xml.Serialization;

namespace GameLibrary.SplashSetBindVariableInternal
{
    /// <summary>
    /// Because First is 1, default(BindVariableNum) is 0, which matches no named member.
    /// </summary>
    [Serializable]
    public enum BindVariableNum
    {
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Fifth = 5,
    }
}
