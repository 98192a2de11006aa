/*
 * Single callback receiving the LoadingScreenView when a fade screen is released.
 */
using Solleren.TSS.Models;

public interface IFadeScreenEvent
{
    void OnRelease(LoadingScreenView screenView);
}
