/*
 * Drives zoom for a perspective camera by moving the camera rather than changing a size. The
 * camera's starting position becomes the base point, and each zoom step moves it along its local z
 * axis by the same amount the behaviour's size changes.
 */
using Solleren.TSS.CameraParameter;
using UnityEngine;

namespace Solleren.TSS.CameraBehavior
{
    public class PerspectiveZoomCamera : IZoomCamera 
    {
        private Camera camera;
        private ZoomCameraBehaviour zoom;

        public PerspectiveZoomCamera(Camera cam, ZoomParameter param)
        {
            // The base point is overwritten with the camera's current position when this object is
            // built.
            param.BasePosition = cam.transform.position;
            this.zoom = new ZoomCameraBehaviour(param);
            this.camera = cam;
        }

        public void Update (float update)
        {
            this.zoom.Update(update);
            // The same amount that changes the zoom size is used as the distance the camera moves
            // along z.
            this.RivisionTranslate(update);
        }

        public void RivisionTranslate(float update)
        {
            Vector3 camera_transposition = new Vector3(0, 0, update);
            if (update < 0)
            {
                Vector3 vec = this.camera.transform.position - this.zoom.GetBasePosition();
                // When zooming back, x and y move in proportion to the offset from the base, so
                // the camera travels along the line back toward the base point; a zero z offset
                // gives no sideways move.
                camera_transposition.x = vec.z != 0f ? vec.x*(update/vec.z) : 0f;
                camera_transposition.y = vec.z != 0f ? vec.y*(update/vec.z) : 0f;
            }
            Debug.Log(camera_transposition+":"+this.zoom.GetBasePosition());
            // Translate moves in the camera's local space.
            camera.transform.Translate(camera_transposition);
        }

        public void Move()
        {
            if (!this.zoom.IsEnd())
            {   
                Update(this.zoom.Speed * Time.deltaTime);
            }
        }

        public void SetTargetMagnification(float magnification)
        {
            // Unlike the orthographic version, a new target is accepted even while a zoom is
            // running, and it resets the speed.
            zoom.SetTargetMagnification(magnification);
        }

        public bool IsMagnificationMax()
        {
            return this.zoom.IsMagnificationMax;
        }

        public bool IsMagnificationMin()
        {
            return this.zoom.IsMagnificationMin;
        }

        public float GetMagnification()
        {
            return this.zoom.Magnification;
        }

        public bool IsEnd()
        {
            return this.zoom.IsEnd();
        }

		// パースペクティブだと倍率調整できず。
        public void SetMagnification(float magnification)
		{
		}
    }
}
