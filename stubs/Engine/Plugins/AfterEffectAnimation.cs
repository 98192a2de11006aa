// Stand-in for the After-Effects animation player (AfterEffectAnimation, AEFootage, AEComposition, AEResourceManager): plays its layers frame by frame and finishes after its duration.
// Compiled once Engine.csproj also compiles the player's enums that came with the game (src/AE*Type.cs, AESettingsMode.cs, AEWrapMode.cs) and defines ENGINE_HAS_AE_ENUMS.
#if ENGINE_HAS_AE_ENUMS
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One layer of an animation: its footage and the frames in which it shows.</summary>
[Serializable]
public class AELayer
{
    public AEFootageType footageType;
    public string sourceNoExt = string.Empty;
    public int width;
    public int height;
    public AELayerBlendingType blending;
    public Vector3 position;
    public float opacity = 1f;
    public int inFrame;
    public int outFrame = int.MaxValue;
}

/// <summary>
/// On Start builds a composition with one footage per layer (from the factories that a subclass may
/// replace), then, when playOnStart, plays: the frame is elapsed time times frameRate; a Once animation
/// stops on its last frame after totalFrames, a Loop one starts over.
/// </summary>
public class AfterEffectAnimation : MonoBehaviour
{
    public string imagesFolder = string.Empty;
    public float frameRate = 30f;
    public int totalFrames;
    public AEWrapMode wrapMode;
    public bool playOnStart = true;
    public List<AELayer> layers = new List<AELayer>();

    readonly List<AEFootage> footages = new List<AEFootage>();
    AEComposition composition;
    float elapsed;

    public bool IsPlaying { get; private set; }
    public int CurrentFrame { get; private set; }

    public float Duration
    {
        get { return frameRate <= 0f ? 0f : totalFrames / frameRate; }
    }

    protected virtual AEFootage CreateFootage()
    {
        return AEResourceManager.CreateFootage();
    }

    protected virtual AEFootage CreateSpriteFootage()
    {
        return AEResourceManager.CreateSpriteFootage();
    }

    protected virtual AEComposition CreateComposition()
    {
        return AEResourceManager.CreateComposition();
    }

    void Start()
    {
        if (playOnStart) Play();
    }

    public void Play()
    {
        if (composition == null) Build();
        elapsed = 0f;
        IsPlaying = true;
        ShowFrame(0, true);
    }

    public void Stop()
    {
        IsPlaying = false;
    }

    void Update()
    {
        if (!IsPlaying) return;
        elapsed += Time.deltaTime;
        int frame = (int)(elapsed * frameRate);
        if (frame >= totalFrames)
        {
            if (wrapMode == AEWrapMode.Loop && totalFrames > 0)
            {
                elapsed %= Duration;
                frame = Math.Min((int)(elapsed * frameRate), totalFrames - 1);
            }
            else
            {
                ShowFrame(Math.Max(totalFrames - 1, 0), false);
                IsPlaying = false;
                return;
            }
        }
        ShowFrame(frame, false);
    }

    void Build()
    {
        composition = CreateComposition();
        composition.transform.parent = transform;
        var parent = composition.plane != null ? composition.plane : composition.transform;
        foreach (var layer in layers)
        {
            var footage = layer.footageType == AEFootageType.FileSource ? CreateSpriteFootage() : CreateFootage();
            footage.transform.parent = parent;
            footage.Setup(layer, this);
            footages.Add(footage);
        }
    }

    void ShowFrame(int frame, bool forced)
    {
        CurrentFrame = frame;
        foreach (var footage in footages)
        {
            if (forced) footage.GoToFrameForced(frame);
            else footage.GoToFrame(frame);
        }
    }
}

public class AEComposition : MonoBehaviour
{
    public Transform plane;
}

/// <summary>Shows one layer: visible from its inFrame until its outFrame, at its opacity.</summary>
public class AEFootage : MonoBehaviour
{
    public Transform plane;
    protected AELayer _layer;
    protected AfterEffectAnimation _anim;
    protected float opacity = 1f;
    protected AELayerBlendingType blending;
    int frame = -1;
    Color tint = Color.white;

    public virtual Color color
    {
        get { return tint; }
        set { tint = value; }
    }

    internal void Setup(AELayer layer, AfterEffectAnimation anim)
    {
        _layer = layer;
        _anim = anim;
        blending = layer.blending;
        WakeUp();
        if (plane != null) plane.localPosition = layer.position;
        SetMaterial();
    }

    public virtual void WakeUp()
    {
    }

    public virtual void SetMaterial()
    {
    }

    public virtual void SetOpcity(float op)
    {
        opacity = op;
    }

    public virtual void enableRenderer()
    {
    }

    public virtual void disableRenderer()
    {
    }

    public virtual void GoToFrame(int index)
    {
        if (index != frame) GoToFrameForced(index);
    }

    public virtual void GoToFrameForced(int index)
    {
        frame = index;
        if (index >= _layer.inFrame && index < _layer.outFrame)
        {
            enableRenderer();
            SetOpcity(_layer.opacity);
        }
        else
        {
            disableRenderer();
        }
    }
}

public static class AEResourceManager
{
    public static AEFootage CreateFootage()
    {
        var footage = new GameObject("AEFootage").AddComponent<AEFootage>();
        footage.plane = footage.transform;
        return footage;
    }

    public static AEFootage CreateSpriteFootage()
    {
        return CreateFootage();
    }

    public static AEComposition CreateComposition()
    {
        var composition = new GameObject("AEComposition").AddComponent<AEComposition>();
        composition.plane = composition.transform;
        return composition;
    }
}
#endif
