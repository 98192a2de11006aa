/*
 * Zoom camera contract: magnification is set directly or as a target, advanced by Move, checked
 * against max and min, and finished when IsEnd.
 */
namespace Solleren.TSS.CameraBehavior
{
    internal interface IZoomCamera
    {
        void Move();
        void SetTargetMagnification(float magnification);
        void SetMagnification(float magnification);
        bool IsMagnificationMax();
        bool IsMagnificationMin();
        float GetMagnification();
        bool IsEnd();
    }
}
