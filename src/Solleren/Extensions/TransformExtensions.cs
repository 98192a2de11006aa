/*
 * Sets a single axis of a Transform's world or local position and returns the transform for
 * chaining.
 */
using UnityEngine;

namespace Solleren.Extensions
{
    public static class TransformExtensions
    {
        public static Transform SetPosX(this Transform trans, float x)
        {
            // position is a Vector3 struct returned by value, so it is passed through
            // VecUtility.SetX with the new x and assigned back; changing the copy alone would not
            // move the object.
            trans.position = VecUtility.SetX(trans.position, x);
            return trans;
        }
        public static Transform SetPosY(this Transform trans, float y)
        {
            trans.position = VecUtility.SetY(trans.position, y);
            return trans;
        }
        public static Transform SetPosZ(this Transform trans, float z)
        {
            trans.position = VecUtility.SetZ(trans.position, z);
            return trans;
        }
        public static Transform SetLocalPosX(this Transform trans, float x)
        {
            // These setters work on localPosition, so the value is relative to the parent rather
            // than in world space.
            trans.localPosition = VecUtility.SetX(trans.localPosition, x);
            return trans;
        }
        public static Transform SetLocalPosY(this Transform trans, float y)
        {
            trans.localPosition = VecUtility.SetY(trans.localPosition, y);
            return trans;
        }
        public static Transform SetLocalPosZ(this Transform trans, float z)
        {
            trans.localPosition = VecUtility.SetZ(trans.localPosition, z);
            return trans;
        }
    }
}
