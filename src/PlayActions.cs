/*
 * Plays a scripted demonstration in which an on-screen hand moves over the UI and operates it,
 * with the steps chosen by TutorialPageNumber. PlayAction does not run the steps itself. It queues
 * them on iTween, each with a start delay read from DelayTimer, and every helper that queues a
 * move, a finger press or a timed call adds its own duration to that shared counter, so the next
 * step starts after it. Timed callbacks such as PressButton, the image switches, FadeOut and
 * SetPlayActionActive are named by string in onStart and fire when their delay runs out;
 * PressButton then calls into the sensor, parameter, settings and trimmer components. Choices that
 * depend on state, such as whether to connect first or which toggles to flip, are made when
 * PlayAction is called, not when the queued steps later run.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayActions : MonoBehaviour
{
    
    /// <summary>
    /// Four frames of the hand image. HandDown steps them 1→2→3→4 and HandUp steps them back
    /// 4→3→2→1; each switch turns one frame off and the next one on.
    /// </summary>
    public GameObject HandImg1;
    public GameObject HandImg2;
    public GameObject HandImg3;
    public GameObject HandImg4;
    /// <summary>
    /// The hand object that every position tween moves. iTween also sends the onStart callbacks to
    /// this object by name, so PressButton and the other private callbacks are reached through it.
    /// </summary>
    public GameObject thisObject;
    public GameObject FadeInOut;
    /// <summary>
    /// Selects the sequence PlayAction queues. Only 7, 8, 36, 38, 41, 42, 43 and 44 have steps; any
    /// other value plays just the move home, the fade and the end of the run.
    /// </summary>
    public int TutorialPageNumber;
    public GameObject MainScriptHolder;
    public GameObject SensorScriptHolder;
    public GameObject FactoryReset;
    public GameObject SchematicsController;

    /// <summary>
    /// Activated for the length of a run and deactivated when it ends, both through
    /// SetPlayActionActive.
    /// </summary>
    public GameObject UserBlockingObject;

    /// <summary>
    /// True from the start of PlayAction until the queued SetPlayActionActive(false) fires at the
    /// end of the timeline.
    /// </summary>
    public bool PlayActionActive;

    public Canvas canvas;
    public GameObject CanvasParameters;
    public GameObject ButtonController;
    public GameObject ButtonIOLink;
    public GameObject ButtonSensorParameters;
    public GameObject ProcessData;
    public GameObject ProcessDataBit0;
    public GameObject ProcessDataByte2;
    public GameObject ProcessDataByte4;
    public GameObject ProcessDataScript;
    public GameObject ProcessDataParameters;
    /// <summary>
    /// Object dragged along with the hand by MoveObjectTo. Its target positions are local and are
    /// not multiplied by the canvas scale factor, unlike the hand's.
    /// </summary>
    public GameObject BlueObject;
    public GameObject PanelParms;
    /// <summary>
    /// Dropdowns written directly by PressButton. The values written are option indices, so they
    /// depend on the order of each dropdown's options.
    /// </summary>
    public Dropdown ParamterSO1;
    public Dropdown ParameterRemote;
    public Dropdown ParameterSSC1Mode;
    public Dropdown ParameterOutput2;
    /// <summary>
    /// The four setpoint-line toggles. ShowSetpointLines compares them with the wanted states while
    /// queuing, and PressButton flips them when the queued clicks fire.
    /// </summary>
    public Toggle SSC1SP1;
    public Toggle SSC1SP2;
    public Toggle SSC2SP1;
    public Toggle SSC2SP2;
    public GameObject CanvasSettings;
    /// <summary>
    /// TrimmerButton carries the GuiTrimmerAdjust component that PressButton drives.
    /// TrimmerButtonLeft is only read: on page 36 its active state decides whether an open-trimmer
    /// click is queued first.
    /// </summary>
    public GameObject TrimmerButton; 
    public GameObject TrimmerButtonLeft;

    public GameObject PointingArrow;
    public GameObject PlayActionButtonText;


    /// <summary>
    /// Running schedule offset in seconds, used as the delay of the next queued tween. Each helper
    /// adds its own duration, so steps queued one after another also play one after another.
    /// </summary>
    private float DelayTimer;

    public GameObject DebugText;

    /// <summary>
    /// Queues the whole demonstration for the current page and returns at once; the steps play over
    /// the following seconds. Example for page 7 with the sensor already connected: home 0.01,
    /// pause to 1.01, ProcessData to 2.01, pause to 3.01, Byte2 to 4.01, finger down to 4.41 (Byte2
    /// pressed), up to 4.81, first drag to 9.61, pause to 10.61, second drag to 15.41, and the fade
    /// and release fire at 16.41.
    /// </summary>
    public void PlayAction()
    {
        // Snaps BlueObject to its local start position in 0.01 s with no delay, before any step is
        // queued.
        iTween.MoveTo(BlueObject, iTween.Hash("x", -462f, "y", -150f, "z", 0f, "islocal", true, "easeType", "easeInOutSine", "loopType", "none", "time", 0.01f));
        // Runs immediately rather than on the timeline, so the demonstration starts from factory
        // parameter values and not from whatever was set before.
        FactoryReset.GetComponent<FactoryReset>().ResetParametersToFactoryDefault();
        // Applied at once, turning the blocker on and changing the button text; the matching false
        // is queued at the end of the timeline.
        SetPlayActionActive(true);
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PushButtons", "onStartParams", "Home"));
        // From here every step is timed from zero, with each helper below adding its own duration.
        DelayTimer = 0;
        // A near-instant move to the home point, followed by a 1 s pause before the first page
        // step.
        MoveHandTo("Home", 0.01f);
        // The fade component is given 1 here; the queued FadeOut gives it 3 at the end of the run.
        FadeInOut.GetComponent<PlayActionFadeInOut>().Running = 1;
        DelayTimer += 1f;

        // Page 7: connect if needed, move over the process data, press Byte2, then drag BlueObject
        // up and back down.
        if (TutorialPageNumber == 7)
        {
            // Checked now, at queue time. If the sensor is already connected, the connect click is
            // left out of the timeline entirely and every later step starts about 1.8 s earlier.
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                // A tween used as a timer: it carries no coordinates and exists to fire
                // PressButton("ConnectToIOLink") at this point of the timeline, right after the
                // finger has finished going down.
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }

            MoveHandTo("ProcessData", 1f);
            DelayTimer += 1f;
            MoveHandTo("Byte2", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "Byte2"));
            HandUp();
            // The first drag moves the hand from (1150, 200) to (850, 420) while BlueObject goes
            // to local (-750, 18.26); the second starts where the first ended and brings the
            // object back down to y -150.
            MoveObjectTo(1150f, 200f, 850f, 420f, -750f, 18.26f);
            DelayTimer += 1;
            MoveObjectTo(850, 420f, 850f, 200f, -750f, -150f);
        }

        // Page 8: press Byte4, drag the object over Bit0, change SO1 in the process-data parameter
        // panel, close the window, and repeat the same drag.
        if (TutorialPageNumber == 8)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }

            // Byte4 is pressed as soon as the hand arrives; the Bit0 move follows without a click,
            // and only the drag after it starts from the fixed point (1150, 200).
            MoveHandTo("Byte4", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "Byte4"));
            HandUp();
            MoveHandTo("Bit0", 1f);
            DelayTimer += 1f;
            // Object goes up to local (-462, 38) and then back to (-462, -150), its snapped start
            // position.
            MoveObjectTo(1150f, 200f, 1150f, 420f, -462f, 38);
            DelayTimer += 1;
            MoveObjectTo(1150, 420f, 1150f, 200f, -462f, -150);
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("ProcessDataParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ProcessDataParameters"));
            HandUp();
            // The SO1 dropdown is flipped at press time between 0 and 1, so the repeated drag
            // below runs with the other setting.
            MoveHandTo("ParameterSO1Change", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSO1Change"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            MoveHandTo("Bit0", 1f);
            DelayTimer += 1f;
            MoveObjectTo(1150f, 200f, 1150f, 420f, -462f, 38);
            DelayTimer += 1;
            MoveObjectTo(1150, 420f, 1150f, 200f, -462f, -150);
        }

        // Page 36: set Remote to 1 and SSC1 mode to 1 in the parameter window, show only the SSC1
        // SP1 line, and turn the trimmer to the left for a while.
        if (TutorialPageNumber == 36)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            MoveHandTo("SpecificParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
            HandUp();
            MoveHandTo("ParameterRemoteChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_1"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("SSC1Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
            HandUp();
            MoveHandTo("ParameterSSC1ModeChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            // Wanted state: only SSC1 SP1 on. Clicks in the settings window are queued only for
            // toggles that differ, so nothing is added when they already match.
            ShowSetpointLines(true, false, false, false);
            // Read at queue time: the open-trimmer click is queued only if the trimmer's left
            // button is not already showing.
            if (!TrimmerButtonLeft.activeSelf)
            {
                MoveHandTo("TrimmerOpen", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "OpenTrimmer"));
                HandUp();
            }
            // TrimmerLeftDown fires with the finger down, the hold lasts 1 s plus the 0.4 s
            // HandUp, and TrimmerLeftUp fires after that, so the trimmer turns for about 1.4 s of
            // timeline.
            MoveHandTo("TrimmerLeft", 0.5f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TrimmerLeftDown"));
            DelayTimer += 1f;
            HandUp();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TrimmerLeftUp"));

        }

        // Page 38: set Remote to 2, SSC1 mode to 1 and Output2 to index 6, show the SSC1 SP1 line,
        // drag BlueObject into place and hold the teach-in button.
        if (TutorialPageNumber == 38)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            MoveHandTo("SpecificParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
            HandUp();
            MoveHandTo("ParameterRemoteChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_2"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("SSC1Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
            HandUp();
            MoveHandTo("ParameterSSC1ModeChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("Output2Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "Output2Parameters"));
            HandUp();
            MoveHandTo("ParameterOutput2Change", 1f);
            HandDown();
            // Output2 dropdown is set to option index 6.
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterOutput2Change_6"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            ShowSetpointLines(true, false, false, false);
            // The object is moved to local (-377, -13) before the teach-in button is pressed.
            MoveObjectTo(1150f, 200f, 1250f, 420f, -377, -13);
            MoveHandTo("TeachInButton", 1f);
            HandDown();
            // The press starts at time T; the finger stays down 4 s, the hand lifts over 0.4 s,
            // and TeachInButtonUp fires at T + 4.4.
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TeachInButtonDown"));
            DelayTimer += 4f;
            HandUp();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "TeachInButtonUp"));

        }

        // Page 41: set Remote to 0 and SSC1 mode to 1, show the SSC1 SP1 line, drag the object
        // into place and click Btn65, which triggers the SP1 single-value teach.
        if (TutorialPageNumber == 41)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            MoveHandTo("SpecificParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
            HandUp();
            MoveHandTo("ParameterRemoteChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("SSC1Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
            HandUp();
            MoveHandTo("ParameterSSC1ModeChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            ShowSetpointLines(true, false, false, false);
            MoveObjectTo(1150f, 200f, 1250f, 420f, -377, -13);
            MoveHandTo("Btn65", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn65"));
            HandUp();

        }

        // Page 42: same parameter setup as page 41, then two-value teach of SP1, with TP1 (Btn67)
        // taken at local (-377, -13) and TP2 (Btn68) after a second drag to (-664, 11.62).
        if (TutorialPageNumber == 42)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            MoveHandTo("SpecificParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
            HandUp();
            MoveHandTo("ParameterRemoteChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("SSC1Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
            HandUp();
            MoveHandTo("ParameterSSC1ModeChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_1"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            ShowSetpointLines(true, false, false, false);
            MoveObjectTo(1150f, 200f, 1250f, 420f, -377, -13);
            MoveHandTo("Btn67", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn67"));
            HandUp();
            // This drag starts from (1250, 450), not where the previous drag ended, so the hand
            // first travels there.
            MoveObjectTo(1250f, 450f, 950f, 420f, -664, 11.62f);
            MoveHandTo("Btn68", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn68"));
            HandUp();

        }

        // Page 43: SSC1 mode 2 and both SSC1 lines on, then single-value teach of SP1 (Btn65) at
        // the first object position and of SP2 (Btn66) at the second.
        if (TutorialPageNumber == 43)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            MoveHandTo("SpecificParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
            HandUp();
            MoveHandTo("ParameterRemoteChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("SSC1Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
            HandUp();
            MoveHandTo("ParameterSSC1ModeChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_2"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            ShowSetpointLines(true, true, false, false);
            MoveObjectTo(1150f, 200f, 1250f, 420f, -377, -13);
            MoveHandTo("Btn65", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn65"));
            HandUp();
            MoveObjectTo(1250f, 450f, 950f, 420f, -664, 11.62f);
            MoveHandTo("Btn66", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn66"));
            HandUp();

        }

        // Page 44: SSC1 mode 3 and both SSC1 lines on, then the four two-value teach points SP1
        // TP1, SP1 TP2, SP2 TP1 and SP2 TP2, with the object dragged to a new local position
        // before each.
        if (TutorialPageNumber == 44)
        {
            if (SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster == false)
            {
                MoveHandTo("ConnectToIOLinkButton", 1f);
                HandDown();
                iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ConnectToIOLink"));
                HandUp();
            }
            MoveHandTo("SensorParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SensorParameters"));
            HandUp();
            MoveHandTo("SpecificParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SpecificParameters"));
            HandUp();
            MoveHandTo("ParameterRemoteChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterRemoteChange_0"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("SSC1Parameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SSC1Parameters"));
            HandUp();
            MoveHandTo("ParameterSSC1ModeChange", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ParameterSSC1ModeChange_3"));
            HandUp();
            DelayTimer += 1f;
            MoveHandTo("CloseParameters", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseParameters"));
            HandUp();
            ShowSetpointLines(true, true, false, false);
            MoveObjectTo(1150f, 200f,1500f, 420f, -135, 11.62f);
            MoveHandTo("Btn67", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn67"));
            HandUp();
            // Each of these drags starts at the hand position where the previous one ended, so the
            // hand goes straight on without a detour.
            MoveObjectTo(1500f, 420f, 1200f, 420f, -429, 19);
            MoveHandTo("Btn68", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn68"));
            HandUp();
            MoveObjectTo(1200f, 420f, 1000f, 420f, -612, 36);
            MoveHandTo("Btn69", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn69"));
            HandUp();
            MoveObjectTo(1000f, 420f, 800f, 420f, -796, 38);
            MoveHandTo("Btn70", 1f);
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "ClickBtn70"));
            HandUp();
        }


        // One last second of pause, after which the fade and the release of the blocker fire at
        // the same delay.
        DelayTimer += 1f;
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "FadeOut"));
        // onStartParams false is passed as the bool argument of SetPlayActionActive, which hides
        // the blocker and restores the button text.
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "SetPlayActionActive", "onStartParams", false));

    }

    
    /// <summary>
    /// Drags BlueObject with the hand. Hand coordinates are canvas reference pixels multiplied by
    /// canvas.scaleFactor; the object coordinates are local and used as given. Example with
    /// scaleFactor 0.5 and DelayTimer T: the hand moves to (575, 100) from T to T+1, goes down by
    /// T+1.4, drags over 2 s to T+3.4, stays down until T+4.4, and is up at T+4.8.
    /// </summary>
    private void MoveObjectTo(float FingerFromXpos, float FingerFromYpos, float FingerXpos, float FingerYpos, float ObjectXpos, float ObjectYpos)
    {
        // Moves the hand to the drag start over 1 s.
        iTween.MoveTo(thisObject, iTween.Hash("x", FingerFromXpos * canvas.scaleFactor, "y", FingerFromYpos * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
        DelayTimer += 1;
        HandDown();
        // Hand and object start at the same delay and take the same 2 s with the same easing, so
        // the object stays under the finger.
        iTween.MoveTo(thisObject, iTween.Hash("x", FingerXpos * canvas.scaleFactor, "y", FingerYpos * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 2, "delay", DelayTimer));
        iTween.MoveTo(BlueObject, iTween.Hash("x", ObjectXpos, "y", ObjectYpos, "islocal", true, "easeType", "easeInOutSine", "loopType", "none", "time", 2, "delay", DelayTimer));
        // 3 s covers the 2 s drag plus a 1 s hold with the finger still down before HandUp.
        DelayTimer += 3f;
        HandUp();

    }
    /// <summary>
    /// Queues a move of the hand to a named spot, taking Speed seconds, and advances DelayTimer by
    /// Speed. Targets tied to scene objects use their world position as read now, at queue time;
    /// the others are fixed reference-pixel points scaled by canvas.scaleFactor, for example "Home"
    /// at scaleFactor 2 goes to (1920, 80).
    /// </summary>
    private void MoveHandTo(string WhereTo, float Speed)
    {
        if (WhereTo == "SensorParameters")
        {
            // The button position is read when the move is queued, so if the button moves before
            // the step plays, the hand still goes to the old spot.
            iTween.MoveTo(thisObject, iTween.Hash("x", ButtonSensorParameters.transform.position.x, "y", ButtonSensorParameters.transform.position.y, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ConnectToIOLinkButton")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", ButtonIOLink.transform.position.x, "y", ButtonIOLink.transform.position.y, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ProcessData")
        {
            // Aims 150 reference pixels below the ProcessData object; at scaleFactor 0.5 that is
            // 75 units below its position.
            iTween.MoveTo(thisObject, iTween.Hash("x", ProcessData.transform.position.x, "y", ProcessData.transform.position.y - (150f * canvas.scaleFactor), "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ProcessDataParameters")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 140f * canvas.scaleFactor, "y", 100 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }

        if (WhereTo == "SpecificParameters")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 140f * canvas.scaleFactor, "y", 400 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ParameterSO1Change")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 900f * canvas.scaleFactor, "y", 820 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ParameterRemoteChange")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1200f * canvas.scaleFactor, "y", 820 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "SSC1Parameters")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 440f * canvas.scaleFactor, "y", 400 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ParameterSSC1ModeChange")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 500f * canvas.scaleFactor, "y", 700 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "ParameterOutput2Change")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1300f * canvas.scaleFactor, "y", 780 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Output2Parameters")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1700f * canvas.scaleFactor, "y", 100 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "CloseParameters")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1860f * canvas.scaleFactor, "y", 1020 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "TeachInButton")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1725 * canvas.scaleFactor, "y", 980 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Btn65")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 650 * canvas.scaleFactor, "y", 120 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Btn66")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 650 * canvas.scaleFactor, "y", 40 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Btn67")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 950 * canvas.scaleFactor, "y", 120 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Btn68")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 950 * canvas.scaleFactor, "y", 40 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Btn69")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1300 * canvas.scaleFactor, "y", 120 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Btn70")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1300 * canvas.scaleFactor, "y", 40 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }


        if (WhereTo == "Bit0")
        {
            // Aims 80 reference pixels below the Bit0 object.
            iTween.MoveTo(thisObject, iTween.Hash("x", ProcessDataBit0.transform.position.x, "y", ProcessDataBit0.transform.position.y - (80f * canvas.scaleFactor), "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }

        if (WhereTo == "Byte2")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", ProcessDataByte2.transform.position.x, "y", ProcessDataByte2.transform.position.y, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }

        if (WhereTo == "Byte4")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", ProcessDataByte4.transform.position.x, "y", ProcessDataByte4.transform.position.y, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "TrimmerOpen")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1775 * canvas.scaleFactor, "y", 330 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "TrimmerLeft")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1675 * canvas.scaleFactor, "y", 330 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }
        if (WhereTo == "Home")
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 960f * canvas.scaleFactor, "y", 40f * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", Speed, "delay", DelayTimer));
        }



        // Added even when WhereTo matched no name, so an unknown name becomes a silent pause of
        // Speed seconds with no move.
        DelayTimer += Speed;
    }
    /// <summary>
    /// Timed callback fired by iTween when a queued timer starts; it runs the real UI action for
    /// the given name at that moment and reads current state then, not at queue time. Names must
    /// match those used in PlayAction and ShowSetpointLines exactly; an unmatched name does
    /// nothing, and since all names are distinct at most one branch runs.
    /// </summary>
    private void PressButton(string WichButtonToPress)
    {
        if (WichButtonToPress == "ConnectToIOLink")
        {
            // Connects to the master; on the timeline this happens only when the sensor was not
            // connected at queue time.
            MainScriptHolder.GetComponent<MainScript>().ConnectToIOLinkMaster();
        }

        if (WichButtonToPress == "Byte2")
        {
            // Selects the process-data hex field with the given number, 2 here and 4 for Byte4.
            ProcessDataScript.GetComponent<IOLinkProcessData>().HexFieldClicked(2);
        }

        if (WichButtonToPress == "Byte4")
        {
            ProcessDataScript.GetComponent<IOLinkProcessData>().HexFieldClicked(4);
        }

        if (WichButtonToPress == "SensorParameters")
        {
            CanvasParameters.GetComponent<InfoBoxShowHide>().ShowInfoBox();
        }
        if (WichButtonToPress == "ProcessDataParameters")
        {
            // The panel numbers 12, 11, 0 and 10 passed to ShowPanel in these branches must stay
            // in step with the step names that request them.
            PanelParms.GetComponent<SensorParametersController>().ShowPanel(12);
        }
        if (WichButtonToPress == "SpecificParameters")
        {
            PanelParms.GetComponent<SensorParametersController>().ShowPanel(11);
        }
        if (WichButtonToPress == "SSC1Parameters")
        {
            PanelParms.GetComponent<SensorParametersController>().ShowPanel(0);
        }
        if (WichButtonToPress == "ParameterSO1Change")
        {
            // Flips between 0 and 1, with any other index going to 1; for example a value of 2
            // becomes 1.
            if (ParamterSO1.value == 1)
            {
                ParamterSO1.value = 0;
            }
            else
            {
                ParamterSO1.value = 1;
            }
        }
        if (WichButtonToPress == "ParameterRemoteChange_0")
        {
            // Sets an absolute option index rather than flipping. Assigning Dropdown.value fires
            // its onValueChanged when the value actually changes, so the same handlers run as for
            // a user choice.
            ParameterRemote.value = 0;
        }
        if (WichButtonToPress == "ParameterRemoteChange_1")
        {
            ParameterRemote.value = 1;
        }
        if (WichButtonToPress == "ParameterRemoteChange_2")
        {
            ParameterRemote.value = 2;
        }
        if (WichButtonToPress == "ParameterSSC1ModeChange_1")
        {
            ParameterSSC1Mode.value = 1;
        }
        if (WichButtonToPress == "ParameterSSC1ModeChange_2")
        {
            ParameterSSC1Mode.value = 2;
        }
        if (WichButtonToPress == "ParameterSSC1ModeChange_3")
        {
            ParameterSSC1Mode.value = 3;
        }
        if (WichButtonToPress == "Output2Parameters")
        {
            PanelParms.GetComponent<SensorParametersController>().ShowPanel(10);
        }
        if (WichButtonToPress == "ParameterOutput2Change_6")
        {
            ParameterOutput2.value = 6;
        }
        if (WichButtonToPress == "CloseParameters")
        {
            CanvasParameters.GetComponent<InfoBoxShowHide>().HideInfoBox();
        }
        if (WichButtonToPress == "OpenSettings")
        {
            CanvasSettings.GetComponent<InfoBoxShowHide>().ShowInfoBox();
        }
        if (WichButtonToPress == "CloseSettings")
        {
            CanvasSettings.GetComponent<InfoBoxShowHide>().HideInfoBox();

        }
        // Each of these four branches flips one toggle. Assigning Toggle.isOn fires onValueChanged
        // when the state changes, so the setpoint line responds as if clicked.
        if (WichButtonToPress == "SettingSSC1SP1")
        {
            if(SSC1SP1.isOn == true)
            {
                SSC1SP1.isOn = false;
            }
            else
            {
                SSC1SP1.isOn = true;
            }

        }
        if (WichButtonToPress == "SettingSSC1SP2")
        {
            if (SSC1SP2.isOn == true)
            {
                SSC1SP2.isOn = false;
            }
            else
            {
                SSC1SP2.isOn = true;
            }
        }
        if (WichButtonToPress == "SettingSSC2SP1")
        {
            if (SSC2SP1.isOn == true)
            {
                SSC2SP1.isOn = false;
            }
            else
            {
                SSC2SP1.isOn = true;
            }
        }
        if (WichButtonToPress == "SettingSSC2SP2")
        {
            if (SSC2SP2.isOn == true)
            {
                SSC2SP2.isOn = false;
            }
            else
            {
                SSC2SP2.isOn = true;
            }
        }
        // Toggles the trimmer buttons' visibility; it is queued only when TrimmerButtonLeft was
        // inactive at queue time.
        if (WichButtonToPress == "OpenTrimmer")
        {
            TrimmerButton.GetComponent<GuiTrimmerAdjust>().ToggleButtonsVisibility();
        }
        if (WichButtonToPress == "TrimmerLeftDown")
        {
            // Direction is set before rotation starts; rotation continues until TrimmerLeftUp sets
            // IsRotating back to false.
            TrimmerButton.GetComponent<GuiTrimmerAdjust>().RotatingDirection = false;
            TrimmerButton.GetComponent<GuiTrimmerAdjust>().IsRotating = true;
        }
        if (WichButtonToPress == "TrimmerLeftUp")
        {
            TrimmerButton.GetComponent<GuiTrimmerAdjust>().IsRotating = false;
        }
        if (WichButtonToPress == "TeachInButtonDown")
        {
            // The true and false calls bracket the hold of the teach-in button, 4.4 s apart on
            // page 38.
            SchematicsController.GetComponent<SchematicsController>().ButtonHighPressed(true);
        }
        if (WichButtonToPress == "TeachInButtonUp")
        {
            SchematicsController.GetComponent<SchematicsController>().ButtonHighPressed(false);
        }
        // Btn65 to Btn70 call the six SensorTeach methods: single-value teach of SP1 and SP2, then
        // TP1 and TP2 of the two-value teach for SP1 and for SP2.
        if (WichButtonToPress == "ClickBtn65")
        {
            SensorScriptHolder.GetComponent<SensorTeach>().SP1SingleValueTeach();
        }
        if (WichButtonToPress == "ClickBtn66")
        {
            SensorScriptHolder.GetComponent<SensorTeach>().SP2SingleValueTeach();
        }
        if (WichButtonToPress == "ClickBtn67")
        {
            SensorScriptHolder.GetComponent<SensorTeach>().SP1TwoValueTeachTP1();
        }
        if (WichButtonToPress == "ClickBtn68")
        {
            SensorScriptHolder.GetComponent<SensorTeach>().SP1TwoValueTeachTP2();
        }
        if (WichButtonToPress == "ClickBtn69")
        {
            SensorScriptHolder.GetComponent<SensorTeach>().SP2TwoValueTeachTP1();
        }
        if (WichButtonToPress == "ClickBtn70")
        {
            SensorScriptHolder.GetComponent<SensorTeach>().SP2TwoValueTeachTP2();
        }

    }
    /// <summary>
    /// Called directly at the start of PlayAction and by an iTween callback at the end, which
    /// passes false as a boxed bool.
    /// </summary>
    private void SetPlayActionActive(bool SetStatus)
    {
        PlayActionActive = SetStatus;
        if (PlayActionActive == true)
        {
            UserBlockingObject.SetActive(true);
            PlayActionButtonText.GetComponent<Text>().text = "... PLAYING ...";
        }
        else
        {
            UserBlockingObject.SetActive(false);
            PlayActionButtonText.GetComponent<Text>().text = "PLAY ACTION";
        }

    }
    /// <summary>
    /// Queues the three frame switches that lower the finger, 0.1 s apart and starting 0.1 s after
    /// the current DelayTimer. Example: DelayTimer 2.0 gives switches at 2.1, 2.2 and 2.3 and
    /// leaves DelayTimer at 2.4, so a press queued next fires once frame 4 is showing.
    /// </summary>
    private void HandDown()
    {
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer + 0.1f, "onStart", "ImageSwitch1to2"));
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer + 0.2f, "onStart", "ImageSwitch2to3"));
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer + 0.3f, "onStart", "ImageSwitch3to4"));
        DelayTimer += 0.4f;
    }

    /// <summary>
    /// Mirror of HandDown: the frames go 4→3→2→1 at +0.1, +0.2 and +0.3 s, and DelayTimer advances
    /// by 0.4 s.
    /// </summary>
    private void HandUp()
    {
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer + 0.1f, "onStart", "ImageSwitch4to3"));
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer + 0.2f, "onStart", "ImageSwitch3to2"));
        iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer + 0.3f, "onStart", "ImageSwitch2to1"));
        DelayTimer += 0.4f;
    }
    private void HandClick()
    {
        HandDown();
        HandUp();
    }

    /// <summary>
    /// Each switch only deactivates one named frame and activates the next, so the frames stay
    /// consistent only when the switches fire in the order HandDown and HandUp queue them.
    /// </summary>
    private void ImageSwitch1to2()
    {
        HandImg1.SetActive(false);
        HandImg2.SetActive(true);
    }
    private void ImageSwitch2to3()
    {
        HandImg2.SetActive(false);
        HandImg3.SetActive(true);
    }
    private void ImageSwitch3to4()
    {
        HandImg3.SetActive(false);
        HandImg4.SetActive(true);
    }
    private void ImageSwitch4to3()
    {
        HandImg4.SetActive(false);
        HandImg3.SetActive(true);
    }
    private void ImageSwitch3to2()
    {
        HandImg3.SetActive(false);
        HandImg2.SetActive(true);
    }
    private void ImageSwitch2to1()
    {
        HandImg2.SetActive(false);
        HandImg1.SetActive(true);
    }

    /// <summary>
    /// Queued callback that gives the fade component 3 at the end of the run, at the same moment as
    /// the release.
    /// </summary>
    private void FadeOut()
    {
        FadeInOut.GetComponent<PlayActionFadeInOut>().Running = 3;
    }
    private void ShowHideArrow(string WhatToDo)
    {
        if (WhatToDo == "ShowArrow")
        {
            PointingArrow.SetActive(true);
        }
        if (WhatToDo == "HideArrow")
        {
            PointingArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Queues the settings-window clicks that bring the four setpoint toggles to the wanted states.
    /// The current states are read now, at queue time. Example: asking for (true, false, false,
    /// false) while all four are off queues open settings, one click on SSC1 SP1, and close; if all
    /// already match, nothing is queued and DelayTimer is unchanged.
    /// </summary>
    private void ShowSetpointLines(bool SSC1_SP1, bool SSC1_SP2, bool SSC2_SP1, bool SSC2_SP2)
    {
        // The settings window is opened only if at least one toggle differs.
        if (SSC1SP1.isOn != SSC1_SP1 || SSC1SP2.isOn != SSC1_SP2 || SSC2SP1.isOn != SSC2_SP1 || SSC2SP2.isOn != SSC2_SP2)
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1700f * canvas.scaleFactor, "y", 50 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
            DelayTimer += 1f;
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "OpenSettings"));
            HandUp();
        }
        if (SSC1SP1.isOn != SSC1_SP1)
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1000f * canvas.scaleFactor, "y", 750 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
            DelayTimer += 1f;
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC1SP1"));
            HandUp();
            // Half a second of extra pause after each toggle click before the next step.
            DelayTimer += 0.5f;
        }
        if (SSC1SP2.isOn != SSC1_SP2)
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1000f * canvas.scaleFactor, "y", 650 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
            DelayTimer += 1f;
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC1SP2"));
            HandUp();
            DelayTimer += 0.5f;
        }
        if (SSC2SP1.isOn != SSC2_SP1)
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1000f * canvas.scaleFactor, "y", 550 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
            DelayTimer += 1f;
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC2SP1"));
            HandUp();
            DelayTimer += 0.5f;
        }
        if (SSC2SP2.isOn != SSC2_SP2)
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1000f * canvas.scaleFactor, "y", 450 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
            DelayTimer += 1f;
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "SettingSSC2SP2"));
            HandUp();
            DelayTimer += 0.5f;
        }
        // Same test as above. No toggle changes while these steps are queued, because the clicks
        // only happen when the callbacks fire later, so the window is closed exactly when it was
        // opened.
        if (SSC1SP1.isOn != SSC1_SP1 || SSC1SP2.isOn != SSC1_SP2 || SSC2SP1.isOn != SSC2_SP1 || SSC2SP2.isOn != SSC2_SP2)
        {
            iTween.MoveTo(thisObject, iTween.Hash("x", 1500f * canvas.scaleFactor, "y", 850 * canvas.scaleFactor, "easeType", "easeInOutSine", "loopType", "none", "time", 1, "delay", DelayTimer));
            DelayTimer += 1f;
            HandDown();
            iTween.MoveTo(thisObject, iTween.Hash("time", 0.1f, "delay", DelayTimer, "onStart", "PressButton", "onStartParams", "CloseSettings"));
            HandUp();
        }

    }


}
