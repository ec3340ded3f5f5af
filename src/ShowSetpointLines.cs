/*
 * Shows or hides four setpoint markers, each made of a line and a color box, and keeps a shared
 * background graphic visible only while at least one color box is active. Every toggle method sets
 * both objects of its pair to the same state and then calls UpdateBackgroundGraphic.
 */
using UnityEngine;

public class ShowSetpointLines : MonoBehaviour
{

    public GameObject SetpointLineSSC1SP1;
    public GameObject SetpointLineSSC1SP2;
    public GameObject SetpointLineSSC2SP1;
    public GameObject SetpointLineSSC2SP2;

    public GameObject SetpointColorBoxSSC1SP1;
    public GameObject SetpointColorBoxSSC1SP2;
    public GameObject SetpointColorBoxSSC2SP1;
    public GameObject SetpointColorBoxSSC2SP2;

    public GameObject BackgroundGraphic;

    /// <summary>
    /// Status true shows the pair and false hides it; the background check must run after the box
    /// changes because it reads the boxes' own active flags.
    /// </summary>
    public void ShowHideSetpointLineSSC1SP1(bool Status)
    {
        if (Status)
        {
            SetpointLineSSC1SP1.SetActive(true);
            SetpointColorBoxSSC1SP1.SetActive(true);
        }
        else
        {
            SetpointLineSSC1SP1.SetActive(false);
            SetpointColorBoxSSC1SP1.SetActive(false);
        }

        UpdateBackgroundGraphic();
    }

    public void ShowHideSetpointLineSSC1SP2(bool Status)
    {
        if (Status)
        {
            SetpointLineSSC1SP2.SetActive(true);
            SetpointColorBoxSSC1SP2.SetActive(true);
        }
        else
        {
            SetpointLineSSC1SP2.SetActive(false);
            SetpointColorBoxSSC1SP2.SetActive(false);
        }

        UpdateBackgroundGraphic();
    }

    public void ShowHideSetpointLineSSC2SP1(bool Status)
    {
        if (Status)
        {
            SetpointLineSSC2SP1.SetActive(true);
            SetpointColorBoxSSC2SP1.SetActive(true);
        }
        else
        {
            SetpointLineSSC2SP1.SetActive(false);
            SetpointColorBoxSSC2SP1.SetActive(false);
        }

        UpdateBackgroundGraphic();
    }

    public void ShowHideSetpointLineSSC2SP2(bool Status)
    {
        if (Status)
        {
            SetpointLineSSC2SP2.SetActive(true);
            SetpointColorBoxSSC2SP2.SetActive(true);
        }
        else
        {
            SetpointLineSSC2SP2.SetActive(false);
            SetpointColorBoxSSC2SP2.SetActive(false);
        }

        UpdateBackgroundGraphic();
    }

    public void UpdateBackgroundGraphic()
    {
        // activeSelf reads each box's own flag, not its hierarchy state, so a box under an
        // inactive parent still counts; hiding the last shown box turns the background off.
        if(SetpointColorBoxSSC1SP1.activeSelf || SetpointColorBoxSSC1SP2.activeSelf || SetpointColorBoxSSC2SP1.activeSelf || SetpointColorBoxSSC2SP2.activeSelf)
        {
            BackgroundGraphic.SetActive(true);
        }
        else
        {
            BackgroundGraphic.SetActive(false);
        }
    }
}
