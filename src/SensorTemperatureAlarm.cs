/*
 * Each frame sets the temperature alarm flag TA on SensorMainScript when the measured temperature
 * lies outside the band given by Parameters[72, 1] as upper and Parameters[72, 2] as lower limit.
 */
using UnityEngine;

public class SensorTemperatureAlarm : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private bool TA;
    private int TEMPERATURE_MEASURE;
    private int TemperatureAlarmThresholdHigh;
    private int TemperatureAlarmThresholdLow;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        TEMPERATURE_MEASURE = SensorScriptHolder.GetComponent<SensorMainScript>().TEMPERATURE_MEASURE;

        // Comparisons are strict, so a reading equal to a threshold is in range; with an upper
        // limit of 80, a reading of 80 clears TA and 81 sets it.
        if(TEMPERATURE_MEASURE > TemperatureAlarmThresholdHigh || TEMPERATURE_MEASURE < TemperatureAlarmThresholdLow)
        {
            TA = true;
        }
        else
        {
            TA = false;
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().TA = TA;
    }

    public void UpdateParameters()
    {
        TemperatureAlarmThresholdHigh = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[72, 1];
        TemperatureAlarmThresholdLow = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[72, 2];
    }
}
