/*
 * Plugs the NGUI-specific factories into the animation's creation hooks, so the footage and
 * compositions it builds render through NGUI widgets.
 */
using UnityEngine;

public class AfterEffectAnimationForNGUI : AfterEffectAnimation
{
    protected override AEFootage CreateFootage()
    {
        return AEResourceManagerForNGUI.CreateFootage();
    }

    protected override AEFootage CreateSpriteFootage()
    {
        return AEResourceManagerForNGUI.CreateSpriteFootage();
    }

    protected override AEComposition CreateComposition()
    {
        return AEResourceManagerForNGUI.CreateComposition();        
    }
}
