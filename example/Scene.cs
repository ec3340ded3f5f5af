// The scene, as a Unity scene would hold it: the GameObjects that the scripts reference, each named
// after the field that holds it, their components and the public fields that the scripts read.
// Objects are blank: no art. The scene has no optics either: the light reading is given with
// `set SensorScriptHolder ADC_VALUE N`, and the blue target's moves are drawn, not measured.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Load builds the whole scene: it resets the engine, creates each object with its components,
/// hands each script the objects it reads, and ends with one frame so that Awake and Start have run
/// on active objects before the first command.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Kept as a field because ParameterField hands it to every GuiParameterChange; Load sets it
    /// before the first ParameterField call.
    /// </summary>
    private static GameObject Sensor;

    public static void Load()
    {
        // Without the reset, a second Load would keep the old objects, and Engine.Find, which
        // returns the first object of a name, would still find them.
        Engine.Reset();

        // The sensor comes first, so the parameter table is filled before any script reads it.
        Sensor = Add("SensorScriptHolder");
        // Engine.Frame calls Awake in the order the components were added, and all Awakes before
        // any Start, so these two awake before the scripts added after them.
        Sensor.AddComponent<SensorMainScript>();
        Sensor.AddComponent<SensorParameterList>();
        // Each sensor script type is added once, so GetComponent on the holder, which returns the
        // first match, finds exactly this instance.
        Sensor.AddComponent<SensorSignalProcessing>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorSSC1>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorSSC2>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorChannel1>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorChannel2>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorOutput1>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorOutput2>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorTemperatureAlarm>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorLEDController>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorTeach>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorDustAlarm>().SensorScriptHolder = Sensor;
        Sensor.AddComponent<SensorQoR>().SensorScriptHolder = Sensor;

        GameObject Main = Add("MainScriptHolder");
        MainScript MainScript = Main.AddComponent<MainScript>();
        GameObject SchematicsObject = Add("SchematicsController");
        SchematicsController Schematics = SchematicsObject.AddComponent<SchematicsController>();
        Schematics.MainScriptHolder = Main;
        Schematics.SensorScriptHolder = Sensor;
        // Fill runs after MainScriptHolder and SensorScriptHolder are set, so it skips those two
        // and gives only the remaining empty GameObject fields active blank children of
        // SchematicsController.
        Fill(Schematics, SchematicsObject, true);
        MainScript.SensorScriptHolder = Sensor;
        MainScript.SchematicsController = SchematicsObject;

        GameObject ThermometerObject = Add("Thermometer");
        ThermometerScript Thermometer = ThermometerObject.AddComponent<ThermometerScript>();
        Thermometer.MainScriptHolder = Main;
        Thermometer.SensorScriptHolder = Sensor;
        Fill(Thermometer, ThermometerObject, true);

        GameObject LinesObject = Add("SetpointLines");
        ShowSetpointLines Lines = LinesObject.AddComponent<ShowSetpointLines>();
        // Unlike the blank objects of SchematicsController and Thermometer, these start inactive.
        Fill(Lines, LinesObject, false);

        // The parameter box: PanelParms with the panels 0 to 12 and the parameter fields.
        GameObject CanvasParameters = Add("CanvasParameters", null, false);
        // CanvasParameters starts inactive, and activeInHierarchy follows the parents, so nothing
        // under it, PanelParms and its controller included, gets Awake, Start or Update until the
        // box is shown; SendMessage still reaches InfoBoxShowHide on the hidden box.
        CanvasParameters.AddComponent<InfoBoxShowHide>();
        GameObject PanelParms = Add("PanelParms", CanvasParameters);
        SensorParametersController Controller = PanelParms.AddComponent<SensorParametersController>();
        Controller.SensorScriptHolder = Sensor;
        Controller.Panels = new GameObject[13];
        for (int i = 0; i < 13; i++)
        {
            // Only Panel0 starts active; the other twelve are inactive children of PanelParms.
            Controller.Panels[i] = Add("Panel" + i, PanelParms, i == 0);
        }
        // The order matters: Load later hands GuiDropdownFields[0] to PlayActions as ParamterSO1,
        // [1] as ParameterRemote, and so on. Each field writes the table cell given by its last
        // two numbers, row then column; for ParameterSSC1Mode that is Parameters[61, 2].
        Controller.GuiDropdownFields = new Dropdown[]
        {
            ParameterDropdown("ParamterSO1", Controller.Panels[12], 70, 2),
            ParameterDropdown("ParameterRemote", Controller.Panels[11], 68, 0),
            ParameterDropdown("ParameterSSC1Mode", Controller.Panels[0], 61, 2),
            ParameterDropdown("ParameterOutput2", Controller.Panels[10], 65, 1),
        };
        // Both input fields sit on Panel0 and write row 60, SP1 to column 1 and SP2 to column 2.
        Controller.GuiInputFields = new InputField[]
        {
            ParameterInputField("ParameterSSC1SP1", Controller.Panels[0], 60, 1),
            ParameterInputField("ParameterSSC1SP2", Controller.Panels[0], 60, 2),
        };

        // The settings box with the setpoint toggles.
        GameObject CanvasSettings = Add("CanvasSettings", null, false);
        CanvasSettings.AddComponent<InfoBoxShowHide>();
        // Each toggle starts off; setting isOn to the other value, as `set SSC1SP1 isOn True`
        // does, calls the matching ShowSetpointLines handler with the new value.
        Toggle SSC1SP1 = SettingToggle("SSC1SP1", CanvasSettings, Lines.ShowHideSetpointLineSSC1SP1);
        Toggle SSC1SP2 = SettingToggle("SSC1SP2", CanvasSettings, Lines.ShowHideSetpointLineSSC1SP2);
        Toggle SSC2SP1 = SettingToggle("SSC2SP1", CanvasSettings, Lines.ShowHideSetpointLineSSC2SP1);
        Toggle SSC2SP2 = SettingToggle("SSC2SP2", CanvasSettings, Lines.ShowHideSetpointLineSSC2SP2);

        // The process-data view.
        GameObject ProcessData = Add("ProcessData");
        GameObject ProcessDataScript = Add("ProcessDataScript");
        IOLinkProcessData ProcessDataView = ProcessDataScript.AddComponent<IOLinkProcessData>();
        ProcessDataView.SensorScriptHolder = Sensor;
        // IOLinkProcessData's Update writes ProcessDataBytes[0] to [3] and ProcessDataBits[0] to
        // [7], so the arrays need these lengths. Entry i of the bytes is named
        // ProcessDataByte(i+1), so [1] is ProcessDataByte2.
        ProcessDataView.ProcessDataBytes = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            ProcessDataView.ProcessDataBytes[i] = Add("ProcessDataByte" + (i + 1), ProcessData).AddComponent<Text>();
        }
        ProcessDataView.ProcessDataBits = new Text[8];
        for (int i = 0; i < 8; i++)
        {
            ProcessDataView.ProcessDataBits[i] = Add("ProcessDataBit" + i, ProcessData).AddComponent<Text>();
        }

        GameObject TrimmerButton = Add("TrimmerButton");
        GuiTrimmerAdjust Trimmer = TrimmerButton.AddComponent<GuiTrimmerAdjust>();
        Trimmer.SensorScriptHolder = Sensor;
        // Both trimmer buttons become inactive children of TrimmerButton; this has to come before
        // PlayActions is given TrimmerButtonLeft below.
        Fill(Trimmer, TrimmerButton, false);

        GameObject FactoryResetObject = Add("FactoryReset");
        FactoryReset Reset = FactoryResetObject.AddComponent<FactoryReset>();
        Reset.SensorScriptHolder = Sensor;
        // FactoryReset refreshes the fields through the SensorParametersController on PanelParms,
        // so it needs this object.
        Reset.PanelParms = PanelParms;

        GameObject FadeInOut = Add("FadeInOut");
        // Alpha 0 leaves the fade overlay fully transparent at the start.
        FadeInOut.AddComponent<CanvasGroup>().alpha = 0;
        FadeInOut.AddComponent<PlayActionFadeInOut>();

        // The tutorial: its first two children are the languages, each with 45 pages.
        GameObject TutorialObject = Add("Tutorial");
        TutorialTextChange Tutorial = TutorialObject.AddComponent<TutorialTextChange>();
        for (int Language = 0; Language < 2; Language++)
        {
            GameObject Pages = Add("Language" + Language, TutorialObject);
            for (int Page = 1; Page <= 45; Page++)
            {
                // Only page 1 of Language0 starts active; every other page, all of Language1's
                // included, starts hidden. The names run from Language0Page1 to Language1Page45.
                Add("Language" + Language + "Page" + Page, Pages, Language == 0 && Page == 1);
            }
        }
        Tutorial.PagesWithPlayAction = new List<bool>();
        for (int Page = 1; Page <= 45; Page++)
        {
            // Entry Page - 1 marks whether that page has a play action; page 7, for example, sets
            // entry 6 to true, and 45 entries are added, one per page.
            Tutorial.PagesWithPlayAction.Add(Array.IndexOf(new int[] { 7, 8, 36, 38, 41, 42, 43, 44 }, Page) >= 0);
        }
        Tutorial.MainScriptHolder = Main;
        // PageOfPage, PlayActionButton and PlayActionScript are set before Fill, so Fill leaves
        // them as they are.
        Tutorial.PageOfPage = Add("PageOfPage", TutorialObject);
        Tutorial.PageOfPage.AddComponent<Text>();
        Tutorial.PlayActionButton = Add("PlayActionButton", TutorialObject);
        GameObject PlayActionButtonText = Add("PlayActionButtonText", Tutorial.PlayActionButton);
        PlayActionButtonText.AddComponent<Text>().text = "PLAY ACTION";

        // The hand that plays the demonstrations.
        GameObject PlayActionScript = Add("PlayActionScript");
        PlayActions Play = PlayActionScript.AddComponent<PlayActions>();
        Tutorial.PlayActionScript = PlayActionScript;
        // Fill for Tutorial waits until PlayActionScript is assigned; called earlier, it would
        // give that field a blank object instead.
        Fill(Tutorial, TutorialObject, false);
        Play.thisObject = PlayActionScript;
        Play.HandImg1 = Add("HandImg1", PlayActionScript);
        // Only the first hand image starts active.
        Play.HandImg2 = Add("HandImg2", PlayActionScript, false);
        Play.HandImg3 = Add("HandImg3", PlayActionScript, false);
        Play.HandImg4 = Add("HandImg4", PlayActionScript, false);
        Play.FadeInOut = FadeInOut;
        Play.MainScriptHolder = Main;
        Play.SensorScriptHolder = Sensor;
        Play.FactoryReset = FactoryResetObject;
        Play.SchematicsController = SchematicsObject;
        Play.canvas = Add("canvas").AddComponent<Canvas>();
        Play.CanvasParameters = CanvasParameters;
        Play.ProcessData = ProcessData;
        // ProcessDataBits[0] is bit 0, ProcessDataBytes[1] is Byte2 and ProcessDataBytes[3] is
        // Byte4.
        Play.ProcessDataBit0 = ProcessDataView.ProcessDataBits[0].gameObject;
        Play.ProcessDataByte2 = ProcessDataView.ProcessDataBytes[1].gameObject;
        Play.ProcessDataByte4 = ProcessDataView.ProcessDataBytes[3].gameObject;
        Play.ProcessDataScript = ProcessDataScript;
        Play.PanelParms = PanelParms;
        Play.ParamterSO1 = Controller.GuiDropdownFields[0];
        Play.ParameterRemote = Controller.GuiDropdownFields[1];
        Play.ParameterSSC1Mode = Controller.GuiDropdownFields[2];
        Play.ParameterOutput2 = Controller.GuiDropdownFields[3];
        Play.SSC1SP1 = SSC1SP1;
        Play.SSC1SP2 = SSC1SP2;
        Play.SSC2SP1 = SSC2SP1;
        Play.SSC2SP2 = SSC2SP2;
        Play.CanvasSettings = CanvasSettings;
        Play.TrimmerButton = TrimmerButton;
        Play.TrimmerButtonLeft = Trimmer.TrimmerButtonLeft;
        Play.PlayActionButtonText = PlayActionButtonText;
        // With no parent, the fields that PlayActions still has empty become active root objects.
        Fill(Play, null, true);
        // If UserBlockingObject was still empty, the Fill above gave it its object, so it can only
        // be hidden after that call; the scene starts with it inactive.
        Play.UserBlockingObject.SetActive(false);

        // One frame, so that every Start has run.
        Engine.Frame();
    }

    private static GameObject Add(string Name, GameObject Parent = null, bool Active = true)
    {
        // The constructor adds the object to Engine.Objects, so every object made here can be
        // found by name.
        GameObject Object = new GameObject(Name);
        if (Parent != null)
        {
            Object.transform.parent = Parent.transform;
        }
        // An object under an inactive parent stays inactive in the hierarchy whatever its own
        // flag, so Active matters only when all of its parents are active.
        Object.SetActive(Active);
        return Object;
    }

    // Every GameObject field still empty gets a blank object named after the field.
    private static void Fill(Component Script, GameObject Parent, bool Active)
    {
        // Only fields declared as GameObject count; Text, Dropdown or Canvas fields are left
        // alone. For GuiTrimmerAdjust, SensorScriptHolder is already set and skipped, while
        // TrimmerButtonLeft and TrimmerButtonRight get objects of those names.
        foreach (FieldInfo Field in Script.GetType().GetFields())
        {
            if (Field.FieldType == typeof(GameObject) && Field.GetValue(Script) == null)
            {
                Field.SetValue(Script, Add(Field.Name, Parent, Active));
            }
        }
    }

    private static GuiParameterChange ParameterField(string Name, GameObject Panel, int Index, int SubIndex)
    {
        // Reads the static Sensor, so Load must set it first.
        GuiParameterChange Change = Add(Name, Panel).AddComponent<GuiParameterChange>();
        Change.SensorScriptHolder = Sensor;
        Change.IndexNumber = Index;
        Change.SubIndexNumber = SubIndex;
        return Change;
    }

    private static Dropdown ParameterDropdown(string Name, GameObject Panel, int Index, int SubIndex)
    {
        GuiParameterChange Change = ParameterField(Name, Panel, Index, SubIndex);
        Dropdown Field = Change.gameObject.AddComponent<Dropdown>();
        // The listener ignores the new value, since ParameterChanged reads Dropdown.value itself;
        // setting the dropdown to its current value fires nothing, so the table cell is not
        // written.
        Field.onValueChanged.AddListener(Value => Change.ParameterChanged());
        return Field;
    }

    private static InputField ParameterInputField(string Name, GameObject Panel, int Index, int SubIndex)
    {
        GuiParameterChange Change = ParameterField(Name, Panel, Index, SubIndex);
        InputField Field = Change.gameObject.AddComponent<InputField>();
        // Program.Set invokes onEndEdit after changing an InputField member, so a `set` on this
        // field writes the table; text that is not a whole number leaves the cell unchanged.
        Field.onEndEdit.AddListener(Text => Change.ParameterChanged());
        return Field;
    }

    private static Toggle SettingToggle(string Name, GameObject Box, Action<bool> Handler)
    {
        Toggle Setting = Add(Name, Box).AddComponent<Toggle>();
        Setting.onValueChanged.AddListener(Handler);
        return Setting;
    }
}
