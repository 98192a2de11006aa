/// <summary>
/// AssetBundlePresentIconSprite の呼び出しを、大きさを sizeId で渡す呼び方で受ける
/// </summary>
public static class AssetBundlePresentIconSpriteExtensions
{
    /// <summary>
    /// Forwards imageID and sizeId unchanged, in the same order, to the sprite's
    /// LoadPresentIconImage.
    /// </summary>
    public static void LoadPresentIconImage(this AssetBundlePresentIconSprite sprite, int imageID, int sizeId)
    {
        sprite.LoadPresentIconImage(imageID, sizeId);
    }

    /// <summary>
    /// Forwards the card number and sizeId the same way to load the square character thumbnail.
    /// </summary>
    public static void LoadSquareCharacterThumbnail(this AssetBundlePresentIconSprite sprite, int cardNumber, int sizeId)
    {
        sprite.LoadSquareCharacterThumbnail(cardNumber, sizeId);
    }
}
