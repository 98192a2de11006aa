namespace Solleren.TSS.Models
{
    /// <summary>
    /// IFader の呼び出しの短い形
    /// </summary>
    public static class FaderExtensions
    {
        /// <summary>
        /// Set the callbacks of the fade-in only
        /// </summary>
        public static void SetFadeCallback(this IFader fader, System.Action onFadeInBegins, System.Action onFadeInCompleted)
        {
            fader.SetFadeCallback(onFadeInBegins, onFadeInCompleted, null, null);
        }
    }
}
