/*
 * Moves a transform each frame by either a drag vector or a decaying inertia force.
 * CameraController sets the drag vector through SetMove and the inertia through SetForce, then
 * calls Move once per frame. Inertia takes priority over the drag vector while it lasts.
 */
using Solleren.TSS.CameraParameter;
using UnityEngine;

namespace Solleren.TSS.CameraBehavior
{
    public class SlideCamera 
    {
        /// <summary>
        /// When built from a SlideParameter, the object is shared with the caller, so changes to
        /// SlideEasing are visible on both sides.
        /// </summary>
        private SlideParameter parameter;
        private Vector3 slideVector;
        private Vector3 slideForce;//フリック等の慣性計算

        public SlideCamera( float easing, float force_max )
        {
            parameter = new SlideParameter();
            parameter.SlideForceMax = force_max;
            // The two-argument constructor makes its own parameter object; DragForce and
            // slidePossibleTime keep their default values.
            parameter.SlideEasing = easing;
        }

        public SlideCamera(SlideParameter param)
        {
            parameter = param;
        }

        public void SetSlide(Vector3 vector, float force, float easing)
        {
            slideVector = vector;
            // This sets the drag vector and overwrites the shared SlideEasing value.
            parameter.SlideEasing = easing;
        }

        /// <summary>
        /// 実際のワールド座標のスライド移動量を計算
        /// zoom小さい時はワールド座標でのスライド移動量を小さく
        /// </summary>
        public void Move(Transform transform, float magnification)
        {
            // 力ある間はスケールかけない
            if (slideForce != Vector3.zero)
            {
                transform.Translate(slideForce);
                // Each frame multiplies the force by SlideEasing. With 0.4, a force of 10 moves
                // 10, 4, 1.6 and 0.64, then drops to zero once its squared length falls below 0.1.
                slideForce *= parameter.SlideEasing;

                if (slideForce.sqrMagnitude < 0.1f)
                {
                    slideForce = Vector3.zero;
                }
            }
            else
            {
                transform.Translate(slideVector);
            }
            // The drag vector is cleared after each Move, so dragging only moves the camera on
            // frames where SetMove was called again.
            slideVector.x = 0;
            slideVector.y = 0;
        }

        public void SetMove(float x, float y, Vector3 _slideForce)
        {
            slideVector.x = x;
            slideVector.y = y;

            // Only the x and y arguments are stored; z is forced to 0 so dragging never changes
            // depth.
            slideVector.z = 0;
        }

        /// <summary>
        /// スライドのにつかう力を設定
        /// </summary>
        public void SetForce(Vector3 _slideForce)
        {
            slideForce = _slideForce;

            // 力を制限
            if (slideForce.sqrMagnitude > parameter.SlideForceMax * parameter.SlideForceMax)
            {
                slideForce = slideForce.normalized * parameter.SlideForceMax;
            }
        }
    }
}
