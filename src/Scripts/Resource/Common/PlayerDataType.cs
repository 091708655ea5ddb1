/*
 * Declares a flags enum whose only member is Invalid, equal to zero.
 */
using System;

namespace com.bribevex.Common
{
    [Flags]
    public enum PlayerDataType
    {
        Invalid                         = 0,
    }
}
