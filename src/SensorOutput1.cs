/*
 * Derives output pin 4 and its IO-Link process word from the switching results in
 * SensorMainScript. Each frame it reads the stage mode from row 64 and drives PIN4 from SO1 unless
 * the stage is off. When a master is connected, it also packs the analog value and the flags
 * enabled in row 70 into one integer. Both results are written back to SensorMainScript.
 */
using UnityEngine;

public class SensorOutput1 : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private bool PIN4;
    private int PIN4_IOlink;
    private bool SO1, SO2, SSC1, SSC2, TA, SC;
    private bool IsConnectedToMaster;
    private int ANALOG_VALUE, StageMode;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();

        // This is cleared every frame so flags do not pile up, and the word stays 0 when no master
        // is connected.
        PIN4_IOlink = 0;
        SO1 = SensorScriptHolder.GetComponent<SensorMainScript>().SO1;
        SO2 = SensorScriptHolder.GetComponent<SensorMainScript>().SO2;
        SSC1 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1;
        SSC2 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2;
        TA = SensorScriptHolder.GetComponent<SensorMainScript>().TA;
        SC = SensorScriptHolder.GetComponent<SensorMainScript>().SC;
        IsConnectedToMaster = SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster;
        ANALOG_VALUE = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;

        // Stage modes 1 to 3 all output SO1 here. Any value outside 0 to 3 keeps last frame's
        // PIN4.
        switch (StageMode) //Output PIN switch/push-pull PIN
        {
            case 0:
                PIN4 = false;
                break;
            case 1:
                PIN4 = SO1;
                break;
            case 2:
                PIN4 = SO1;
                break;
            case 3:
                PIN4 = SO1;
                break;
        }

        if (IsConnectedToMaster)
        {
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 1] == 1)
            {
                PIN4_IOlink = ANALOG_VALUE;                          //ANALOG
                // The analog value fills bit 16 and up, leaving the low 16 bits for flags. At the
                // default operating range of 1500 the shifted value is 98,304,000, well inside
                // int.
                PIN4_IOlink = PIN4_IOlink << 16;
            }
            else
            {
                PIN4_IOlink = 0;
            }

            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 2] == 1)       //SO1
            {
                if (SO1)
                {
                    // Each flag adds a distinct power of two once to low bits that start at zero,
                    // so the sum works like a bitwise OR: SO1 is bit 0, SO2 bit 1, SSC1 bit 8,
                    // SSC2 bit 9, TA bit 12 and SC bit 13. Example: analog 565 with only SO1 true
                    // gives (565 << 16) + 1 = 37,027,841.
                    PIN4_IOlink = PIN4_IOlink+1;
                }
            }

            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 3] == 1)       //SO2
            {
                if (SO2)
                {
                    PIN4_IOlink = PIN4_IOlink+2;
                }
            }

            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 4] == 1)       //SSC1
            {
                if (SSC1)
                {
                    PIN4_IOlink = PIN4_IOlink + 256;
                }
            }

            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 5] == 1)       //SSC2
            {
                if (SSC2)
                {
                    PIN4_IOlink = PIN4_IOlink + 512;
                }
            }

            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 6] == 1)       //TA
            {
                if (TA)
                {
                    PIN4_IOlink = PIN4_IOlink + 4096;
                }
            }

            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 7] == 1)       //SC
            {
                if (SC)
                {
                    PIN4_IOlink = PIN4_IOlink + 8192;
                }
            }
        }
        // PIN4 is written even without a master, because SensorLEDController reads it for the
        // yellow LED.
        SensorScriptHolder.GetComponent<SensorMainScript>().PIN4 = PIN4;
        SensorScriptHolder.GetComponent<SensorMainScript>().PIN4_IOlink = PIN4_IOlink;
    }
    public void UpdateParameters()
    {
        StageMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 1];  //Parameter 28
    }
}
