/*
 * Extension that turns a Texture2D into a Sprite with the same name; a null texture gives null.
 */
using UnityEngine;

namespace com.bribevex.SDK
{
    public static class TextureHelper
    {
        public static Sprite ToSprite(this Texture2D texture)
        {
            return null == texture ? null : new Sprite { name = texture.name };
        }
    }
}
