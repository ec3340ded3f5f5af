using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the process-data word PIN4_IOlink as four hex bytes, Byte1 the most significant, and the
/// eight bits of the selected byte.
/// </summary>
public class IOLinkProcessData : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public Text[] ProcessDataBytes; //Byte1 to Byte4
    public Text[] ProcessDataBits;  //Bit0 to Bit7

    private int SelectedByte = 4;

    // Update is called once per frame
    void Update()
    {
        int PIN4_IOlink = SensorScriptHolder.GetComponent<SensorMainScript>().PIN4_IOlink;

        for (int i = 0; i < 4; i++)
        {
            ProcessDataBytes[i].text = ((PIN4_IOlink >> (24 - 8 * i)) & 255).ToString("X2");
        }

        int SelectedValue = (PIN4_IOlink >> (32 - 8 * SelectedByte)) & 255;
        for (int i = 0; i < 8; i++)
        {
            ProcessDataBits[i].text = ((SelectedValue >> i) & 1).ToString();
        }
    }

    //Called from the hex fields, ByteNumber 1 to 4
    public void HexFieldClicked(int ByteNumber)
    {
        SelectedByte = ByteNumber;
    }
}
