/*
 * Draws a single guide marker: an arrow, a text balloon, a goddess balloon or a finger. Each
 * public Show overload passes its values to the private Show, which hides every part, turns on the
 * requested one and sizes it from the tutorial or from defaults. It then sets layers, places the
 * object, and can start a caller-supplied movement coroutine. Hide destroys the whole guide
 * object. Move and IsTouch slide the balloon in or out depending on whether the screen is being
 * touched.
 */
using System;
using System.Collections;
using UnityEngine;
using Solleren.TSS.ViewModels;
using Solleren.TSS.RPC;

public class TutorialView : MonoBehaviour {
    [SerializeField]
    EZGUI.SimpleSprite arrow = null;

    [SerializeField]
    EZGUI.UISlicedSprite balloon = null;

    [SerializeField]
    GameObject goddessBalloon = null;

    [SerializeField]
    GameObject finger = null;

    GameObject _goddessBalloon = null;

    GameObject _finger = null;

    /// <summary>
    /// These defaults apply when a tutorial gives no size, as with the text-only overload.
    /// </summary>
    Vector2 ArrowDefaultSize = new Vector2( 44, 44 );

    Vector2 BalloonDefaultSize = new Vector2( 228, 46 );
    Vector2 GoddessBalloonDefaultSize = new Vector2( 348, 46 );

    void Awake() {
        // The fixed name is the same for every instance, whatever the prefab is called.
        name = "TutorialGuide";
    }

    public void Show( TutorialType guideType, string guideText, Vector3 pos ) {
        Show( guideType, null, null, guideText, pos, null );
    }

    public void Show( Tutorial tutorial, Vector3 pos ) {
        Show( tutorial.Type, tutorial.Size, tutorial.Layer, tutorial.Text, pos, null );
    }

    public void Show( Tutorial tutorial, Vector3 pos, Func<GameObject, IEnumerator> moveFunc ) {
        Show( tutorial.Type, tutorial.Size, tutorial.Layer, tutorial.Text, pos, moveFunc );
    }

    void Show( TutorialType guideType, Vector2? guideSize, TutorialLayerName? guideLayer, string guideText, Vector3 pos, Func<GameObject, IEnumerator> moveFunc ) {
        Utility.SetActiveRecursively( arrow.gameObject, false );
        Utility.SetActiveRecursively( balloon.gameObject, false );
        // The goddess balloon and finger are created on first use, so they may not exist yet.
        if ( _goddessBalloon ) Utility.SetActiveRecursively( _goddessBalloon, false );
        if ( _finger ) Utility.SetActiveRecursively( _finger, false );

        switch ( guideType ) {
            case TutorialType.Arrow:
                Utility.SetActiveRecursively( arrow.gameObject, true );

                if( guideSize.HasValue ) {
                    arrow.SetSize( guideSize.Value.x, guideSize.Value.y );
                } else {
                    arrow.SetSize( ArrowDefaultSize.x, ArrowDefaultSize.y );
                }

                arrow.GetComponent<Animation>().Play();
                break;
            case TutorialType.Balloon:
                Utility.SetActiveRecursively( balloon.gameObject, true );

                if( guideSize.HasValue ) {
                    balloon.width = guideSize.Value.x;
                    balloon.height = guideSize.Value.y;
                } else {
                    balloon.width = BalloonDefaultSize.x;
                    balloon.height = BalloonDefaultSize.y;
                }

                if( string.IsNullOrEmpty( guideText ) == false ) {
                    // The text is set only when non-empty, so a balloon shown again with no text
                    // keeps its earlier text.
                    balloon.GetComponentInChildren<EZGUI.SpriteText>().Text = "[#24162A]" + guideText;
                }

                break;
            case TutorialType.Goddess:
                if( _goddessBalloon == null ) {
                    // Created once and reused; later calls only reactivate and resize it.
                    _goddessBalloon = (GameObject)Instantiate( goddessBalloon );
                    _goddessBalloon.transform.parent = transform;
                    _goddessBalloon.transform.localPosition = new Vector3( 0, 0, 0 );
                }

                Utility.SetActiveRecursively( _goddessBalloon, true );

                // Sizing acts on the "Balloon" child inside the goddess object, not on the root
                // object.
                var currBalloon = _goddessBalloon.transform.FindChild( "Balloon" ).GetComponent<EZGUI.UISlicedSprite>();

                if( guideSize.HasValue ) {
                    currBalloon.SetSize( guideSize.Value.x, guideSize.Value.y );
                } else {
                    currBalloon.SetSize( GoddessBalloonDefaultSize.x, GoddessBalloonDefaultSize.y );
                }

                if( string.IsNullOrEmpty( guideText ) == false ) {
                    _goddessBalloon.GetComponent<GoddessBalloonView>().SetTutorial( guideText );
                }
                break;

            case TutorialType.Finger:
                if( _finger == null ) {
                    _finger = (GameObject)Instantiate( finger );
                    _finger.transform.parent = transform;
                    _finger.transform.localPosition = new Vector3( 0, 0, 0 );
                }

                Utility.SetActiveRecursively( _finger, true );
                break;
        }

        if ( guideLayer.HasValue ) {
            SetGuideLayers( guideLayer.Value );
        }

        // If neither camera object is found, gui stays null and the next step fails.
        var gui = GameObject.Find( "GUICamera" );
        if ( gui == null ) {
            gui = GameObject.Find( "MainCamera" );
        }

        float z = 0f;
        // A zero z means "pick a depth": example, a camera at z -10 puts the guide at z -1. Any
        // other z is used as given.
        if ( pos.z == 0 ) {
            z = gui.transform.position.z + 9f;
        } else {
            z = pos.z;
        }
        transform.position = new Vector3( pos.x, pos.y, z );

        if( moveFunc != null ) {
            // Stopping earlier coroutines first means only one move routine runs at a time.
            StopAllCoroutines();
            StartCoroutine( moveFunc( gameObject ) );
        }
    }

    IEnumerator Move() {
        var touch = false;
        var hide = true;
        var dx = 1.0f;
        // The out position depends on where the balloon sits in the world when the routine starts.
        var outPos = 180f - balloon.transform.position.y;

        var ps = balloon.transform.localPosition;
        ps.y = outPos;
        balloon.transform.localPosition = ps;

        while ( true ) {
            touch = IsTouch();
            // The slide runs only when touch state changes; hide starts true, so a first frame
            // with no touch slides the balloon in.
            if( touch != hide ) {
                hide = touch;

                while ( true ) {
                    var moveEnd = false;
                    var pos = balloon.transform.localPosition;

                    // dx moves 0.1 per frame, so a full slide takes about ten frames and is
                    // clamped to 0 or 1.
                    dx = ( touch ) ? dx + 0.1f : dx - 0.1f;
                    if ( dx > 1.0f || dx < 0f ) {
                        if ( dx > 1.0f ) {
                            dx = 1.0f;
                        } else {
                            dx = 0f;
                        }
                        moveEnd = true;
                    }
                    // This is sin(pi*dx/2)*outPos: dx 1 gives outPos, 0 gives 0, and 0.5 gives
                    // about 0.707*outPos, so the slide eases near the out end.
                    pos.y = (float)Math.Sin( Math.PI * dx * 90 / 180 ) * outPos;
                    balloon.transform.localPosition = pos;

                    if ( moveEnd ) {
                        // After sliding out on touch, the routine holds for 2 seconds before it
                        // reads touch again.
                        yield return new WaitForSeconds( hide ? 2f : 0f );
                        break;
                    }

                    yield return null;
                }
            } else {
                yield return null;
            }
        }
    }

    bool IsTouch() {
        bool touch = false;

        // On iPhone and Android any finger counts; on other platforms only a held left mouse
        // button does.
        if ( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ) {
            touch = Input.touchCount > 0;
        } else {
            touch = Input.GetMouseButton( 0 );
        }

        return touch;
    }

    void SetGuideLayers( TutorialLayerName layer ) {
        foreach ( Transform child in transform ) {
            // Only direct children change layer; the enum name must match a layer defined in the
            // project.
            child.gameObject.layer = LayerMask.NameToLayer( layer.ToString() );
        }
    }

    public void Hide() {
        if ( Utility.IsActive( arrow.gameObject ) ) {
            // The animation is stopped only if the arrow is active, then the whole guide is
            // destroyed.
            arrow.GetComponent<Animation>().Stop();
        }
        Destroy( gameObject );
    }
}
