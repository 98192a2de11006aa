// Stand-in for EZGUI's panels (UIPanelBase, UIPanel, UIBistateInteractivePanel, UIPanelManager) and UIManager: bringing in shows (SetActive), dismissing hides; a manager's page that it leaves for another stays active with its contents out of view.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EZGUI
{
    public class UIPanelBase : MonoBehaviour, IUIObject
    {
        public int index;
        public object data;
        protected bool m_controlIsEnabled = true;
        protected readonly List<GameObject> children = new List<GameObject>();
        readonly List<GameObject> outOfView = new List<GameObject>();
        protected bool left;
        EZInputDelegate input;
        EZTransitionList transitions = new EZTransitionList(new[] { new EZTransition("Bring In Forward"), new EZTransition("Bring In Back"), new EZTransition("Dismiss Forward"), new EZTransition("Dismiss Back") });

        public EZTransitionList Transitions
        {
            get { return transitions; }
        }

        /// <summary>No transition is played, so none is ever running.</summary>
        public bool IsTransitioning
        {
            get { return false; }
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        public bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set { m_controlIsEnabled = value; }
        }

        /// <summary>Shows the panel with the contents that a manager took out of view (through any panel of its object).</summary>
        public virtual void BringIn()
        {
            dismissing = false;
            gameObject.SetActive(true);
            foreach (UIPanelBase panel in GetComponents<UIPanelBase>())
            {
                foreach (GameObject go in panel.outOfView)
                    if (go != null)
                        go.SetActive(true);
                panel.outOfView.Clear();
                panel.left = false;
            }
        }

        /// <summary>
        /// Hides the panel. A bistate panel's dismissal plays its transition for frames, so the scripts of one just made (not
        /// yet started) start before it hides: it hides at the end of the next frame, unless brought in before.
        /// </summary>
        public virtual void Dismiss()
        {
            if (this is UIBistateInteractivePanel && gameObject.activeInHierarchy && GetComponentsInChildren<MonoBehaviour>().Any(mb => mb.enabled && !mb.started))
            {
                dismissing = true;
                StartCoroutine(DismissAfterStart());
                return;
            }
            gameObject.SetActive(false);
        }

        bool dismissing;

        System.Collections.IEnumerator DismissAfterStart()
        {
            yield return null;
            if (dismissing)
            {
                dismissing = false;
                gameObject.SetActive(false);
            }
        }

        /// <summary>A manager leaving the panel for another: its contents go out of view while the panel stays active, so code that counts the manager's panels still finds it.</summary>
        internal void Leave()
        {
            left = true;
            foreach (Transform child in transform)
                if (child.gameObject.activeSelf)
                {
                    outOfView.Add(child.gameObject);
                    child.gameObject.SetActive(false);
                }
        }

        public void AddChild(GameObject go)
        {
            if (go != null && !children.Contains(go))
                children.Add(go);
        }

        public void RemoveChild(GameObject go)
        {
            children.Remove(go);
        }

        public void SetInputDelegate(EZInputDelegate del)
        {
            input = del;
        }

        public void AddInputDelegate(EZInputDelegate del)
        {
            input += del;
        }

        public void OnInput(ref POINTER_INFO ptr)
        {
            if (m_controlIsEnabled && input != null)
                input(ref ptr);
        }
    }

    public class UIPanel : UIPanelBase
    {
    }

    public class UIBistateInteractivePanel : UIPanelBase
    {
        public enum STATE { SHOWING, HIDDEN }

        public bool dismissOnOutsideClick;
        public bool dismissOnPeerClick;

        /// <summary>Showing while brought in, that is while the panel's object is active and no manager has left it.</summary>
        public STATE State
        {
            get { return gameObject.activeSelf && !left ? STATE.SHOWING : STATE.HIDDEN; }
        }

        public bool IsShowing
        {
            get { return State == STATE.SHOWING; }
        }

        public void Reveal()
        {
            BringIn();
        }

        public void Hide()
        {
            Dismiss();
        }
    }

    public class UIPanelManager : MonoBehaviour
    {
        readonly List<UIPanelBase> panels = new List<UIPanelBase>();
        readonly List<UIPanelBase> history = new List<UIPanelBase>();
        UIPanelBase current;

        public UIPanelBase CurrentPanel
        {
            get { return current; }
        }

        /// <summary>The panels it manages: those among its children and those added.</summary>
        List<UIPanelBase> Panels()
        {
            var list = new List<UIPanelBase>(panels);
            foreach (var p in GetComponentsInChildren<UIPanelBase>())
                if (!list.Contains(p))
                    list.Add(p);
            list.RemoveAll(p => p == null);
            return list;
        }

        public void AddChild(GameObject go)
        {
            var p = go == null ? null : go.GetComponent<UIPanelBase>();
            if (p != null && !panels.Contains(p))
                panels.Add(p);
        }

        public void RemoveChild(GameObject go)
        {
            panels.RemoveAll(p => p == null || p.gameObject == go);
        }

        /// <summary>Leaves the current panel and brings in the given one.</summary>
        public void BringIn(UIPanelBase panel)
        {
            if (panel == null)
                return;
            if (current != null && current != panel)
                current.Leave();
            if (current != null && current != panel)
                history.Add(current);
            current = panel;
            panel.BringIn();
        }

        public void BringIn(int panelIndex)
        {
            BringIn(Panels().Find(p => p.index == panelIndex));
        }

        public void BringIn(string panelName)
        {
            BringIn(Panels().Find(p => p.name == panelName));
        }

        public void BringInImmediate(int panelIndex)
        {
            BringIn(panelIndex);
        }

        public void Dismiss()
        {
            if (current != null)
                current.Dismiss();
            current = null;
        }

        /// <summary>Brings in the panel with the next index.</summary>
        public bool MoveForward()
        {
            UIPanelBase next = null;
            int from = current == null ? int.MinValue : current.index;
            foreach (var p in Panels())
                if (p.index > from && (next == null || p.index < next.index))
                    next = p;
            if (next == null)
                return false;
            BringIn(next);
            return true;
        }

        /// <summary>Goes back to the panel shown before the current one.</summary>
        public bool MoveBack()
        {
            if (history.Count == 0)
                return false;
            var back = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            if (current != null)
                current.Leave();
            current = back;
            if (back != null)
                back.BringIn();
            return true;
        }
    }

    public class UIManager : MonoBehaviour
    {
        int locks;

        /// <summary>Whether the finger's step went to a control (set by ControlEvents.Finger).</summary>
        internal static bool pointerHitUI;

        /// <summary>The scene's UIManager.</summary>
        public static UIManager instance
        {
            get { return FindObjectOfType<UIManager>(); }
        }

        /// <summary>Whether the pointer is on a control this frame (the UI takes it).</summary>
        public bool DidAnyPointerHitUI()
        {
            return pointerHitUI;
        }

        public bool blockInput
        {
            get { return locks > 0; }
        }

        public void LockInput()
        {
            locks++;
        }

        public void UnlockInput()
        {
            if (locks > 0)
                locks--;
        }

        /// <summary>Whether a live UIManager has the input locked.</summary>
        public static bool InputLocked()
        {
            foreach (var go in EngineHost.AllObjects)
                foreach (var m in go.GetComponents<UIManager>())
                    if (m.blockInput)
                        return true;
            return false;
        }
    }
}
