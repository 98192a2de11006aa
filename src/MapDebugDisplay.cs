/*
 * Shows or hides the FPS and memory objects, plus a SpriteText that collects Unity log messages,
 * in debug builds only; in release builds the object destroys itself in Start. Otherwise Start
 * creates the text from its prefab and applies the hidden state, and OnDisplayButton reads the
 * toggle button's state to switch visibility.
 */
using UnityEngine;
using EZGUI;

public class MapDebugDisplay : MonoBehaviour
{
    [SerializeField]
    UIStateToggleBtn button;

    [SerializeField]
    GameObject fps;

    [SerializeField]
    GameObject memory;

    bool visible;

    [SerializeField]
    GameObject spriteTextPrefab;

    SpriteText debugText;

    // Use this for initialization
    void Start () {
        if (!Debug.isDebugBuild)
        {
            Destroy(this.gameObject);
            return;
        }

        GameObject newObj = (GameObject)Instantiate(spriteTextPrefab);
        debugText = newObj.GetComponent<SpriteText>();

        SetDisplay(visible);
    }

    void OnDisplayButton() {
        if (button)
        {
            // Toggle state 0 means hidden; any other state means shown.
            this.visible = (button.StateNum == 0) ? false : true;
        }
        SetDisplay(visible);
    }

    void SetDisplay(bool visible)
    {
        if(visible)
        {
            button.SetToggleState("On");
            button.gameObject.transform.localScale = new Vector3(10.0f,1.0f,1.0f);
            Utility.SetActiveRecursively(debugText.gameObject, true);
        }
        else
        {
            button.SetToggleState("Off");
            button.gameObject.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
            debugText.Text = string.Empty;
            Utility.SetActiveRecursively(debugText.gameObject, false);
        }

        if(fps)
        {
            Utility.SetActiveRecursively(fps, visible);
        }

        if(memory)
        {
            Utility.SetActiveRecursively(memory, visible);
        }
    }

    void OnEnable()
    {
        // Log capture runs only while this component is enabled, because OnDisable clears the
        // callback with null.
        Application.RegisterLogCallback(HandleLog);
    }

    void OnDisable()
    {
        Application.RegisterLogCallback(null);
    }
    
    void HandleLog(string logString,string stackTrace, LogType type) 
    {
        // Messages that arrive before Start has created the text object are dropped.
        if (debugText == null)
        {
            return;
        }

        // A single message over 1000 characters clears the collected text before it is appended;
        // shorter messages are appended with no separator.
        if (logString.Length > 1000)
        {
            debugText.Text = string.Empty;
        }

        debugText.Text += logString;
    }
}
