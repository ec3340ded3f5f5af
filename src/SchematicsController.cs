/*
 * Draws a wiring schematic for two sensor output pins by switching scene objects on and off, and
 * forwards schematic button presses to the sensor scripts. SetSensorMode stores a wiring mode for
 * pin 2 or pin 4 and lays out that mode's static picture: bulbs, relays, supply symbols and
 * buttons. SetOutput then flips only the parts that change with the output state, so it relies on
 * the mode already stored by SetSensorMode. ButtonHighPressed and ButtonLowPressed animate the pin
 * 2 buttons and, in the input modes, write the pressed state into SensorMainScript or SensorTeach
 * on SensorScriptHolder.
 */
using UnityEngine;

public class SchematicsController : MonoBehaviour
{
   //Script holders
    public GameObject MainScriptHolder;
    /// <summary>
    /// Must carry SensorMainScript and SensorTeach components; the button handlers look them up
    /// with GetComponent on each press.
    /// </summary>
    public GameObject SensorScriptHolder;


    /// <summary>
    /// Pin 2 scene objects, toggled with SetActive; most come in alternative pairs or sets such as
    /// On/Off or Open/Closed, plus a Wires object that SetSensorMode shows or hides with the part
    /// it belongs to.
    /// </summary>
    public GameObject Pin2_Bulb_High_On;
    public GameObject Pin2_Bulb_High_Off;
    public GameObject Pin2_Bulb_Low_On;
    public GameObject Pin2_Bulb_Low_Off;
    public GameObject Pin2_Button_High_Closed;
    public GameObject Pin2_Button_High_Mask;
    public GameObject Pin2_Button_High_Open;
    public GameObject Pin2_Button_High_Wires;
    public GameObject Pin2_Button_Low_Closed;
    public GameObject Pin2_Button_Low_Mask;
    public GameObject Pin2_Button_Low_Open;
    public GameObject Pin2_Button_Low_Wires;
    public GameObject Pin2_Output_Vcc;
    public GameObject Pin2_Output_GND;
    public GameObject Pin2_Relay_High_Closed;
    public GameObject Pin2_Relay_High_Open;
    public GameObject Pin2_Relay_High_Wires;
    public GameObject Pin2_Relay_Low_Closed;
    public GameObject Pin2_Relay_Low_Open;
    public GameObject Pin2_Relay_Low_Wires;

    /// <summary>
    /// Pin 4 has no button objects but adds an IO-Link symbol, so its picture holds 13 objects
    /// against 20 for pin 2.
    /// </summary>
    public GameObject Pin4_Bulb_High_On;
    public GameObject Pin4_Bulb_High_Off;
    public GameObject Pin4_Bulb_Low_On;
    public GameObject Pin4_Bulb_Low_Off;
   
    public GameObject Pin4_Output_Vcc;
    public GameObject Pin4_Output_GND;
    public GameObject Pin4_Output_IOLink;
    public GameObject Pin4_Relay_High_Closed;
    public GameObject Pin4_Relay_High_Open;
    public GameObject Pin4_Relay_High_Wires;
    public GameObject Pin4_Relay_Low_Closed;
    public GameObject Pin4_Relay_Low_Open;
    public GameObject Pin4_Relay_Low_Wires;



    /// <summary>
    /// Wiring mode per pin, numbered as in SetSensorMode (0 N/C, 1 PNP, 2 NPN, 3 Push-Pull, then
    /// pin-specific input or IO-Link modes); SetOutput and the button handlers branch on these
    /// values.
    /// </summary>
    public int SensorModeForPin2 = 1;
    public int SensorModeForPin4 = 1;

    /// <summary>
    /// Starts both pins in PNP mode so each schematic has a complete picture before any SetOutput
    /// call; SetSensorMode addresses pin 2 by the number 2 and pin 4 by the number 1.
    /// </summary>
    void Start()
    {
       
        SetSensorMode(2,1);
        SetSensorMode(1,1);
    }

    /// <summary>
    /// OutputPin must equal "Pin2" or "Pin4" exactly, and only modes 1 to 3 have branches, so any
    /// other string or mode leaves the picture as it is. The Off bulbs set by SetSensorMode are
    /// never touched here, so an On bulb is shown alongside its Off bulb.
    /// </summary>
    public void SetOutput(string OutputPin, bool Status)
    {
        if (OutputPin == "Pin2")
        {
            // PNP: output on lights the low bulb and closes the high-side relay; output off
            // reverses both.
            if (SensorModeForPin2 == 1)
            {
                if (Status == true)
                {
                    Pin2_Bulb_Low_On.SetActive(true);
                    Pin2_Relay_High_Open.SetActive(false);
                    Pin2_Relay_High_Closed.SetActive(true);
                }
                else
                {
                    Pin2_Bulb_Low_On.SetActive(false);
                    Pin2_Relay_High_Open.SetActive(true);
                    Pin2_Relay_High_Closed.SetActive(false);
                }
            }
            // NPN mirrors PNP with the high bulb and the low-side relay.
            if (SensorModeForPin2 == 2)
            {
                if (Status == true)
                {
                    Pin2_Bulb_High_On.SetActive(true);
                    Pin2_Relay_Low_Open.SetActive(false);
                    Pin2_Relay_Low_Closed.SetActive(true);
                }
                else
                {
                    Pin2_Bulb_High_On.SetActive(false);
                    Pin2_Relay_Low_Open.SetActive(true);
                    Pin2_Relay_Low_Closed.SetActive(false);
                }
            }
            // Push-Pull switches both relays in opposite directions and shows exactly one of the
            // supply symbols, so true gives high closed, low open and Vcc, while false gives high
            // open, low closed and GND.
            if (SensorModeForPin2 == 3)
            {
                if (Status == true)
                {
                    Pin2_Relay_Low_Open.SetActive(true);
                    Pin2_Relay_Low_Closed.SetActive(false);
                    Pin2_Relay_High_Open.SetActive(false);
                    Pin2_Relay_High_Closed.SetActive(true);
                    Pin2_Output_Vcc.SetActive(true);
                    Pin2_Output_GND.SetActive(false);
                }
                else
                {
                    Pin2_Relay_Low_Open.SetActive(false);
                    Pin2_Relay_Low_Closed.SetActive(true);
                    Pin2_Relay_High_Open.SetActive(true);
                    Pin2_Relay_High_Closed.SetActive(false);
                    Pin2_Output_Vcc.SetActive(false);
                    Pin2_Output_GND.SetActive(true);

                }
            }
        }
        // Same pattern as pin 2 using the Pin4 objects; pin 4 mode 4 (IO-Link) has no branch, so
        // SetOutput changes nothing in that mode.
        if (OutputPin == "Pin4")
        {
            if (SensorModeForPin4 == 1)
            {
                if (Status == true)
                {
                    Pin4_Bulb_Low_On.SetActive(true);
                    Pin4_Relay_High_Open.SetActive(false);
                    Pin4_Relay_High_Closed.SetActive(true);
                }
                else
                {
                    Pin4_Bulb_Low_On.SetActive(false);
                    Pin4_Relay_High_Open.SetActive(true);
                    Pin4_Relay_High_Closed.SetActive(false);
                }
            }
            if (SensorModeForPin4 == 2)
            {
                if (Status == true)
                {
                    Pin4_Bulb_High_On.SetActive(true);
                    Pin4_Relay_Low_Open.SetActive(false);
                    Pin4_Relay_Low_Closed.SetActive(true);
                }
                else
                {
                    Pin4_Bulb_High_On.SetActive(false);
                    Pin4_Relay_Low_Open.SetActive(true);
                    Pin4_Relay_Low_Closed.SetActive(false);
                }
            }
            if (SensorModeForPin4 == 3)
            {
                if (Status == true)
                {
                    Pin4_Relay_Low_Open.SetActive(true);
                    Pin4_Relay_Low_Closed.SetActive(false);
                    Pin4_Relay_High_Open.SetActive(false);
                    Pin4_Relay_High_Closed.SetActive(true);
                    Pin4_Output_Vcc.SetActive(true);
                    Pin4_Output_GND.SetActive(false);
                }
                else
                {
                    Pin4_Relay_Low_Open.SetActive(false);
                    Pin4_Relay_Low_Closed.SetActive(true);
                    Pin4_Relay_High_Open.SetActive(true);
                    Pin4_Relay_High_Closed.SetActive(false);
                    Pin4_Output_Vcc.SetActive(false);
                    Pin4_Output_GND.SetActive(true);

                }
            }
        }
    }
    /// <summary>
    /// Stores Mode before checking it, so an unknown mode is still saved but leaves every object as
    /// it was. Each known mode block sets every object of its pin explicitly, so the resulting
    /// picture does not depend on the mode shown before.
    /// </summary>
    public void SetSensorMode(int OutputPin, int Mode)
    {
        if (OutputPin == 2) 
        {
            SensorModeForPin2 = Mode;

            // Hides every pin 2 object, leaving the pin blank.
            if (Mode == 0) //N/C
            {          
                    Pin2_Bulb_High_On.SetActive(false);
                    Pin2_Bulb_High_Off.SetActive(false);
                    Pin2_Bulb_Low_On.SetActive(false);
                    Pin2_Bulb_Low_Off.SetActive(false);

                    Pin2_Button_High_Closed.SetActive(false);
                    Pin2_Button_High_Mask.SetActive(false);
                    Pin2_Button_High_Open.SetActive(false);
                    Pin2_Button_High_Wires.SetActive(false);

                    Pin2_Button_Low_Closed.SetActive(false);
                    Pin2_Button_Low_Mask.SetActive(false);
                    Pin2_Button_Low_Open.SetActive(false);
                    Pin2_Button_Low_Wires.SetActive(false);

                    Pin2_Output_Vcc.SetActive(false);
                    Pin2_Output_GND.SetActive(false);

                    Pin2_Relay_High_Closed.SetActive(false);
                    Pin2_Relay_High_Open.SetActive(false);
                    Pin2_Relay_High_Wires.SetActive(false);
                    Pin2_Relay_Low_Closed.SetActive(false);
                    Pin2_Relay_Low_Open.SetActive(false);
                    Pin2_Relay_Low_Wires.SetActive(false);

            }

            // Shows the unlit low bulb and the open high-side relay with its wires, the layout
            // whose parts SetOutput mode 1 later switches.
            if (Mode == 1) //PNP
            {
                Pin2_Bulb_High_On.SetActive(false);
                Pin2_Bulb_High_Off.SetActive(false);
                Pin2_Bulb_Low_On.SetActive(false);
                Pin2_Bulb_Low_Off.SetActive(true);

                Pin2_Button_High_Closed.SetActive(false);
                Pin2_Button_High_Mask.SetActive(false);
                Pin2_Button_High_Open.SetActive(false);
                Pin2_Button_High_Wires.SetActive(false);

                Pin2_Button_Low_Closed.SetActive(false);
                Pin2_Button_Low_Mask.SetActive(false);
                Pin2_Button_Low_Open.SetActive(false);
                Pin2_Button_Low_Wires.SetActive(false);

                Pin2_Output_Vcc.SetActive(false);
                Pin2_Output_GND.SetActive(false);

                Pin2_Relay_High_Closed.SetActive(false);
                Pin2_Relay_High_Open.SetActive(true);
                Pin2_Relay_High_Wires.SetActive(true);
                Pin2_Relay_Low_Closed.SetActive(false);
                Pin2_Relay_Low_Open.SetActive(false);
                Pin2_Relay_Low_Wires.SetActive(false);

            }

            // Shows the unlit high bulb and the open low-side relay with its wires, matching
            // SetOutput mode 2.
            if (Mode == 2) //NPN
            {

                Pin2_Bulb_High_On.SetActive(false);
                Pin2_Bulb_High_Off.SetActive(true);
                Pin2_Bulb_Low_On.SetActive(false);
                Pin2_Bulb_Low_Off.SetActive(false);

                Pin2_Button_High_Closed.SetActive(false);
                Pin2_Button_High_Mask.SetActive(false);
                Pin2_Button_High_Open.SetActive(false);
                Pin2_Button_High_Wires.SetActive(false);

                Pin2_Button_Low_Closed.SetActive(false);
                Pin2_Button_Low_Mask.SetActive(false);
                Pin2_Button_Low_Open.SetActive(false);
                Pin2_Button_Low_Wires.SetActive(false);

                Pin2_Output_Vcc.SetActive(false);
                Pin2_Output_GND.SetActive(false);

                Pin2_Relay_High_Closed.SetActive(false);
                Pin2_Relay_High_Open.SetActive(false);
                Pin2_Relay_High_Wires.SetActive(false);
                Pin2_Relay_Low_Closed.SetActive(false);
                Pin2_Relay_Low_Open.SetActive(true);
                Pin2_Relay_Low_Wires.SetActive(true);
            }

            // Shows both relays with wires, starting with the high relay closed, the low relay
            // open and Vcc shown, the same picture that SetOutput mode 3 draws for a true output.
            if (Mode == 3) //Push-Pull
            {              
                Pin2_Bulb_High_On.SetActive(false);
                Pin2_Bulb_High_Off.SetActive(false);
                Pin2_Bulb_Low_On.SetActive(false);
                Pin2_Bulb_Low_Off.SetActive(false);

                Pin2_Button_High_Closed.SetActive(false);
                Pin2_Button_High_Mask.SetActive(false);
                Pin2_Button_High_Open.SetActive(false);
                Pin2_Button_High_Wires.SetActive(false);

                Pin2_Button_Low_Closed.SetActive(false);
                Pin2_Button_Low_Mask.SetActive(false);
                Pin2_Button_Low_Open.SetActive(false);
                Pin2_Button_Low_Wires.SetActive(false);

                Pin2_Output_Vcc.SetActive(true);
                Pin2_Output_GND.SetActive(false);

                Pin2_Relay_High_Closed.SetActive(true);
                Pin2_Relay_High_Open.SetActive(false);
                Pin2_Relay_High_Wires.SetActive(true);
                Pin2_Relay_Low_Closed.SetActive(false);
                Pin2_Relay_Low_Open.SetActive(true);
                Pin2_Relay_Low_Wires.SetActive(true);
            }

            // Shows only the open high button with its mask and wires; in this mode
            // ButtonHighPressed copies presses into EXT_INPUT.
            if (Mode == 4) //Analog Input High
            {
               

                Pin2_Bulb_High_On.SetActive(false);
                Pin2_Bulb_High_Off.SetActive(false);
                Pin2_Bulb_Low_On.SetActive(false);
                Pin2_Bulb_Low_Off.SetActive(false);

                Pin2_Button_High_Closed.SetActive(false);
                Pin2_Button_High_Mask.SetActive(true);
                Pin2_Button_High_Open.SetActive(true);
                Pin2_Button_High_Wires.SetActive(true);

                Pin2_Button_Low_Closed.SetActive(false);
                Pin2_Button_Low_Mask.SetActive(false);
                Pin2_Button_Low_Open.SetActive(false);
                Pin2_Button_Low_Wires.SetActive(false);

                Pin2_Output_Vcc.SetActive(false);
                Pin2_Output_GND.SetActive(false);

                Pin2_Relay_High_Closed.SetActive(false);
                Pin2_Relay_High_Open.SetActive(false);
                Pin2_Relay_High_Wires.SetActive(false);
                Pin2_Relay_Low_Closed.SetActive(false);
                Pin2_Relay_Low_Open.SetActive(false);
                Pin2_Relay_Low_Wires.SetActive(false);
            }
            // Shows only the open low button with its mask and wires; in this mode
            // ButtonLowPressed copies presses into EXT_INPUT.
            if (Mode == 5) //Analog Input Low
            {

                Pin2_Bulb_High_On.SetActive(false);
                Pin2_Bulb_High_Off.SetActive(false);
                Pin2_Bulb_Low_On.SetActive(false);
                Pin2_Bulb_Low_Off.SetActive(false);

                Pin2_Button_High_Closed.SetActive(false);
                Pin2_Button_High_Mask.SetActive(false);
                Pin2_Button_High_Open.SetActive(false);
                Pin2_Button_High_Wires.SetActive(false);

                Pin2_Button_Low_Closed.SetActive(false);
                Pin2_Button_Low_Mask.SetActive(true);
                Pin2_Button_Low_Open.SetActive(true);
                Pin2_Button_Low_Wires.SetActive(true);

                Pin2_Output_Vcc.SetActive(false);
                Pin2_Output_GND.SetActive(false);

                Pin2_Relay_High_Closed.SetActive(false);
                Pin2_Relay_High_Open.SetActive(false);
                Pin2_Relay_High_Wires.SetActive(false);
                Pin2_Relay_Low_Closed.SetActive(false);
                Pin2_Relay_Low_Open.SetActive(false);
                Pin2_Relay_Low_Wires.SetActive(false);
            }

            // Draws the same picture as mode 4; the two modes differ only in ButtonHighPressed,
            // where mode 6 feeds SensorTeach and LOGIC_INPUT instead of EXT_INPUT.
            if (Mode == 6) //Multi-Learn
            {

                Pin2_Bulb_High_On.SetActive(false);
                Pin2_Bulb_High_Off.SetActive(false);
                Pin2_Bulb_Low_On.SetActive(false);
                Pin2_Bulb_Low_Off.SetActive(false);

                Pin2_Button_High_Closed.SetActive(false);
                Pin2_Button_High_Mask.SetActive(true);
                Pin2_Button_High_Open.SetActive(true);
                Pin2_Button_High_Wires.SetActive(true);

                Pin2_Button_Low_Closed.SetActive(false);
                Pin2_Button_Low_Mask.SetActive(false);
                Pin2_Button_Low_Open.SetActive(false);
                Pin2_Button_Low_Wires.SetActive(false);

                Pin2_Output_Vcc.SetActive(false);
                Pin2_Output_GND.SetActive(false);

                Pin2_Relay_High_Closed.SetActive(false);
                Pin2_Relay_High_Open.SetActive(false);
                Pin2_Relay_High_Wires.SetActive(false);
                Pin2_Relay_Low_Closed.SetActive(false);
                Pin2_Relay_Low_Open.SetActive(false);
                Pin2_Relay_Low_Wires.SetActive(false);
            }

        }
        // Pin 4 is selected by the number 1, matching the Start call; its blocks set all 13 pin 4
        // objects.
        if (OutputPin == 1) // Pin4
        {
            SensorModeForPin4 = Mode;

            if (Mode == 0) //N/C
            {
                Pin4_Bulb_High_On.SetActive(false);
                Pin4_Bulb_High_Off.SetActive(false);
                Pin4_Bulb_Low_On.SetActive(false);
                Pin4_Bulb_Low_Off.SetActive(false);
              
                Pin4_Output_Vcc.SetActive(false);
                Pin4_Output_GND.SetActive(false);
                Pin4_Output_IOLink.SetActive(false);
                Pin4_Relay_High_Closed.SetActive(false);
                Pin4_Relay_High_Open.SetActive(false);
                Pin4_Relay_High_Wires.SetActive(false);
                Pin4_Relay_Low_Closed.SetActive(false);
                Pin4_Relay_Low_Open.SetActive(false);
                Pin4_Relay_Low_Wires.SetActive(false);

            }

            if (Mode == 1) //PNP
            {
                Pin4_Bulb_High_On.SetActive(false);
                Pin4_Bulb_High_Off.SetActive(false);
                Pin4_Bulb_Low_On.SetActive(false);
                Pin4_Bulb_Low_Off.SetActive(true);

               
                Pin4_Output_Vcc.SetActive(false);
                Pin4_Output_GND.SetActive(false);
                Pin4_Output_IOLink.SetActive(false);
                Pin4_Relay_High_Closed.SetActive(false);
                Pin4_Relay_High_Open.SetActive(true);
                Pin4_Relay_High_Wires.SetActive(true);
                Pin4_Relay_Low_Closed.SetActive(false);
                Pin4_Relay_Low_Open.SetActive(false);
                Pin4_Relay_Low_Wires.SetActive(false);

            }

            if (Mode == 2) //NPN
            {

                Pin4_Bulb_High_On.SetActive(false);
                Pin4_Bulb_High_Off.SetActive(true);
                Pin4_Bulb_Low_On.SetActive(false);
                Pin4_Bulb_Low_Off.SetActive(false);

          
                Pin4_Output_Vcc.SetActive(false);
                Pin4_Output_GND.SetActive(false);
                Pin4_Output_IOLink.SetActive(false);
                Pin4_Relay_High_Closed.SetActive(false);
                Pin4_Relay_High_Open.SetActive(false);
                Pin4_Relay_High_Wires.SetActive(false);
                Pin4_Relay_Low_Closed.SetActive(false);
                Pin4_Relay_Low_Open.SetActive(true);
                Pin4_Relay_Low_Wires.SetActive(true);
            }

            if (Mode == 3) //Push-Pull
            {
                Pin4_Bulb_High_On.SetActive(false);
                Pin4_Bulb_High_Off.SetActive(false);
                Pin4_Bulb_Low_On.SetActive(false);
                Pin4_Bulb_Low_Off.SetActive(false);

               
                Pin4_Output_Vcc.SetActive(true);
                Pin4_Output_GND.SetActive(false);
                Pin4_Output_IOLink.SetActive(false);
                Pin4_Relay_High_Closed.SetActive(true);
                Pin4_Relay_High_Open.SetActive(false);
                Pin4_Relay_High_Wires.SetActive(true);
                Pin4_Relay_Low_Closed.SetActive(false);
                Pin4_Relay_Low_Open.SetActive(true);
                Pin4_Relay_Low_Wires.SetActive(true);
            }

            // Shows only the IO-Link symbol; SetOutput has no case for this mode, so the picture
            // stays static.
            if (Mode == 4) //IO-Links
            {


                Pin4_Bulb_High_On.SetActive(false);
                Pin4_Bulb_High_Off.SetActive(false);
                Pin4_Bulb_Low_On.SetActive(false);
                Pin4_Bulb_Low_Off.SetActive(false);

                
                Pin4_Output_Vcc.SetActive(false);
                Pin4_Output_GND.SetActive(false);
                Pin4_Output_IOLink.SetActive(true);
                Pin4_Relay_High_Closed.SetActive(false);
                Pin4_Relay_High_Open.SetActive(false);
                Pin4_Relay_High_Wires.SetActive(false);
                Pin4_Relay_Low_Closed.SetActive(false);
                Pin4_Relay_Low_Open.SetActive(false);
                Pin4_Relay_Low_Wires.SetActive(false);
            }

           

        }

    }
    /// <summary>
    /// Swaps the high button between its Closed and Open pictures on every call, whatever the mode;
    /// the sensor scripts are written only in modes 4 and 6, so in other modes a press changes
    /// nothing but the picture.
    /// </summary>
    public void ButtonHighPressed(bool State)
    {
        if(State == true)
        {

            Pin2_Button_High_Closed.SetActive(true);
            Pin2_Button_High_Open.SetActive(false);
            if (SensorModeForPin2 == 4)
            {
                SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = true;
            }
            if (SensorModeForPin2 == 6)
            {
                // In Multi-Learn the press goes both to the teach routine and to LOGIC_INPUT, and
                // the release clears both in the same order.
                SensorScriptHolder.GetComponent<SensorTeach>().TeachInButtonPressed(true);
                SensorScriptHolder.GetComponent<SensorMainScript>().LOGIC_INPUT = true;
            }
        }
        else
        {
            Pin2_Button_High_Closed.SetActive(false);
            Pin2_Button_High_Open.SetActive(true);
            if (SensorModeForPin2 == 4)
            {
                SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = false;
            }
            if (SensorModeForPin2 == 6)
            {
                SensorScriptHolder.GetComponent<SensorTeach>().TeachInButtonPressed(false);
                SensorScriptHolder.GetComponent<SensorMainScript>().LOGIC_INPUT = false;
            }
        }
    }
   
    /// <summary>
    /// Swaps the low button pictures on every call; only mode 5 passes the state on, into
    /// EXT_INPUT, which SensorChannel1 reads each frame when its configuration selects the external
    /// input.
    /// </summary>
    public void ButtonLowPressed(bool State)
    {
        if (State == true)
        {

            Pin2_Button_Low_Closed.SetActive(true);
            Pin2_Button_Low_Open.SetActive(false);
            if (SensorModeForPin2 == 5)
            {
                
                    SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = true;
            }
        }
        else
        {
            Pin2_Button_Low_Closed.SetActive(false);
            Pin2_Button_Low_Open.SetActive(true);
            if (SensorModeForPin2 == 5)
            {
                SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = false;
            }
        }
    }
}
