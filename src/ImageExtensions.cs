/*
 * Extension methods for UI Image that read a sprite name and assign sprites, optionally resizing
 * to native size.
 */
using UnityEngine;
using UnityEngine.UI;

public static class ImageExtensions {
    // 图片设置
    public static string GetSpriteName (this Image image) {
        // An image without a sprite reports an empty name rather than failing on the missing
        // sprite.
        if (image.sprite == null) return string.Empty;
        return image.sprite.name;
    }

    public static void SetSprite (this Image image, Sprite sprite, bool setNativeSize = true) {
        image.sprite = sprite;
        if (setNativeSize) image.SetNativeSize();
    }

    /// <summary>
    /// Looks the sprite up in the atlas by name, then delegates to SetSprite.
    /// </summary>
    public static void SetSpriteFromAtlas (this Image image, UnityUIAtlas atlas, string spriteName, bool setNativeSize = true) {
        SetSprite(image, atlas.GetSprite(spriteName), setNativeSize);
    }
}
