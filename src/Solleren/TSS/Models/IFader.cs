using UnityEngine;

namespace Solleren.TSS.Models
{
    /// <summary>
    /// Fader of the whole screen; it reports fading and hidden states and can hold the common
    /// dialog object.
    /// </summary>
    public interface IFader
    {
        /// <summary>
		/// If the fade-out is in progress, it is true
        /// </summary>
        bool IsFadeOut { get; }
        
        /// <summary>
		/// If the fade-in is in progress, it is true
        /// </summary>
        bool IsFadeIn { get; }
        
        /// <summary>
		/// Hidden flag, if true, it is hidden, if false, it is in sight
        /// </summary>
        bool IsHided { get; }
		
		/// <summary>
		/// Set the callback to be acquired when fading in or out
		/// </summary>
		void SetFadeCallback(System.Action onFadeInBegins, System.Action onFadeInCompleted, System.Action onFadeOutBegins, System.Action onFadeOutCompleted);

        /// <summary>
		/// FadeIn with the default ScreenType
        /// </summary>
        void FadeIn();

        /// <summary>
		/// Change the fade type and Fade In
        /// </summary>
        void FadeIn(FadeController.ScreenType screenType);

        /// <summary>
		/// Change the fade type and Fade In with callback setting
        /// </summary>
        void FadeIn(FadeController.ScreenType screenType, System.Action onFadeInBegin, System.Action onFadeInComplete);

        /// <summary>
		/// FadeOut with the default ScreenType
        /// </summary>
        void FadeOut();
        
        /// <summary>
		/// Change the fade type and do Fade Out
        /// </summary>
        void FadeOut(FadeController.ScreenType screenType);
        
        /// <summary>
		/// FadeOut with callback set and change fade type
        /// </summary>
        void FadeOut(FadeController.ScreenType screenType, System.Action onFadeOutBegin, System.Action onFadeOutComplete);
        
        /// <summary>
		/// Adjust the screen size
        /// </summary>
        void AdjustScreen();
        
        /// <summary>
		/// Adjust the screen size and change the fade type
        /// </summary>
        void AdjustScreen(FadeController.ScreenType screenType);
        
        /// <summary>
		/// Set the common dialog object
        /// </summary>
        void SetCommonDialog(GameObject dialogObject);
        
        /// <summary>
		/// Unset the common dialog object
        /// </summary>
        void UnSetCommonDialog();
    }
}
