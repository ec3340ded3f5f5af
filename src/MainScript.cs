using UnityEngine;

/// <summary>
/// Main script on MainScriptHolder: connects the sensor to the IO-Link master and hands the output
/// pins, and the diagram mode their parameters give, to the wiring diagram every frame.
/// </summary>
public class MainScript : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public GameObject SchematicsController;

    //Set by TutorialTextChange, one-based
    public int TutorialTextActualPage;

    // Update is called once per frame
    void Update()
    {
        SchematicsController Schematics = SchematicsController.GetComponent<SchematicsController>();
        object[,] Parameters = SensorScriptHolder.GetComponent<SensorParameterList>().Parameters;

        //Pin 2 follows output 2's stage mode, pin 4 output 1's while no master is connected
        int Pin2Mode = DiagramMode((int)Parameters[65, 1], (int)Parameters[59, 3]);
        if (Pin2Mode != Schematics.SensorModeForPin2)
        {
            Schematics.SetSensorMode(2, Pin2Mode);
        }

        if (!SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster)
        {
            int Pin4Mode = DiagramMode((int)Parameters[64, 1], (int)Parameters[59, 1]);
            if (Pin4Mode != Schematics.SensorModeForPin4)
            {
                Schematics.SetSensorMode(1, Pin4Mode);
            }
        }

        Schematics.SetOutput("Pin2", SensorScriptHolder.GetComponent<SensorMainScript>().PIN2);
        Schematics.SetOutput("Pin4", SensorScriptHolder.GetComponent<SensorMainScript>().PIN4);
    }

    /// <summary>
    /// Stage mode 0 OFF gives diagram mode 0, 1 SWITCHING and 3 TRIGGER give 1 PNP or 2 NPN after
    /// the PNP/NPN selection, 2 PUSH-PULL gives 3, and the input modes 4 to 6 keep their numbers.
    /// </summary>
    private int DiagramMode(int StageMode, int PnpNpn)
    {
        switch (StageMode)
        {
            case 1:
            case 3:
                if (PnpNpn == 1)
                {
                    return 2;
                }
                return 1;
            case 2:
                return 3;
            default:
                return StageMode;
        }
    }

    public void ConnectToIOLinkMaster()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster = true;
        // SetSensorMode addresses pin 4 as 1; mode 4 is the IO-Link drawing.
        SchematicsController.GetComponent<SchematicsController>().SetSensorMode(1, 4);
    }
}
