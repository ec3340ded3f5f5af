/*
 * Fades the attached CanvasGroup's alpha: setting Running to 1 raises it to full over about a
 * second and then holds at state 2, while setting 3 lowers it over about two seconds and returns
 * to 0.
 */
using UnityEngine;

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
            AlphaValue += Time.deltaTime;
            // Clamping at 1 here ends the fade-in, so alpha never passes full.
            if(AlphaValue > 1)
            {
                Running = 2;
                AlphaValue = 1;
            }
            GetComponent<CanvasGroup>().alpha = AlphaValue;
        }

        if(Running == 3)
        {
            AlphaValue -= (Time.deltaTime / 2);
            if (AlphaValue < 0)
            {
                Running = 0;
                AlphaValue = 0;
            }
            GetComponent<CanvasGroup>().alpha = AlphaValue;
        }
    }
}
