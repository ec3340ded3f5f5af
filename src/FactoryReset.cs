using UnityEngine;

/// <summary>
/// Puts the factory parameter table back and refreshes the parameter panel's fields.
/// </summary>
public class FactoryReset : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public GameObject PanelParms;

    public void ResetParametersToFactoryDefault()
    {
        // SensorParameterList.Awake writes the factory values.
        SensorScriptHolder.GetComponent<SensorParameterList>().Awake();
        PanelParms.GetComponent<SensorParametersController>().UpdateFields();
    }
}
