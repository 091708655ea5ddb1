/*
 * Holds a shared constant for fully transparent white, with alpha 0.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    public static class Global
    {
        public static readonly Color ColorTransparencyWhite = new Color(1f, 1f, 1f, 0f);
    }
}
