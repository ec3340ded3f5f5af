/*
 * Drives the simulated green and yellow LEDs each frame. Update refreshes the settings and copies
 * the Channel 1 flashing flag, the master connection flag and the teach state. RunLEDController
 * then sets both LEDs, and SetLEDInMainScript publishes them to SensorMainScript. The LED fields
 * and both counters persist between frames, and each blink is timed by comparing Time.time with a
 * counter that is reset when its period ends.
 */
using UnityEngine;

public class SensorLEDController : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private bool YellowLED, GreenLED;
    public bool TimerRunning, IsConnectedToMaster, SSC1;
    private int LedIndication, CH1_delay;
    private float yellow_counter, green_counter, timer_flash_value, LedOn, LedPeriode;
    /// <summary>
    /// This is compared against fixed state names. Any other value except "IDLE" keeps the previous
    /// LedOn and LedPeriode.
    /// </summary>
    private string Wire_Teach_State="";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();

        TimerRunning = SensorScriptHolder.GetComponent<SensorChannel1>().LEDFlashing;
        IsConnectedToMaster = SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster;
        Wire_Teach_State = SensorScriptHolder.GetComponent<SensorTeach>().Wire_Teach_State;
        RunLEDController();
        SetLEDInMainScript();
    }

    public void UpdateParameters()
    {
        LedIndication = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[78, 0];  //Parameter 35
        CH1_delay = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 5];
    }

    public void RunLEDController()
    { 
        //LED INDICATION OFF
        if (LedIndication==0)
        {
            YellowLED = false;
            GreenLED = false;
        }
        else
        {
            // During teach the method returns early, so the master and timer branches below do not
            // run.
            if (Wire_Teach_State != "IDLE")
            {
                if (Wire_Teach_State == "WAIT1" || Wire_Teach_State == "WAIT2")
                {
                    LedOn = 0.1f;
                    LedPeriode = 1.0f;
                }

                if (Wire_Teach_State == "READY_TO_TRIG")
                {
                    LedOn = 0.9f;
                    LedPeriode = 1.0f;
                }

                
                if (Wire_Teach_State == "RANOUT")
                {
                    LedOn = 0.05f;
                    LedPeriode = 0.1f;
                }
                

                if (Wire_Teach_State == "BLINK_SUCCES")
                {
                    LedOn = 0.25f;
                    LedPeriode = 0.5f;
                }

                

                // Yellow is on for the first LedOn seconds of each LedPeriode. Example: WAIT1
                // gives 0.1 s on and 0.9 s off, and RANOUT gives 0.05 s on in every 0.1 s, which
                // is ten flashes per second.
                if ((Time.time - yellow_counter) < LedOn)
                {
                    YellowLED = true;
                }
                else
                {
                    YellowLED = false;
                }

                if ((Time.time - yellow_counter) >= LedPeriode)
                {
                    yellow_counter = Time.time;
                }

                GreenLED = true;
                return;
            }
            else if (IsConnectedToMaster)  //master detected
            {
                // Green and yellow swap every 0.25 s, and the method returns, so the timer and
                // PIN4 logic below cannot override yellow in this mode.
                if (LedIndication == 2) //Parameter 35, CH1 Timer or Alarm
                {
                    if (GreenLED)
                    {
                        if ((Time.time - green_counter) >= 0.25f)
                        {
                            GreenLED = false;
                            YellowLED = true;
                            green_counter = Time.time;
                        }
                    }
                    else
                    {
                        if ((Time.time - green_counter) >= 0.25f)
                        {
                            GreenLED = true;
                            YellowLED = false;
                            green_counter = Time.time;
                        }
                    }
                    return;
                }
                else
                {
                    // Green is on for 0.9 s and off for 0.1 s, and yellow is still set by the code
                    // below.
                    if (GreenLED)
                    {
                        if ((Time.time - green_counter) >= 0.9f)
                        {
                            GreenLED = false;
                            green_counter = Time.time;
                        }
                    }
                    else
                    {
                        if ((Time.time - green_counter) >= 0.1f)
                        {
                            GreenLED = true;
                            green_counter = Time.time;
                        }
                    }
                }
            }
            else //master not detected
            {
                GreenLED = true;
            }

            // yellow_counter is shared with the teach blink, so the first timer flash after teach
            // is measured from the last teach reset.
            if (TimerRunning)
            {
                //TIMER
                if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4] == 0)  //time unit
                {
                    // The flash half-period is a hundredth of the delay in seconds.
                    timer_flash_value = ((CH1_delay / 100f) / 1000); //converting value to seconds
                }
                else if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4] == 1)
                {
                    // Unit 1 gives CH1_delay / 100 seconds; for example, 5 becomes 0.05 s.
                    timer_flash_value = ((CH1_delay * 1000) / 100f) / 1000; //converting value to seconds
                }
                else
                {
                    // Unit 2 gives CH1_delay * 60 / 100 seconds; for example, 1 becomes 0.6 s
                    // before clamping.
                    timer_flash_value = ((CH1_delay * 60 * 1000) / 100f) / 1000; //converting value to seconds
                }

                // The clamp keeps each half-period between 0.025 s and 0.1 s, so the flash rate
                // stays between 5 and 20 Hz. Example: unit 0 with CH1_delay 1000 gives 0.01 s,
                // which is raised to 0.025 s.
                if (timer_flash_value < 0.025f)
                {
                    timer_flash_value = 0.025f;  //50% duty cycle, special minimum 
                }

                if (timer_flash_value > 0.1f)
                {
                    timer_flash_value = 0.1f;  //50% duty cycle, special maximum
                }

                // Yellow toggles once per half-period, which gives equal on and off times.
                if ((Time.time - yellow_counter) >= timer_flash_value)
                {
                    yellow_counter = Time.time;
                    if (YellowLED)
                    {
                        YellowLED = false;
                    }
                    else
                    {
                        YellowLED = true;
                    }
                }
            }
            else //NO TIMER
            {
                // With no timer running, yellow mirrors PIN4 as last written by SensorOutput1.
                if (SensorScriptHolder.GetComponent<SensorMainScript>().PIN4 == true)
                {
                    YellowLED = true;
                }
                else
                {
                    YellowLED = false;
                }
            }
        }
    }

    /// <summary>
    /// Both LEDs are published together after the decision, so readers see them from the same
    /// frame's logic.
    /// </summary>
    public void SetLEDInMainScript()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().GreenLED = GreenLED;
        SensorScriptHolder.GetComponent<SensorMainScript>().YellowLED = YellowLED;
    }
}
