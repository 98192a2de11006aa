/*
 * Shows a destination sign whose label backing and frame are resized to fit its text, and turns
 * the sign on or off with its arrow animation playing only while shown.
 */
using Solleren.TSS.Models;
using EZGUI;
using UnityEngine;

    public class PersonalDestinationSignView : MonoBehaviour {
        [SerializeField]
        private SimpleSprite arrow;
        [SerializeField]
        private UISlicedSprite frame;
        [SerializeField]
        private UISlicedSprite labelSprite;
        [SerializeField]
        private SpriteText labelText;

        private float frameMargin = 2;
        private float marginWidth = 8;
        /// <summary>
        /// Label width is the text width plus 8, and the frame adds 2 in each dimension. Text 100
        /// wide gives a label of 108 and a frame of 110.
        /// </summary>
        public void SetLabelText(string text) {
            labelText.Text = text;
            labelSprite.SetSize(labelText.TotalWidth + marginWidth, labelSprite.height);
            frame.SetSize(labelSprite.width + frameMargin, labelSprite.height + frameMargin);
        }

        public void SetVisibility(bool visibility) {
            Utility.SetActiveSelf(gameObject, visibility);
            if (visibility) {
                arrow.GetComponent<Animation>().Play();
            } else {
                arrow.GetComponent<Animation>().Stop();
            }
        }
    }
