using UnityEngine;

/// <summary>
/// Every field is declared, but no logic runs in this component.
/// </summary>
public class SensorDustAlarm : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private bool DA1, DA2, SSC1, SSC2, SSC1SAFE_STATUS, SSC2SAFE_STATUS;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
