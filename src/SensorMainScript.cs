using UnityEngine;

/// <summary>
/// Shared signal board: every sensor component reads and writes these fields through
/// SensorScriptHolder, with no ordering between components.
/// </summary>
public class SensorMainScript : MonoBehaviour
{
    // VARIABLES
    public int ADC_VALUE, TRIMMERVALUE, TEMPERATURE_MEASURE, ANALOG_VALUE;
    public bool SO1, SO2, SSC1, SSC2, TA, SC, MUX1, MUX2, EXT_INPUT, LOGIC_INPUT, YellowLED, GreenLED, PIN2, PIN4;
    public int PIN4_IOlink;
    public bool IsConnectedToMaster;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
