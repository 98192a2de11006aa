// Stand-in for EZGUI's SpriteText: holds the text and its look (no glyphs drawn); shown on the host's screen.
using System;
using UnityEngine;

namespace EZGUI
{
    public class SpriteText : MonoBehaviour, IHostText
    {
        public enum Anchor_Pos { Upper_Left, Upper_Center, Upper_Right, Middle_Left, Middle_Center, Middle_Right, Lower_Left, Lower_Center, Lower_Right }
        public enum Alignment_Type { Left, Center, Right }

        public string text = "";
        public Color color = Color.white;
        public float characterSize = 16f;
        public float maxWidth;
        public bool multiline = true;
        public Anchor_Pos anchor = Anchor_Pos.Upper_Left;
        public Alignment_Type alignment = Alignment_Type.Left;
        bool hidden;

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; }
        }

        /// <summary>The text as shown: on one line when multiline is off.</summary>
        public string DisplayString
        {
            get { return multiline ? text : text.Replace("\n", " "); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public Anchor_Pos Anchor
        {
            get { return anchor; }
            set { anchor = value; }
        }

        public void SetColor(Color c)
        {
            color = c;
        }

        public void SetCharacterSize(float size)
        {
            characterSize = size;
        }

        public void SetAnchor(Anchor_Pos a)
        {
            anchor = a;
        }

        /// <summary>Takes Alignment_Type or any enum with the same names (Left, Center, Right).</summary>
        public void SetAlignment(Enum a)
        {
            alignment = (Alignment_Type)Enum.Parse(typeof(Alignment_Type), a.ToString());
        }

        public void Hide(bool tf)
        {
            hidden = tf;
        }

        public bool IsHidden()
        {
            return hidden;
        }

        /// <summary>Width of a string in world units: half the character size a character, longest line.</summary>
        public float GetWidth(string s)
        {
            int longest = 0;
            foreach (var line in (s ?? "").Split('\n'))
                longest = Math.Max(longest, line.Length);
            return longest * characterSize * 0.5f;
        }

        public float TotalWidth
        {
            get { return GetWidth(DisplayString); }
        }

        public string HostText
        {
            get { return hidden ? "" : text; }
        }
    }
}
