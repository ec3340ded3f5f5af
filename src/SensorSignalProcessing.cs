using UnityEngine;

/// <summary>
/// Copies the ADC reading to ANALOG_VALUE, capped at the operating range in row 79. There is no
/// lower bound.
/// </summary>
public class SensorSignalProcessing : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private int ADC_VALUE;

    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        ADC_VALUE = SensorScriptHolder.GetComponent<SensorMainScript>().ADC_VALUE;

        if (ADC_VALUE > (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[79, 0])  //limit to operating range
        {
            ADC_VALUE = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[79, 0];
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE = ADC_VALUE;
    }
}
