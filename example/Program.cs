// The start: it loads the scene, runs one frame, then reads one command a line from standard
// input, standing in for the user's clicks and edits and for the screen.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scene.Load();
        string Line;
        while ((Line = Console.ReadLine()) != null)
        {
            Console.Write(Run(Line));
        }
    }

    // Runs one command and returns what it prints.
    public static string Run(string Line)
    {
        string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (Words.Length == 0 || Words[0].StartsWith("#"))
        {
            return "";
        }
        try
        {
            switch (Words[0])
            {
                case "wait":
                    int Frames = (int)Math.Round(double.Parse(Words[1], CultureInfo.InvariantCulture) / Engine.FrameTime);
                    for (int i = 0; i < Frames; i++)
                    {
                        Engine.Frame();
                    }
                    return "";
                case "call":
                    return Call(Find(Words[1]), Words[2], Words.Length > 3 ? Words[3] : null);
                case "set":
                    // The rest of the line is the value; none is an emptied field.
                    return Set(Find(Words[1]), Words[2], string.Join(" ", Words, 3, Words.Length - 3));
                case "show":
                    return Show(Find(Words[1]));
                case "param":
                    return Param(Words);
                default:
                    return "error: no command " + Words[0] + "\n";
            }
        }
        catch (Exception e)
        {
            return "error: " + e.Message + "\n";
        }
    }

    private static GameObject Find(string Name)
    {
        return Engine.Find(Name) ?? throw new Exception("no object named " + Name);
    }

    // A click or UI event: SendMessage on the object, the argument converted to the method's type.
    private static string Call(GameObject Target, string Method, string Argument)
    {
        foreach (Component Script in Target.Components)
        {
            MethodInfo Found = Engine.FindMethod(Script, Method, Argument == null ? 0 : 1);
            if (Found == null)
            {
                continue;
            }
            if (Argument == null)
            {
                Target.SendMessage(Method);
            }
            else
            {
                Target.SendMessage(Method, Convert.ChangeType(Argument, Found.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture));
            }
            return "";
        }
        throw new Exception("no method " + Method + " on " + Target.name);
    }

    // A user's edit of a public field or property; an InputField's edit ends with its onEndEdit.
    private static string Set(GameObject Target, string Member, string Value)
    {
        foreach (Component Script in Target.Components)
        {
            FieldInfo Field = Script.GetType().GetField(Member);
            PropertyInfo Property = Script.GetType().GetProperty(Member);
            if (Field != null)
            {
                Field.SetValue(Script, Convert.ChangeType(Value, Field.FieldType, CultureInfo.InvariantCulture));
            }
            else if (Property != null && Property.GetSetMethod() != null)
            {
                Property.SetValue(Script, Convert.ChangeType(Value, Property.PropertyType, CultureInfo.InvariantCulture));
            }
            else
            {
                continue;
            }
            if (Script is InputField Input)
            {
                Input.onEndEdit.Invoke(Input.text);
            }
            return "";
        }
        throw new Exception("no member " + Member + " on " + Target.name);
    }

    private static string Show(GameObject Target)
    {
        StringBuilder Text = new StringBuilder(Target.name + " active=" + Target.activeSelf + "\n");
        foreach (Component Script in Target.Components)
        {
            foreach (MemberInfo Member in Script.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                object Value = null;
                if (Member is FieldInfo Field)
                {
                    Value = Field.GetValue(Script);
                }
                if (Member is PropertyInfo Property && Property.GetIndexParameters().Length == 0)
                {
                    Value = Property.GetValue(Script);
                }
                if (Value is bool || Value is int || Value is float || Value is string)
                {
                    Text.Append(Script.GetType().Name + "." + Member.Name + "=" + Convert.ToString(Value, CultureInfo.InvariantCulture) + "\n");
                }
            }
        }
        return Text.ToString();
    }

    // One cell of the parameter table, written first where a value is given, as an IO-Link
    // master's parameter write would.
    private static string Param(string[] Words)
    {
        object[,] Parameters = Find("SensorScriptHolder").GetComponent<SensorParameterList>().Parameters;
        int Row = int.Parse(Words[1]);
        int Column = int.Parse(Words[2]);
        if (Words.Length > 3)
        {
            Parameters[Row, Column] = int.Parse(Words[3]);
        }
        return "param " + Row + " " + Column + " = " + Parameters[Row, Column] + "\n";
    }
}
