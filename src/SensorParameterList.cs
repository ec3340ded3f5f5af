using UnityEngine;

/// <summary>
/// Factory parameter table indexed by row, then by sub-index. Cells hold boxed int or string
/// values. Readers cast with (int), so an unset null cell or a string cell throws on read.
/// </summary>
public class SensorParameterList : MonoBehaviour
{
    /// <summary>
    /// The size 215 by 17 must cover the highest row (214) and the highest column used.
    /// </summary>
    public object[,] Parameters = new object[215, 17]; //object = int or string

    // Awake is called when the scene loads, before any Start reads the table
    public void Awake()
    {
        //Factory
        Parameters[12, 0] = 0; //OPERATION MODE
        Parameters[13, 0] = 0; //LOCK SETTING
        Parameters[14, 0] = 0; //PASSWORD 1
        Parameters[15, 0] = 0; //PASSWORD 2
        //GENERIC DOWNLOAD PARAMETERS:
        Parameters[16, 0] = "Example Sensor Vendor"; //VENDOR NAME
        Parameters[17, 0] = "http://www.sensor-vendor.example"; //VENDOR TEXT
        Parameters[18, 0] = "LD30"; //PRODUCT NAME
        Parameters[19, 0] = "XXXXXXXXXXX"; //PRODUCT ID
        Parameters[20, 0] = "Photoelectric Sensor"; //PRODUCT TEXT
        Parameters[21, 0] = "Serial number"; //SERIAL NUMBER
        Parameters[22, 0] = "1.0"; //HARDWARE VERSION
        Parameters[23, 0] = "1.0"; //FIRMWARE VERSION
        Parameters[24, 0] = ""; //APPLICATION TAG
        Parameters[25, 0] = ""; //FUNCTION TAG
        Parameters[26, 0] = ""; //LOCATION TAG
        
        Parameters[32, 0] = 0; //FACTORY SIMULATION
        Parameters[36, 0] = 0; //EMITTER RADIATION
        Parameters[37, 0] = 0; //CONCENTRATION
        Parameters[40, 0] = 0; //REFERENCE MODEL
        Parameters[41, 0] = 0; //PO29 PARAMETER COPY
        //Parameter list:
        Parameters[58, 0] = 1; ///DOWNLOAD PARAMETERS - default 1 - SO1 can be retrieved live if IO-link is activated
        Parameters[59, 1] = 0; //PNP/NPN SELECTION SO1, - options: 0=PNP, 1=NPN, default 0
        Parameters[59, 2] = 0; //NO/NC SELECTION SO1, - options: 0=NO, 1=NC, default 0
        Parameters[59, 3] = 0; //PNP/NPN SELECTION SO2 - options: 0=PNP, 1=NPN, default 0
        Parameters[59, 4] = 0; //NO/NC SELECTION SO2, - options: 0=NO, 1=NC, default 0
        Parameters[59, 5] = 0; //OUTPUT SELECTING SWITCH/PUSH-PULL - options: 0=SO1/SO2, 1=SO2/EXTIN, 2=SO1/EXTIN, 3=EXTIVN/EXTIN, default 0
        Parameters[60, 1] = 1000; //SENSING SETPOINT SO1 - value must be greater than SETPOINT2, default 1000
        Parameters[60, 2] = 750; //SENSING SETPOINT SO2 - value must be less than SETPOINT1, default 750
        Parameters[61, 1] = 0; //LOGIC - options: 0=LO, 1=D, 2=L, default 0
        Parameters[61, 2] = 1; //MODE - options 0=OFF, 1=POINT DEP, 2=POINT INDEP 3=WINDOW, default 1
        Parameters[61, 3] = 50; //HYSTERESIS - options 50...999, default 50
        Parameters[62, 1] = 1000; //SENSING SETPOINT SSC1 - default 1000
        Parameters[62, 2] = 75; //SENSING SETPOINT SSC2 - default 75
        Parameters[63, 1] = 0; //LOGIC - options: 0=LO, 1=D, 2=L, default 0
        Parameters[63, 2] = 1; //MODE - options 0=OFF, 1=POINT DEP, 2=POINT INDEP 3=WINDOW, default 1
        Parameters[63, 3] = 50; //HYSTERESIS - options 50...999, default 50
        Parameters[64, 1] = 1; //STAGE MODE - options 0=OFF, 1=SWITCHING, 2=PUSH-PULL, 3=TRIGGER MUX2, default 1
        Parameters[64, 2] = 1; //CONFIGURATION - options 0=NO FUNCTION, 1=SSC1, 2=SSC2, 3=TA, 4=EXT IN, default 1
        Parameters[64, 3] = 0; //TIMER MODE - options 0=PASS THROUGH, 1=ON DELAY, 2=OFF DELAY, 3=ON-OFF DELAY, 4=1-SHOT ON, 5=1-SHOT OFF, default 0
        Parameters[64, 4] = 0; //TIME UNIT - options 0=10ms, 1=1s, 2=min, default 0
        Parameters[64, 5] = 0; //DELAY TIMES - options 0=10ms/10s/10min, 1=20ms/20s/20min, 2=30ms/30s/30min,... 249=1000ms/1000s/1000min, default 0
        Parameters[64, 7] = 0; //LOGIC - options 0=MUX2, 1=AND, 2=OR, 3=XOR, 4=MUX2*MUX1, default 0
        Parameters[64, 8] = 0; //INVERTER - options 0=NO, 1=YES, default 0
        // Channel 2 reads its settings from row 65. Row 64 is channel 1.
        Parameters[65, 1] = 1; //STAGE MODE, Push-Pull, options 0=OFF, 1=SWITCHING, 2=PUSH-PULL, 3=TRIGGER OUT, 4=MAS, 5=SLA, 6=TAP, default 1
        Parameters[65, 2] = 1; //CONFIGURATION, Push-Pull, options 0=NO FUNCTION, 1=SSC1, 2=SSC2, 3=TA, 4=EXT IN, default 1
        Parameters[65, 3] = 0; //TIMER MODE, Push-Pull, options 0=PASS THROUGH, 1=ON DELAY, 2=OFF DELAY, 3=ON-OFF DELAY, 4=1-SHOT ON, 5=1-SHOT OFF, default 0
        Parameters[65, 4] = 0; //TIME UNIT, Push-Pull, options 0=10ms, 1=1s, 2=min, default 0
        Parameters[65, 5] = 0; //DELAY TIMES, Push-Pull, options 0=10ms/10s/10min, 1=20ms/20s/20min, 2=30ms/30s/30min,... 249=1000ms/1000s/1000min, default 0
        Parameters[65, 7] = 0; //LOGIC, Push-Pull, options 0=MUX2, 1=AND, 2=OR, 3=XOR, 4=MUX2*MUX1, default 0
        // The push-pull output defaults to inverted, so SO2 starts as the negation of its timer
        // output.
        Parameters[65, 8] = 1; //INVERTER, Push-Pull, options 0=NO, 1=YES, default 1
        Parameters[68, 0] = 1; //TEACH-IN TRIMMERS, default 1
        // Used in place of the SSC1 setpoint 1 while trimmers are on (row 68 equals 1).
        Parameters[69, 0] = 565; //TRIMMER VALUE, default 565
        Parameters[70, 1] = 1; //ANALOG VALUE, options 0=NO, 1=YES, default 1
        Parameters[70, 2] = 1; //STAGE OUTPUT, options 0=NO, 1=YES, default 1
        Parameters[70, 3] = 1; //STAGE 2, options 0=NO, 1=YES, default 1
        Parameters[70, 4] = 0; //SSC1, options 0=NO, 1=YES, default 0
        Parameters[70, 5] = 0; //SSC2, options 0=NO, 1=YES, default 0
        Parameters[70, 6] = 0; //TA, options 0=NO, 1=YES, default 0
        Parameters[70, 7] = 0; //SC, options 0=NO, 1=YES, default 0
        Parameters[71, 0] = 0; //REQUEST ANALOG, default 0
        Parameters[72, 1] = 70; //TEMPERATURE HOT, default 70
        Parameters[72, 2] = -20; //TEMPERATURE COLD, default -20
        Parameters[74, 1] = 0; //OPERATING HOUR TIMER, default 0
        Parameters[74, 2] = 0; //LIFETIME, default 0
        Parameters[74, 3] = 0; //LOW TEMPERATURE TIMER, default 0
        Parameters[74, 4] = 0; //HIGH TEMPERATURE TIMER, default 0
        Parameters[75, 0] = 0; //RESET STATISTICS DATA, default 0
        Parameters[76, 0] = 0; //TEACH STATUS, default 0
        Parameters[77, 0] = 1; //ZERO POINT SELECTION, default 1
        Parameters[78, 0] = 1; //LED INDICATION, options 0=OFF, 1=NO SELECTION, 2=CH1 TIMER OR ALARM, default 1
        // The analog value is clipped to this value in SensorSignalProcessing.
        Parameters[79, 0] = 1500; //OPERATING RANGE SELECTION, options 800 or 1500, default 1500
        Parameters[80, 0] = 1; //HYSTERESIS MODE, options 0=MANUAL, 1=AUTO, default 1
        // These are overwritten every frame by SensorSSC1 from its set points.
        Parameters[81, 1] = 0; //AUTO HYSTERESIS VALUE SP1, default 0
        Parameters[81, 2] = 0; //AUTO HYSTERESIS VALUE SP2, default 0
        
        Parameters[201, 0] = 0; //DEVICE ACCESS LOCKS
        Parameters[202, 0] = 0; //INPUT DATA
        Parameters[203, 0] = 0; //OUTPUT DATA
        Parameters[204, 0] = 0; //OFFSET TIME
        Parameters[205, 0] = 0; //SENSOR POWER ON TIME
        Parameters[206, 0] = 0; //OUTPUT OVERLOAD
        Parameters[207, 0] = 0; //<RESERVED>
        Parameters[210, 0] = 0; //MANUFACTURING SPECIFIC PARAMETER
        Parameters[211, 0] = 0; //MANUFACTURING SPECIFIC PARAMETER
        Parameters[212, 0] = 0; //MANUFACTURING SPECIFIC PARAMETER
        Parameters[214, 0] = 0; //PNP OR NPN
    }

    // Update is called once per frame
    void Update()
    {
        //teach-in trimmers are switched off in point independent and window mode
        if (((int)Parameters[68, 0] == 1) || ((int)Parameters[68, 0] == 2))
        {
            // Setting row 68 to 0 is permanent. Trimmers stay off even after the mode changes
            // back.
            if ((int)Parameters[61, 2] == 2)
            {
                Parameters[68, 0] = 0;
            }
            if ((int)Parameters[61, 2] == 3)
            {
                Parameters[68, 0] = 0;
            }
        }
    }
}
