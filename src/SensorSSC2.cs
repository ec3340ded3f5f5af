/*
 * Computes switching channel SSC2 from ANALOG_VALUE each frame. It uses the set points from row 62
 * and the logic, mode and hysteresis from row 63, and writes the result to SensorMainScript.
 * DETECTION persists between frames, so readings inside a hysteresis band keep the last state.
 */
using UnityEngine;

public class SensorSSC2 : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool SSC2;
    private int ANALOG_Value, TRIMMER;
    private bool DETECTION;
    private int SSC_SP1_hysteresis, SSC_SP2_hysteresis; //SetPoint1
    public int SetPoint1, SetPoint2; //SetPoint
    private int Logic, Mode, Hysteresis;

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();

        ANALOG_Value = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;
    
        // Any Mode outside 0 to 3 leaves DETECTION unchanged.
        switch(Mode)
        {
            case 0:     //OFF
                DETECTION = false;
                break;
            case 1:     //POINT DEP, SP1
                // Example with SetPoint1 1000 and hysteresis 50: 990 sets true, 1030 keeps the
                // last state, and 1051 sets false.
                if (ANALOG_Value < SetPoint1)    //if signal < setpoint
                {
                    DETECTION = true;
                }
                if (ANALOG_Value > (SetPoint1 + SSC_SP1_hysteresis))  //if signal > setpoint+hyst
                {
                    DETECTION = false;
                }
                break;
            case 2:     //POINT INDEP, SP1, SP2   
                // Example with the defaults 1000, 75 and 50: 500 sets true, 100 keeps its state,
                // and 60 sets false.
                if (ANALOG_Value > (SetPoint1 + SSC_SP1_hysteresis))
                {
                    DETECTION = false;
                }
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
                // Window mode ignores hysteresis. A value below SetPoint2 sets true, a value above
                // SetPoint1 sets false, and values in between hold.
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

        if (Logic == 1) //L.ON
        {
            SSC2 = !DETECTION;
        }
        else
        {
            SSC2 = DETECTION;
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SSC2 = SSC2;
    }

    public void UpdateParameters()
    {
        SetPoint1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[62, 1];   //Parameter 19, SSC SP1 value
        SetPoint2 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[62, 2];   //Parameter 19, SSC SP2 value
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 1];       //Parameter 22
        Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 2];        //Parameter 23
        Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[63, 3];  //Parameter 36
        // One hysteresis value serves both set points.
        SSC_SP1_hysteresis = Hysteresis;
        SSC_SP2_hysteresis = Hysteresis;
    }
}
