/*
 * Computes the switching output SO1 of sensor channel 1 once per frame from signals and parameters
 * held on SensorScriptHolder. Each Update reloads the channel parameters, copies the input signals
 * from SensorMainScript, picks one source into MUX1, combines it with MUX2 by a logic rule, passes
 * the result through a timer stage and an optional inverter, and writes MUX1 and SO1 back to
 * SensorMainScript. The timer stage keeps state across frames in TIMER, TimerRunning, StartTime
 * and LastLOGIC, and raises LEDFlashing while a delay is counting.
 */
using UnityEngine;

public class SensorChannel1 : MonoBehaviour
{
    //Script holders
    public GameObject SensorScriptHolder;


    //Input Sources
    bool SO1;
    /// <summary>
    /// Local copies of SensorMainScript signals, refreshed at the start of every frame.
    /// </summary>
    bool SSC1;
    bool SSC2;
    bool TA;
    bool EXT_INPUT;
    //MUX2
    bool MUX2;

    //MUX1
    bool MUX1;

    //LOGIC
    bool LOGIC;

    //TIMER
    bool TIMER;

    /// <summary>
    /// Channel parameters reloaded every frame by UpdateParameters; Delay holds seconds once
    /// TimerScale has been applied.
    /// </summary>
    int Configuration;
    int TimerMode;
    float Delay;
    int TimerScale;
    int Logic;
    int Inverter;

    /// <summary>
    /// TimerRunning marks a started delay and stays true after it expires until the input changes
    /// back; LastLOGIC holds the previous frame's LOGIC for edge detection.
    /// </summary>
    bool TimerRunning, LastLOGIC;
    public bool LEDFlashing;
    float StartTime;




    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Parameters are read first so an edited value takes effect in the same frame.
        UpdateParameters();

        SSC1 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1;
        SSC2 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2;
        TA = SensorScriptHolder.GetComponent<SensorMainScript>().TA;
        EXT_INPUT = SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT;
        MUX2 = SensorScriptHolder.GetComponent<SensorMainScript>().MUX2;

        // Configuration values outside 0 to 4 match no case, so MUX1 keeps the previous frame's
        // value.
        switch (Configuration)
        {
            case 0:
                MUX1 = false;
                break;
            case 1:
                MUX1 = SSC1;
                break;
            case 2:
                MUX1 = SSC2;
                break;
            case 3:
                MUX1 = TA;
                break;
            case 4:
                MUX1 = EXT_INPUT;
                break;
        }

        // MUX1 is published back to SensorMainScript before it is combined with MUX2.
        SensorScriptHolder.GetComponent<SensorMainScript>().MUX1 = MUX1;

        switch (Logic)
        {
            case 0:
                LOGIC = MUX1;
                break;
            case 1:
                if (MUX1 == true && MUX2 == true)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
            case 2:
                if (MUX1 == true || MUX2 == true)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
            // Exclusive OR: for example MUX1 true with MUX2 false gives true, both true gives
            // false.
            case 3:
                if (MUX1 == true || MUX2 == true)
                {
                    if (MUX1 == MUX2)
                    {
                        LOGIC = false;
                    }
                    else
                    {
                        LOGIC = true;
                    }

                }
                else
                {
                    LOGIC = false;
                }
                break;
                // Logic 4 assigns nothing, so LOGIC keeps its value from the previous frame.
                case 4:
                    break;

        }

        switch (TimerMode)
        {
            case 0:
                TIMER = LOGIC;
                LEDFlashing = false;
                break;
            // On-delay: with Delay 2, LOGIC rising at 10 s sets TIMER on the first frame after 12
            // s; LOGIC falling clears everything at once.
            case 1:
                if (LOGIC == true && TimerRunning == false)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                    LEDFlashing = true;
                }
                if (TimerRunning == true && Time.time - StartTime > Delay)
                {
                    TIMER = true;
                    LEDFlashing = false;
                }
                if (LOGIC == false)
                {
                    TimerRunning = false;
                    LEDFlashing = false;
                    TIMER = false;
                }
                break;
            // Off-delay: TIMER follows a rising LOGIC at once but stays true until LOGIC has been
            // false for longer than Delay.
            case 2:
                if (LOGIC == false && TimerRunning == false)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                    LEDFlashing = true;
                }
                if (TimerRunning == true && Time.time - StartTime > Delay)
                {
                    TIMER = false;
                    LEDFlashing = false;
                }
                if (LOGIC == true)
                {
                    TimerRunning = false;
                    LEDFlashing = false;
                    TIMER = true;
                }
                break;
            // On- and off-delay: TIMER takes LOGIC's new value only after LOGIC has differed from
            // TIMER for longer than Delay; if LOGIC returns to TIMER's value first, the timer is
            // cancelled.
            case 3:
                if (LOGIC == true && TIMER == false && TimerRunning == false)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                    LEDFlashing = true;
                }
                if (LOGIC == false && TIMER == true && TimerRunning == false)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                    LEDFlashing = true;
                }

                if (TimerRunning == true)
                {
                    if (LOGIC == false && TIMER == false)
                    {
                        TimerRunning = false;
                        LEDFlashing = false;
                    }

                    if (LOGIC == true && TIMER == true)
                    {
                        TimerRunning = false;
                        LEDFlashing = false;
                    }

                    if (LOGIC == true && TIMER == false && Time.time - StartTime > Delay)
                    {
                        TIMER = true;
                        TimerRunning = false;
                        LEDFlashing = false;
                    }

                    if (LOGIC == false && TIMER == true && Time.time - StartTime > Delay)
                    {
                        TIMER = false;
                        TimerRunning = false;
                        LEDFlashing = false;
                    }
                }

                break;
                
            // Rising edge gives a TIMER pulse of Delay seconds; TimerRunning stays true while
            // LOGIC holds, so no second pulse starts until LOGIC falls.
            case 4: // single shot logic high
                if(LOGIC == true && TimerRunning == false)
                {
                    TIMER = true;
                    StartTime = Time.time;
                    TimerRunning = true;
                    LEDFlashing = true;
                }
                if (TimerRunning == true && Time.time - StartTime > Delay)
                {
                    TIMER = false;
                    LEDFlashing = false;
                }
                if (LOGIC == false)
                {
                    TIMER = false;
                    TimerRunning = false;
                    LEDFlashing = false;
                }
                break;
            // Falling edge, detected with LastLOGIC, gives a pulse of Delay seconds; LOGIC rising
            // again cuts the pulse short.
            case 5: // single shot logic low
                if (LOGIC == false && LastLOGIC == true && TimerRunning == false)
                {
                    TIMER = true;
                    StartTime = Time.time;
                    TimerRunning = true;
                    LEDFlashing = true;
                }
                if (TimerRunning == true && Time.time - StartTime > Delay)
                {
                    TIMER = false;
                    LEDFlashing = false;
                }
                if (LOGIC == true)
                {
                    TIMER = false;
                    TimerRunning = false;
                    LEDFlashing = false;
                }
                break;
        }
        // Updated only after the timer stage so mode 5 compares against the previous frame's
        // value.
        LastLOGIC = LOGIC;
        // Inverter values other than 0 or 1 leave SO1 as it was.
        switch (Inverter)
        {
            case 0:
                SO1 = TIMER;
                break;
            case 1:
                SO1 = !TIMER;
                break;
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SO1 = SO1;

    }
    public void UpdateParameters()
    {
        // All channel 1 settings come from row 64 of the parameter table, cast to int.
        Configuration = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 2];
        TimerMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 3];
        Delay = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 5];
        TimerScale = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4];
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 7];
        Inverter = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 8];
        
        // Converts Delay to seconds: scale 0 treats it as milliseconds (1500 becomes 1.5), scale 2
        // as minutes (3 becomes 180); other scales leave the value unchanged.
        switch (TimerScale)
        {
            case 0:
                Delay = Delay / 1000;
                break;
            case 1:
                break;
            case 2:
                Delay = Delay * 60;
                break;
        }
    }
}
