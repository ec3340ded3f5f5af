using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on each parameter InputField and Dropdown and writes the control's value into the
/// parameter table at IndexNumber, SubIndexNumber.
/// </summary>
public class GuiParameterChange : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public int IndexNumber;
    public int SubIndexNumber;

    //Called from the Dropdown's On Value Changed and the InputField's On End Edit
    public void ParameterChanged()
    {
        int Value;

        if (GetComponent<Dropdown>() != null)
        {
            Value = GetComponent<Dropdown>().value;
        }
        // Text that is not a whole number leaves the parameter as it was.
        else if (!int.TryParse(GetComponent<InputField>().text, out Value))
        {
            return;
        }

        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[IndexNumber, SubIndexNumber] = Value;
    }
}
