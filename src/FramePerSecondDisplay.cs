/*
 * Measures frames per second averaged over a configurable interval and draws the value in the
 * top-left corner with IMGUI. The text is red below 10, yellow below 30 and green otherwise.
 */
using UnityEngine;

/// <summary>
/// FPSの表示
/// </summary>
public class FramePerSecondDisplay : MonoBehaviour
{
    float accum;
    int frames;
    float timeleft;
    float fps;

    [SerializeField]
    float updateInterval = 0.5f;

    void Start () {
        timeleft = this.updateInterval;
        this.transform.localPosition = new Vector3(0, 0, 0);
    }

    void Update () {

        timeleft -= Time.deltaTime;
        // Sums per-frame rates scaled by timeScale, and their mean becomes fps at the end of the
        // interval; rates of 60, 58 and 62 over three frames give 60.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;

        if( timeleft <= 0.0 )
        {
            fps = accum/frames;
            timeleft = this.updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }

    void OnGUI(){

        if( fps < 10){
            GUI.color = Color.red;
        }
        else if (fps < 30){
            GUI.color = Color.yellow;
        }
        else{
            GUI.color = Color.green;
        }

        string fpsText = string.Format("{0:F2} FPS", fps);
        GUI.Label( new Rect(10, 0, 250, 20),fpsText );
    }
}
