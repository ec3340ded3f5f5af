using UnityEngine;

/// <summary>
/// Switching channel SSC1. It compares the analog value with its set points, using hysteresis, and
/// applies light/dark logic.
/// </summary>
public class SensorSSC1 : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool SSC1;
    private int ANALOG_Value, TRIMMER;
    private bool DETECTION;
    private int SSC_SP1_hysteresis, SSC_SP2_hysteresis; //SetPoint1
    public int SetPoint1, SetPoint2; //SetPoint
    private int Logic, Mode, Hysteresis, HystMode;
    private int AutoHysteresisValueSP1, AutoHysteresisValueSP2;

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();

        ANALOG_Value = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;

        // Each mode only sets or clears DETECTION inside its thresholds. Between them, the
        // previous state is held, which is what gives the hysteresis.
        switch (Mode)
        {
            case 0: //OFF
                DETECTION = false;
                break;
            case 1: //POINT DEP, SP1
                if (ANALOG_Value < SetPoint1) //if signal < setpoint
                {
                    DETECTION = true;
                }

                if (ANALOG_Value > (SetPoint1 + SSC_SP1_hysteresis)) //if signal > setpoint+hyst
                {
                    DETECTION = false;
                }
                break;
            case 2:     //POINT INDEP, SP1, SP2       
                if (ANALOG_Value > (SetPoint1 + SSC_SP1_hysteresis)) //if signal > setpoint+hyst
                {
                    DETECTION = false;
                }
                // Detection is set only strictly between SetPoint2+hyst and SetPoint1. Below
                // SetPoint2 it is always cleared, and the last test wins.
                if (ANALOG_Value < SetPoint1 && ANALOG_Value > (SetPoint2 + SSC_SP2_hysteresis))
                {
                    DETECTION = true;
                }
                if (ANALOG_Value < SetPoint2)
                {
                    DETECTION = false;
                }
                break;
            case 3:     //WINDOW, SP1, SP2
                // The window uses no hysteresis. Between SetPoint2 and SetPoint1 the state is
                // held.
                if (ANALOG_Value < SetPoint2)
                {
                    DETECTION = true;
                }

                if (ANALOG_Value > SetPoint1)
                {
                    DETECTION = false;
                }
                break;
        }

        // With Logic 1 the output is inverted. Any other value passes DETECTION through.
        if (Logic == 1)  //LIGHT = 1, DARK = 0
        {
            SSC1 = !DETECTION;
        }
        else
        {
            SSC1 = DETECTION;
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SSC1 = SSC1;
    }

    public void UpdateParameters()
    {
        HystMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[80, 0];
        // Trimmer mode replaces SetPoint1 with the trimmer value and forces auto hysteresis.
        if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[68, 0] == 1)  //Using Trimmers
        {
            SetPoint1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[69, 0];    // Trimmer value replace setpoint1
            HystMode = 1;  //AUTO HYSTERESIS
        }
        else
        {
            SetPoint1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 1]; //Parameter 8, SSC SP1 value
        }
        SetPoint2 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[60, 2];   //Parameter 8, SSC SP2 value

        // Auto hysteresis is 3% of the set point plus 40, rounded. For example, 1000 gives 70 and
        // 750 gives 62. It is written back to the table every frame, so manual edits to row 81 do
        // not last.
        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[81, 1] = Mathf.RoundToInt(SetPoint1 * 0.03f + 40); //Parameter 42
        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[81, 2] = Mathf.RoundToInt(SetPoint2 * 0.03f + 40); //Parameter 42
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 1];       //Parameter 38
        Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 2];        //Parameter 39
        Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[61, 3];  //Parameter 39
        AutoHysteresisValueSP1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[81, 1];     //Parameter 42
        AutoHysteresisValueSP2 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[81, 2];     //Parameter 42


        // Any HystMode other than 0 selects auto.
        if (HystMode == 0)  //MANUAL
        {
            SSC_SP1_hysteresis = Hysteresis;
            SSC_SP2_hysteresis = Hysteresis;
        }
        else  //AUTO
        {
            SSC_SP1_hysteresis = AutoHysteresisValueSP1;
            SSC_SP2_hysteresis = AutoHysteresisValueSP2;
        }
    }
}
