/*
 * Drives a thermometer from a scrollbar: the fluid follows the handle's height, and the scrollbar
 * value is turned into an integer temperature that is written to SensorMainScript.
 */
using UnityEngine;

public class ThermometerScript : MonoBehaviour
{
    public GameObject MainScriptHolder;
    public GameObject SensorScriptHolder;
    public GameObject ThermometerFluid;
    public GameObject ScrollBarHandle;
    public GameObject ScrollBar;
    public int Temperature;

    // Start is called before the first frame update
    void Start()
    {
        UpdateThermometer(0.375f);
    }

    //Called from the Scrollbar
    public void UpdateThermometer(float Value)
    {
        ThermometerFluid.transform.localPosition = new Vector3(0, ScrollBarHandle.transform.localPosition.y, 0);
        // Maps 0 to -50 and 1 to 150; the start value 0.375 gives 25.
        Temperature = (Mathf.RoundToInt(Value * 200) - 50);
        SensorScriptHolder.GetComponent<SensorMainScript>().TEMPERATURE_MEASURE = Temperature;
    }

    public void HideThermometer()
    {
        gameObject.SetActive(false);
    }

    public void ShowThermometer()
    {
        gameObject.SetActive(true);
    }
}
