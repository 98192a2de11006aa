/*
 * Declares one internal camera hook, Move, which is handed a Unity Transform.
 */
namespace Irrelevant.Assets.Scripts.Camera
{
    using UnityEngine;

    internal interface ICameraBehaviour
    {
        void Move(Transform transform);
    }
}
