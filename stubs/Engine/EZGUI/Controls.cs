// Stand-in for EZGUI's controls (AutoSpriteControlBase, UIButton, UIListItem, UIRadioBtn, UIStateToggleBtn, UITextField, UIProgressBar, UISlider and their sliced variants); written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EZGUI
{
    /// <summary>
    /// Imitates EZGUI's controls, so that game code and a host driving the UI can press, tap, drag
    /// and type into them. Each control keeps a label, which is either the SpriteText found among
    /// its children or one made on first use. Pointer input runs through OnInput: first the
    /// control's own OnPointer reaction, then the input delegates and the method to invoke, and
    /// last any UIListItemContainer on the parent. In its OnPointer or OnInput, each subclass
    /// changes its state: buttons go active and back, a radio button clears the others of its
    /// group, a toggle steps to its next state, and a slider takes its value from the finger's
    /// position. HostTap replays a tap through ControlEvents.Tap. HostType feeds text, which a text
    /// field filters, caps and commits, and which a slider parses as a number.
    /// </summary>
    public class AutoSpriteControlBase : AutoSpriteBase, IUIObject, IHostControl
    {
        public object data;
        public string methodToInvoke = "";
        public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
        public SpriteRoot[] layers = new SpriteRoot[1];
        public ControlMirror mirror;
        protected bool m_controlIsEnabled = true;
        protected ControlEvents events = new ControlEvents();
        SpriteText m_spriteText;
        string m_text = "";
        EZTransitionList[] transitions = new EZTransitionList[0];

        /// <summary>The script whose methodToInvoke runs on whenToInvoke (set in a scene).</summary>
        public MonoBehaviour scriptWithMethodToInvoke { get; set; }

        public virtual EZTransitionList[] Transitions
        {
            get { return transitions; }
            set { transitions = value; }
        }

        public virtual EZTransitionList GetTransitions(int index)
        {
            if (index < 0 || index >= Transitions.Length)
                return null;
            return Transitions[index];
        }

        public virtual bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set { m_controlIsEnabled = value; }
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>The control's label: the SpriteText among its children, made when the code first asks for it.</summary>
        public SpriteText spriteText
        {
            get
            {
                if (m_spriteText == null)
                {
                    m_spriteText = GetComponentInChildren<SpriteText>();
                    if (m_spriteText == null)
                    {
                        var go = new GameObject("Text");
                        go.transform.parent = transform;
                        m_spriteText = go.AddComponent<SpriteText>();
                    }
                    // the label the code set before shows on it
                    if (m_text != "")
                        m_spriteText.Text = m_text;
                }
                return m_spriteText;
            }
            set { m_spriteText = value; }
        }

        public virtual string Text
        {
            get { return m_spriteText != null ? m_spriteText.Text : m_text; }
            set
            {
                m_text = value ?? "";
                if (m_spriteText != null)
                    m_spriteText.Text = m_text;
            }
        }

        public override void Hide(bool tf)
        {
            base.Hide(tf);
            if (m_spriteText != null)
                m_spriteText.Hide(tf);
        }

        public virtual void SetInputDelegate(EZInputDelegate del)
        {
            events.input = del;
        }

        public virtual void AddInputDelegate(EZInputDelegate del)
        {
            events.input += del;
        }

        public virtual void RemoveInputDelegate(EZInputDelegate del)
        {
            events.input -= del;
        }

        public virtual void SetValueChangedDelegate(EZValueChangedDelegate del)
        {
            events.changed = del;
        }

        public virtual void AddValueChangedDelegate(EZValueChangedDelegate del)
        {
            events.changed += del;
        }

        public virtual void RemoveValueChangedDelegate(EZValueChangedDelegate del)
        {
            events.changed -= del;
        }

        /// <summary>The control's own reaction to a pointer event (state changes), before the delegates run.</summary>
        protected virtual void OnPointer(ref POINTER_INFO ptr)
        {
        }

        public virtual void OnInput(ref POINTER_INFO ptr)
        {
            if (!controlIsEnabled)
                return;
            OnPointer(ref ptr);
            events.Input(ref ptr, scriptWithMethodToInvoke, methodToInvoke, whenToInvoke);
            // a control in a list item hands its input on to the item (whose delegates find the control in ptr.targetObj)
            if (transform.parent != null)
                foreach (var container in transform.parent.GetComponents<UIListItemContainer>())
                    container.OnInput(ref ptr);
        }

        protected bool HostUsable()
        {
            return this != null && gameObject.activeInHierarchy && controlIsEnabled && !IsHidden();
        }

        public virtual string HostText
        {
            get { return Text; }
        }

        public virtual void HostTap()
        {
            ControlEvents.Tap(this, HostUsable);
        }

        /// <summary>Only text fields (and sliders) take typing.</summary>
        public virtual void HostType(string text)
        {
        }
    }

    public class UIButton : AutoSpriteControlBase
    {
        public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

        protected CONTROL_STATE m_ctrlState;

        public CONTROL_STATE controlState
        {
            get { return m_ctrlState; }
        }

        public override bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set
            {
                m_controlIsEnabled = value;
                SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED);
            }
        }

        /// <summary>Puts the button in the state; in the DISABLED state it takes no input (as controlIsEnabled false).</summary>
        public virtual void SetControlState(CONTROL_STATE s)
        {
            m_ctrlState = s;
            m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
        }

        protected override void OnPointer(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
                SetControlState(CONTROL_STATE.ACTIVE);
            else if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE || ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
                SetControlState(CONTROL_STATE.NORMAL);
        }

        public override void OnInput(ref POINTER_INFO ptr)
        {
            base.OnInput(ref ptr);
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && controlIsEnabled)
                events.Changed(this);
        }
    }

    public class UIListItem : UIButton, IUIListObject
    {
        int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public Vector2 TopLeftEdge
        {
            get { return new Vector2(-width / 2f, height / 2f); }
        }

        public Vector2 BottomRightEdge
        {
            get { return new Vector2(width / 2f, -height / 2f); }
        }
    }

    public class UIRadioBtn : AutoSpriteControlBase
    {
        public enum CONTROL_STATE { True, False, Disabled }

        public int radioGroup;
        public bool useParentForGrouping;
        protected bool btnValue;
        protected CONTROL_STATE state = CONTROL_STATE.False;
        protected int stateIndex;

        public bool Value
        {
            get { return btnValue; }
            set
            {
                bool changed = btnValue != value;
                btnValue = value;
                if (value)
                    foreach (var other in GroupMembers())
                        if (other.btnValue)
                        {
                            other.btnValue = false;
                            other.SetButtonState(false);
                        }
                SetButtonState(false);
                if (changed)
                    events.Changed(this);
            }
        }

        public override bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set
            {
                m_controlIsEnabled = value;
                SetButtonState(false);
            }
        }

        public void SetGroup(int group)
        {
            radioGroup = group;
        }

        /// <summary>The other live radio buttons of this one's group (same parent, or same group number).</summary>
        List<UIRadioBtn> GroupMembers()
        {
            var list = new List<UIRadioBtn>();
            foreach (var go in EngineHost.AllObjects)
                foreach (var r in go.GetComponents<UIRadioBtn>())
                {
                    if (r == this || r.useParentForGrouping != useParentForGrouping)
                        continue;
                    if (useParentForGrouping ? r.transform.parent == transform.parent : r.radioGroup == radioGroup)
                        list.Add(r);
                }
            return list;
        }

        /// <summary>
        /// suppressTransition is ignored and no transition is played, whereas EZGUI's radio button
        /// starts the new state's transition unless it is suppressed.
        /// </summary>
        protected virtual void SetButtonState(bool suppressTransition)
        {
            state = !controlIsEnabled ? CONTROL_STATE.Disabled : btnValue ? CONTROL_STATE.True : CONTROL_STATE.False;
            SetState((int)state);
        }

        public virtual void SetState(int index)
        {
            stateIndex = index;
        }

        protected override void OnPointer(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
                Value = true;
        }
    }

    public class UIStateToggleBtn : AutoSpriteControlBase
    {
        static readonly string[] defaultStates = { "Normal", "Selected" };

        protected int curStateIndex;
        protected bool disabled;
        List<string> stateNames = new List<string>(defaultStates);
        bool namesFromCode;

        public int StateNum
        {
            get { return curStateIndex; }
        }

        public string StateName
        {
            get { return curStateIndex < stateNames.Count ? stateNames[curStateIndex] : ""; }
        }

        public override bool controlIsEnabled
        {
            get { return m_controlIsEnabled; }
            set
            {
                m_controlIsEnabled = value;
                if (!value)
                    DisableMe();
                else
                    SetToggleState(curStateIndex);
            }
        }

        protected void DisableMe()
        {
            disabled = true;
        }

        /// <summary>
        /// suppressTransition is ignored because this stub plays no transitions, whereas EZGUI's
        /// toggle button runs the state's transition unless it is suppressed.
        /// </summary>
        public virtual void SetToggleState(int s, bool suppressTransition)
        {
            disabled = false;
            curStateIndex = Math.Max(0, Math.Min(s, stateNames.Count - 1));
        }

        public void SetToggleState(int s)
        {
            SetToggleState(s, false);
        }

        /// <summary>Goes to the state of that name. The states' names come from a scene; a name the
        /// code sets that the default names lack is taken as one of this button's states.</summary>
        public void SetToggleState(string stateName)
        {
            int i = stateNames.IndexOf(stateName);
            if (i < 0)
            {
                if (!namesFromCode)
                {
                    stateNames.Clear();
                    namesFromCode = true;
                }
                stateNames.Add(stateName);
                i = stateNames.Count - 1;
            }
            SetToggleState(i);
        }

        /// <summary>Moves to the next state and returns its index.</summary>
        public int ToggleState()
        {
            SetToggleState(stateNames.Count < 2 ? 0 : (curStateIndex + 1) % stateNames.Count);
            return curStateIndex;
        }

        protected override void OnPointer(ref POINTER_INFO ptr)
        {
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                ToggleState();
                events.Changed(this);
            }
        }
    }

    public class UITextField : AutoSpriteControlBase, IKeyFocusable
    {
        public delegate string ValidationDelegate(UITextField field, string text, ref int insertion);
        public delegate void FocusDelegate(UITextField field);
        public delegate void CommitDelegate(IKeyFocusable control);

        public int maxLength;
        public bool multiline;
        public bool password;
        public bool commitOnLostFocus;
        public TouchScreenKeyboardType type = TouchScreenKeyboardType.Default;
        ValidationDelegate validation;
        FocusDelegate focus;
        CommitDelegate commit;

        public string text
        {
            get { return Text; }
        }

        public void SetValidationDelegate(ValidationDelegate del)
        {
            validation = del;
        }

        public void AddValidationDelegate(ValidationDelegate del)
        {
            validation += del;
        }

        public void SetFocusDelegate(FocusDelegate del)
        {
            focus = del;
        }

        public void SetCommitDelegate(CommitDelegate del)
        {
            commit = del;
        }

        /// <summary>Typing into the field: focus, each validator filters the text, the length is capped,
        /// then the change and commit delegates run.</summary>
        public override void HostType(string typed)
        {
            if (!HostUsable())
                return;
            if (focus != null)
                focus(this);
            string value = typed ?? "";
            if (validation != null)
                foreach (ValidationDelegate v in validation.GetInvocationList())
                {
                    int insertion = value.Length;
                    value = v(this, value, ref insertion) ?? "";
                }
            if (maxLength > 0 && value.Length > maxLength)
                value = value.Substring(0, maxLength);
            Text = value;
            events.Changed(this);
            if (commit != null)
                commit(this);
        }

        public override void HostTap()
        {
            if (HostUsable() && focus != null)
                focus(this);
            base.HostTap();
        }
    }

    public class UIProgressBar : AutoSpriteControlBase
    {
        protected float m_value;

        public float Value
        {
            get { return m_value; }
            set { m_value = Mathf.Clamp01(value); }
        }
    }

    public class UIScrollKnob : SpriteRoot
    {
    }

    public class UISlider : AutoSpriteControlBase
    {
        public float defaultValue;
        public Vector2 knobSize = new Vector2(10, 10);
        public SpriteRoot[] knobLayers = new SpriteRoot[0];
        public float stopKnobFromEdge;
        protected float m_value;

        public UIScrollKnob knob { get; set; }

        public float Value
        {
            get { return m_value; }
            set { m_value = Mathf.Clamp01(value); }
        }

        public override void Start()
        {
            base.Start();
            m_value = Mathf.Clamp01(defaultValue);
        }

        /// <summary>Where the knob sits at value 0: the left end of the bar, stopKnobFromEdge in.</summary>
        public Vector3 CalcKnobStartPos()
        {
            return new Vector3(-width / 2f + stopKnobFromEdge, 0f, -0.1f);
        }

        /// <summary>A finger pressed or dragged on the bar puts the knob under it: the value is how far along the knob's way it is.</summary>
        protected override void OnPointer(ref POINTER_INFO ptr)
        {
            float way = width - 2f * stopKnobFromEdge;
            if ((ptr.evt != POINTER_INFO.INPUT_EVENT.PRESS && ptr.evt != POINTER_INFO.INPUT_EVENT.DRAG) || way <= 0f)
                return;
            float x = transform.InverseTransformPoint(EngineHost.WorldPoint(gameObject, ptr.devicePos)).x;
            Value = (x - CalcKnobStartPos().x) / way;
            events.Changed(this);
        }

        /// <summary>Typing a number sets the value as a drag would.</summary>
        public override void HostType(string text)
        {
            float v;
            if (!HostUsable() || !float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v))
                return;
            Value = v;
            events.Changed(this);
        }
    }

    public class UISlicedSpriteButton : global::UIButton
    {
    }

    public class UISlicedSpriteRadioBtn : UIRadioBtn
    {
    }

    public class UISlicedSpriteToggleBtn : UIStateToggleBtn
    {
    }
}
