/*
 * Counts requests for one screen-blocking UnityModal: the call that takes the count from 0 to 1
 * shows it, and the call that brings it back to 0 hides it. The modal is found in the scene or
 * instantiated from the Resources prefab, kept across scene loads, and cached in a static field.
 */
namespace Assets.Scripts.Common
{
    using UnityEngine;

    /// <summary>
    /// 画面全体への入力を止めるモーダルを出し入れする.
    /// EnableModal と DisableModal は対で呼ぶ. 入れ子で呼ばれても, 最後の DisableModal まで出したままにする.
    /// </summary>
    public static class UnityModalManager
    {
        private const string ModalPrefabPath = "Common/Prefabs/UnityModal";

        private static UnityModal modal;

        private static int count;

        /// <summary>
        /// モーダルを出している数
        /// </summary>
        public static int Count
        {
            get { return count; }
        }

        public static void EnableModal()
        {
            count++;
            if (count == 1)
            {
                var target = GetModal();
                if (target != null)
                {
                    target.Show();
                }
            }
        }

        public static void DisableModal()
        {
            // A call at zero is ignored, so the count never goes below zero.
            if (count <= 0)
            {
                return;
            }
            count--;
            if (count == 0 && modal != null)
            {
                modal.Hide();
            }
        }

        private static UnityModal GetModal()
        {
            if (modal == null)
            {
                modal = Object.FindObjectOfType<UnityModal>();
            }
            if (modal == null)
            {
                // If no prefab loads, null is returned and EnableModal shows nothing, though the
                // count still rises.
                var prefab = Resources.Load(ModalPrefabPath) as GameObject;
                if (prefab != null)
                {
                    var go = Object.Instantiate(prefab) as GameObject;
                    Object.DontDestroyOnLoad(go);
                    modal = go.GetComponent<UnityModal>();
                }
            }
            return modal;
        }
    }
}
