using UnityEngine;

/// <summary>
/// Shows and hides the box it sits on (the parameter box and the settings box).
/// </summary>
public class InfoBoxShowHide : MonoBehaviour
{
    public void ShowInfoBox()
    {
        gameObject.SetActive(true);
    }

    public void HideInfoBox()
    {
        gameObject.SetActive(false);
    }
}
