/*
 * Update calls QOR_Run each frame. QOR_Run and UpdateParameters have empty bodies, so no state
 * changes.
 */
using UnityEngine;

public class SensorQoR : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    private void Start()
    {
    
    }

    // Update is called once per frame
    private void Update()
    {
        QOR_Run();
    }

    public void QOR_Run()
    {

    }

    public void UpdateParameters()
    {

    }
}
