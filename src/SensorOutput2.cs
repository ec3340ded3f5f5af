/// <summary>
/// Sets output pin 2 each frame from the stage mode in row 65: 0 forces it false, 1 to 3 copy SO2,
/// and 4 to 6 keep the PIN2 value already in SensorMainScript.
/// </summary>
public class SensorOutput2 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject SensorScriptHolder;

    private bool PIN2;
    private bool EXT_INPUT, LOGIC_INPUT, SO2;
    private int StageMode;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        //PIN2
        SO2 = SensorScriptHolder.GetComponent<SensorMainScript>().SO2;


        switch (StageMode)
        {
            case 0:
                PIN2 = false;
                break;
            case 1:
                PIN2 = SO2;
                break;
            case 2:
                PIN2 = SO2;
                break;
            case 3:
                PIN2 = SO2;
                break;
            case 4:
                PIN2 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN2;
                break;
            case 5:
                PIN2 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN2;
                break;
            case 6:
                PIN2 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN2;
                break;
        }

        // Only stage modes below 4 write PIN2 back and clear EXT_INPUT and LOGIC_INPUT. In modes 4
        // to 6 this component leaves those fields untouched.
        if (StageMode < 4)
        {
            SensorScriptHolder.GetComponent<SensorMainScript>().PIN2 = PIN2;
            SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = false;
            SensorScriptHolder.GetComponent<SensorMainScript>().LOGIC_INPUT = false;
        }
    }

    public void UpdateParameters()
    {
        StageMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 1]; //Parameter 29
    }
}
