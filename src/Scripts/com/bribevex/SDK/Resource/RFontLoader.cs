/*
 * Detaches fonts from UI text: ReleaseAllFonts clears the font reference on every Text under a
 * transform, the root and inactive ones included.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    public static class RFontLoader
    {
        public static void ReleaseAllFonts(Transform transform)
        {
            foreach (Text text in transform.GetComponentsInChildren<Text>(true))
            {
                text.font = null;
            }
        }
    }
}
