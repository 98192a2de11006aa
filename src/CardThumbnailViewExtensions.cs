using Solleren.TSS.ViewModels;

/// <summary>
/// CardThumbnailView の呼び出しを、VillageDeckController が渡す引数名で受ける
/// </summary>
public static class CardThumbnailViewExtensions
{
    /// <summary>
    /// データを設定する. 四つのフラグは順に SetData の isCheckCurrentUnit, isOverlay, isLock, isCheckMoveStatus.
    /// </summary>
    public static void SetData(this CardThumbnailView thumb, CardViewModel vm, bool isSetIcon, bool isDownLoadIcon, bool isReflectsMoraleColor, bool isNotNewIcon)
    {
        thumb.SetData(vm, isSetIcon, isDownLoadIcon, isReflectsMoraleColor, isNotNewIcon);
    }
}
