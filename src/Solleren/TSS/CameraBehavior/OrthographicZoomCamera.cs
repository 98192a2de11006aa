/*
 * Drives zoom for an orthographic camera by turning ZoomCameraBehaviour's size into the camera's
 * orthographicSize. Move advances an animated zoom each frame, while SetMagnification applies a
 * zoom at once.
 */
using Solleren.TSS.CameraParameter;
using UnityEngine;

namespace Solleren.TSS.CameraBehavior
{
    public class OrthographicZoomCamera : IZoomCamera 
    {
        private Camera camera;
        private ZoomCameraBehaviour zoom;

        public OrthographicZoomCamera( Camera cam, ZoomParameter param )
        {
            // The current orthographic size is written into the shared parameter's BasePosition.z
            // so the behaviour starts from it. With TargetPosition.z at 0, a size of 160 becomes
            // 80 at 2x.
            param.BasePosition.z = cam.orthographicSize;
            this.zoom = new ZoomCameraBehaviour(param);
            this.camera = cam;
        }

        public void Update(float update)
        {
            this.zoom.Update(update);
            camera.orthographicSize = this.zoom.CurrentSize;            
        }

        public void Move()
        {
            if (!this.zoom.IsEnd())
            {   
                // Speed is in size units per second, so multiplying by deltaTime gives this
                // frame's size change.
                this.Update(this.zoom.Speed * Time.deltaTime);
            }
        }

        public void SetTargetMagnification(float magnification)
        {
            // A new target is accepted only when no zoom is running, so requests made during an
            // animation are dropped.
            if (this.zoom.IsEnd())
            {
                zoom.SetTargetMagnification(magnification);
            }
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

        public void SetMagnification(float magnification)
        {
            this.zoom.SetMagnification(magnification);
            camera.orthographicSize = zoom.CurrentSize;
        }
    }
}
