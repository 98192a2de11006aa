/*
 * Wraps a left and a right EZGUI SpriteText so both labels can be read, written and resized
 * through one component. The properties and SetParams write straight to the serialized labels, and
 * reads return whatever the labels currently hold.
 */
using UnityEngine;

public class TextPairView : MonoBehaviour {
  [SerializeField]
  EZGUI.SpriteText leftText;
  [SerializeField]
  EZGUI.SpriteText rightText;

  public string LeftText {
    set {
      leftText.Text = value;
    }
    get {
      return leftText.Text;
    }
  }

  public string RightText {
    set {
      rightText.Text = value;
    }
    get {
      return rightText.Text;
    }
  }

  /// <summary>
  /// The parameters shadow the fields of the same names, so the fields are reached through this.
  /// </summary>
  public void SetParams(string leftText, string rightText) {
    this.leftText.Text = leftText;
    this.rightText.Text = rightText;
  }

  public void SetCharacterSizeRightText (float charSize)
  {
    rightText.SetCharacterSize (charSize);
  }

  public void SetCharacterSizeLeftText (float charSize)
  {
    leftText.SetCharacterSize (charSize);
  }

}
