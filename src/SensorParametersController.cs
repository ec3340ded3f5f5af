/*
 * Shows one parameter panel at a time and fills its input fields and dropdowns from the parameter
 * table on SensorScriptHolder, refreshing them at start and whenever a panel is shown.
 */
using UnityEngine;

public class SensorParametersController : MonoBehaviour
{

    public GameObject SensorScriptHolder;
    public GameObject[] Panels;
    public UnityEngine.UI.InputField[] GuiInputFields;
    public UnityEngine.UI.Dropdown[] GuiDropdownFields;
   
    void Start()
    {
        UpdateFields();

    }

   

    /// <summary>
    /// Hides every panel, refreshes all fields, then shows the requested one.
    /// </summary>
    public void ShowPanel(int PanelNumber)
    {
        

        foreach (GameObject panel in Panels)
        {
            panel.SetActive(false);
        }

        UpdateFields();
        Panels[PanelNumber].SetActive(true);

    }


    /// <summary>
    /// Each control's GuiParameterChange gives the table row and column; values are cast to int, so
    /// input fields show whole numbers and dropdowns take the value as their selected option index.
    /// </summary>
    public void UpdateFields()
    {
        int IndNum;
        int SubIndNum;
        int Value;

       
           foreach (UnityEngine.UI.InputField IF in GuiInputFields)
        
        {
        
            IndNum = IF.GetComponent<GuiParameterChange>().IndexNumber;
        

            SubIndNum = IF.GetComponent<GuiParameterChange>().SubIndexNumber;
        

            Value = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[IndNum, SubIndNum];

            IF.text = Value.ToString();
        }
       

        foreach (UnityEngine.UI.Dropdown DD in GuiDropdownFields)
        {

            IndNum = DD.GetComponent<GuiParameterChange>().IndexNumber;


            SubIndNum = DD.GetComponent<GuiParameterChange>().SubIndexNumber;


            Value = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[IndNum, SubIndNum];

            DD.value = Value;
        }
    }
}
