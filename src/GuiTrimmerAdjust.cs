using UnityEngine;

/// <summary>
/// The trimmer: while IsRotating, turns the trimmer value in row 69 at 50 a second, down for the
/// left button (RotatingDirection false) and up for the right one, within the operating range.
/// </summary>
public class GuiTrimmerAdjust : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public GameObject TrimmerButtonLeft;
    public GameObject TrimmerButtonRight;

    public bool IsRotating;
    public bool RotatingDirection;

    //The row holds whole numbers, the fraction is kept here
    private float TrimmerFraction;

    // Update is called once per frame
    void Update()
    {
        if (IsRotating)
        {
            object[,] Parameters = SensorScriptHolder.GetComponent<SensorParameterList>().Parameters;
            float TrimmerValue = (int)Parameters[69, 0] + TrimmerFraction;

            if (RotatingDirection)
            {
                TrimmerValue += 50 * Time.deltaTime;
            }
            else
            {
                TrimmerValue -= 50 * Time.deltaTime;
            }

            if (TrimmerValue < 0)
            {
                TrimmerValue = 0;
            }
            if (TrimmerValue > (int)Parameters[79, 0])
            {
                TrimmerValue = (int)Parameters[79, 0];
            }

            Parameters[69, 0] = (int)TrimmerValue;
            TrimmerFraction = TrimmerValue - (int)TrimmerValue;
        }
    }

    public void ToggleButtonsVisibility()
    {
        TrimmerButtonLeft.SetActive(!TrimmerButtonLeft.activeSelf);
        TrimmerButtonRight.SetActive(TrimmerButtonLeft.activeSelf);
    }
}
