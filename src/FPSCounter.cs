/*
 * Counts frames over repeating windows of frequency seconds and writes the rounded rate, followed
 * by " fps", to the GUIText on the same object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUIText))]
public class FPSCounter : MonoBehaviour
{

    public float frequency = 0.5f;
    public int FramesPerSec { get; protected set; }

    void Start()
    {
        StartCoroutine(FPS());
    }

    private IEnumerator FPS()
    {
        for(;;) {
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;
            // For example, 30 frames over 0.5 real seconds gives 60.
            FramesPerSec = Mathf.RoundToInt(frameCount/timeSpan);
            gameObject.GetComponent<GUIText>().text = FramesPerSec.ToString() + " fps";
        }
    }

}
