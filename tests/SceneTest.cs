using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a newly loaded scene and drives it with the start's console commands.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Scene.Load();
    }

    protected static string Run(params string[] Lines)
    {
        string Output = "";
        foreach (string Line in Lines)
        {
            Output += Program.Run(Line);
        }
        Assert.DoesNotContain("error", Output);
        return Output;
    }

    protected static SensorMainScript Sensor
    {
        get { return Engine.Find("SensorScriptHolder").GetComponent<SensorMainScript>(); }
    }

    protected static int Param(int Row, int Column)
    {
        return (int)Engine.Find("SensorScriptHolder").GetComponent<SensorParameterList>().Parameters[Row, Column];
    }

    protected static bool Shown(string Name)
    {
        return Engine.Find(Name).activeSelf;
    }

    protected static string TextOf(string Name)
    {
        return Engine.Find(Name).GetComponent<Text>().text;
    }

    protected static void Next(int Pages)
    {
        for (int i = 0; i < Pages; i++)
        {
            Run("call Tutorial NextPage");
        }
    }

    // The reading, then a few frames for it to run through the sensor.
    protected static void Light(int Value)
    {
        Run("set SensorScriptHolder ADC_VALUE " + Value, "wait 0.06");
    }
}
