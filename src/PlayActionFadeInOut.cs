using UnityEngine;

/// <summary>
/// Running states: 0 hidden, 1 fading in, 2 shown, 3 fading out; other code sets 1 or 3.
/// </summary>
public class PlayActionFadeInOut : MonoBehaviour
{
    private float AlphaValue;
    public int Running;

    void Start()
    {
        AlphaValue = 0;
        Running = 0;
    }

    void Update()
    {
        if(Running == 1)
        {
            // Alpha is written before stepping, so the final frame's clamped value lands next
            // frame only if still running.
            GetComponent<CanvasGroup>().alpha = AlphaValue;
            AlphaValue += Time.deltaTime;
            if(AlphaValue > 1)
            {
                Running = 2;
                AlphaValue = 1;
            }
        }

        if(Running == 3)
        {
            GetComponent<CanvasGroup>().alpha = AlphaValue;
            // Halved rate gives a two-second fade-out.
            AlphaValue -= (Time.deltaTime / 2);
            if (AlphaValue < 0)
            {
                Running = 0;
                AlphaValue = 0;
            }
        }
    }
}
