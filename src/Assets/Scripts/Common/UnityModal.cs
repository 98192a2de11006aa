/*
 * Places a pair of modal objects in front of the scene's GUI and main cameras and switches the
 * holder object on and off. Show first positions both objects through AdjustPostionByCamera, then
 * turns off both mesh renderers, then activates this GameObject, so the objects are active but not
 * drawn. When an NGUI view is open, both objects go to the EZGUIOverlayCamera's ModalPosition
 * instead of being placed by their own cameras.
 */
namespace Assets.Scripts.Common
{
    using UnityEngine;

    public class UnityModal : MonoBehaviour
    {
        /// <summary>
        /// Set in the Inspector. Positioned relative to the camera named "MainCamera", and its
        /// MeshRenderer is switched off by Show.
        /// </summary>
        [SerializeField]
        private GameObject modalForMainCamera;

        /// <summary>
        /// Set in the Inspector. Positioned relative to the camera named "GUICamera", and its
        /// MeshRenderer is switched off by Show.
        /// </summary>
        [SerializeField]
        private GameObject modalForGUICamera;

        /// <summary>
        /// Cameras are found by GameObject name on every call, so a camera that is renamed or
        /// missing leaves its modal where it was.
        /// </summary>
        private void AdjustPostionByCamera()
        {
            GameObject guiCamera = GameObject.Find("GUICamera");
            Camera guiC          = Utility.GetComponent<Camera>(guiCamera);

            GameObject mainCamera = GameObject.Find("MainCamera");
            Camera mainC          = Utility.GetComponent<Camera>(mainCamera);

            // With an NGUI view open, both modals share the overlay camera's ModalPosition. This
            // branch checks only that the named camera objects exist, not that they carry a Camera
            // component.
            if (NGUIRoot.Instance.IsNGUIViewOpen)
            {
                Camera cameraGUI = EZGUIOverlayCamera.Instance.GetComponent<Camera>();

                // Without an overlay Camera component, the method returns before moving either
                // modal, so both keep their previous positions.
                if (cameraGUI == null)
                {
                    return;
                }

                if (guiCamera != null)
                {
                    modalForGUICamera.transform.position = EZGUIOverlayCamera.Instance.ModalPosition;
                }

                if (mainCamera != null)
                {
                    modalForMainCamera.transform.position = EZGUIOverlayCamera.Instance.ModalPosition;
                }
                return;
            }

            if (guiCamera != null && guiC != null)
            {
                // Viewport (0.5, 0.5) is the screen centre. With a nearClipPlane of 0.3, the modal
                // lands 1.3 units along the camera's view, just beyond the clip plane.
                modalForGUICamera.transform.position = guiC.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, guiC.nearClipPlane + 1));
            }

            if (mainCamera != null && mainC != null)
            {
                modalForMainCamera.transform.position = mainC.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, mainC.nearClipPlane + 1));
            }
        }

        public void Show()
        {
            // Positioning runs before activation, so the first frame in which the object is active
            // already shows it at the adjusted position.
            this.AdjustPostionByCamera();
            modalForMainCamera.GetComponent<MeshRenderer>().enabled = false;
            modalForGUICamera.GetComponent<MeshRenderer>().enabled = false;
            this.gameObject.SetActive(true);
        }

        public void Hide()
        {
            this.gameObject.SetActive(false);
        }
    }
}
