/*
 * Sets Image sprites from the sprite table. A name lookup goes through SpriteNameIds to an id, and
 * an id lookup fetches the table row. Load then builds a Resources path from the atlas path
 * without its extension, combined with the sprite name. Every path ends by reporting success or
 * failure through onComplete.
 */
using System;
using com.bribevex.Common;
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.SDK
{
    /// <summary>
    /// 按sprite表设置图片：图集路径/精灵名
    /// </summary>
    public static class RSpriteLoader
    {
        public static void SetSprite(this Image image, SpriteId spriteId)
        {
            SetSprite(image, spriteId, false, null);
        }

        public static void SetSprite(this Image image, SpriteId spriteId, bool isNativeSize, Action<bool> onComplete = null)
        {
            TableTemplateSprite template = ManagerMediator.DataManager.GetTableData<TableTemplateSprite>((int)spriteId);
            if (null == template)
            {
                // Unlike an unknown name, a missing table row also clears the sprite already
                // shown.
                image.sprite = null;
                onComplete?.Invoke(false);
                return;
            }
            Load(image, template, isNativeSize, onComplete);
        }

        public static void SetSprite(Image image, string spriteName, bool isNativeSize = false, Action<bool> onComplete = null)
        {
            int id;
            if (!TableTemplateSprite.SpriteNameIds.TryGetValue(spriteName, out id))
            {
                LogManager.LogError("sprite has no ", spriteName);
                onComplete?.Invoke(false);
                return;
            }
            SetSprite(image, (SpriteId)id, isNativeSize, onComplete);
        }

        private static void Load(Image image, TableTemplateSprite template, bool isNativeSize, Action<bool> onComplete)
        {
            image.sprite = Resources.Load<Sprite>(PathUtils.CombinePath(PathUtils.GetPathWithoutExtension(template.AtlasResourcePath), template.SpriteName));
            if (isNativeSize)
            {
                image.SetNativeSize();
            }
            // Success means Resources.Load returned a sprite; a wrong path leaves the image with
            // no sprite and reports false.
            onComplete?.Invoke(null != image.sprite);
        }

        public static void ReleaseAllSprites(Transform transform)
        {
            // Passing true includes inactive children, so hidden images lose their sprites as
            // well.
            foreach (Image image in transform.GetComponentsInChildren<Image>(true))
            {
                image.sprite = null;
            }
        }
    }
}
