/*
 * Pages through a multilingual tutorial built from this object's children: each child is a
 * language, and each of its children is one page, with only the current page active. NextPage and
 * PrevPage swap the active page within the selected language. They then refresh the page label,
 * pass the 1-based page number to MainScript and PlayActions, toggle the play-action button from
 * PagesWithPlayAction, and show or hide extra panels tied to certain pages. ChangeLanguage keeps
 * the page index and swaps which language shows it. The page count comes from the first language,
 * so every language needs at least that many pages.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialTextChange : MonoBehaviour
{
    public GameObject MainScriptHolder;
    public GameObject Content;
    public GameObject PageOfPage;
    public GameObject PlayActionButton;

    /// <summary>
    /// Indexed by zero-based page; it needs an entry for every page or lookups throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    public List<bool> PagesWithPlayAction;

    private int NumberOfPages;
    /// <summary>
    /// Zero-based index of the shown page, shared by all languages.
    /// </summary>
    private int ActualPage;

    public List<string> Languages;

    public GameObject PlayActionScript;
    public GameObject ProcessDataExplanation;
    /// <summary>
    /// Child index of the active language, starting at 0.
    /// </summary>
    private int SelectedLanguage;

    public GameObject SwitchingModePanel;
    public GameObject ModeSingle;
    public GameObject ModeTwo;
    public GameObject ModeWindowed;

    public GameObject TimerModesPanel;
    public GameObject TOn;
    public GameObject TOff;
    public GameObject TOnAndTOff;
    public GameObject LeadingEdge;
    public GameObject TrailingEdge;

    public GameObject TeachModesPanel;
    public GameObject SinglePointSingleValue;
    public GameObject SinglePointTwoValue;
    public GameObject WindowSingleValue;
    public GameObject TwoPointTwoValue;



    // Start is called before the first frame update
    void Start()
    {
        foreach (Transform child in transform.GetChild(0)) //Count the pages of the first language
        {
            NumberOfPages++;
        }

        UpdatePageOfPage();
        PlayActionHideShow();
        SpecialsHideShow();
    }
    
    private void UpdatePageOfPage()
    {
        // Display is 1-based: index 0 shows Page 1 of N.
        PageOfPage.GetComponent<Text>().text = "Page " + (ActualPage + 1) + " of " + NumberOfPages;
        MainScriptHolder.GetComponent<MainScript>().TutorialTextActualPage = (ActualPage + 1);
        PlayActionScript.GetComponent<PlayActions>().TutorialPageNumber = (ActualPage + 1);

    }

    private void PlayActionHideShow()
    {
        if (PagesWithPlayAction[ActualPage])
        {
            PlayActionButton.SetActive(true);
        }
        else
        {
            PlayActionButton.SetActive(false);
        }
    }


    /// <summary>
    /// Acts only at the listed indices and leaves every panel as it is on other pages. Each panel
    /// is shown on the first and last page of its range and hidden on the pages just outside it, so
    /// it appears when that range is entered from either direction. E.g. the switching-mode panel
    /// is hidden at 16 and 20 and shown at 17 and 19, while page 18 only swaps the mode image.
    /// </summary>
    private void SpecialsHideShow()
    {
        if(ActualPage == 6)
        {
            ProcessDataExplanation.SetActive(false);
        }

        if(ActualPage == 7)
        {
            ProcessDataExplanation.SetActive(true);
        }

        if (ActualPage == 8)
        {
            ProcessDataExplanation.SetActive(false);
        }

        if(ActualPage == 16)
        {
            SwitchingModePanel.SetActive(false);
        }

        if(ActualPage == 17)
        {
            ModeSingle.SetActive(true);
            ModeTwo.SetActive(false);
            ModeWindowed.SetActive(false);

            SwitchingModePanel.SetActive(true);
        }

        if(ActualPage == 18)
        {
            ModeSingle.SetActive(false);
            ModeTwo.SetActive(true);
            ModeWindowed.SetActive(false);
        }

        if (ActualPage == 19)
        {
            ModeSingle.SetActive(false);
            ModeTwo.SetActive(false);
            ModeWindowed.SetActive(true);

            SwitchingModePanel.SetActive(true);
        }

        if (ActualPage == 20)
        {
            SwitchingModePanel.SetActive(false);
        }

        if(ActualPage == 25)
        {
            TimerModesPanel.SetActive(false);
        }

        // Timer pages 26 to 30 follow the same pattern, with one mode image per page.
        if(ActualPage == 26)
        {
            TOn.SetActive(true);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(false);

            TimerModesPanel.SetActive(true);
        }

        if (ActualPage == 27)
        {
            TOn.SetActive(false);
            TOff.SetActive(true);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(false);
        }

        if (ActualPage == 28)
        {
            TOn.SetActive(false);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(true);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(false);
        }

        if (ActualPage == 29)
        {
            TOn.SetActive(false);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(true);
            TrailingEdge.SetActive(false);
        }

        if (ActualPage == 30)
        {
            TOn.SetActive(false);
            TOff.SetActive(false);
            TOnAndTOff.SetActive(false);
            LeadingEdge.SetActive(false);
            TrailingEdge.SetActive(true);

            TimerModesPanel.SetActive(true);
        }

        if(ActualPage == 31)
        {
            TimerModesPanel.SetActive(false);
        }



        if (ActualPage == 39)
        {
            TeachModesPanel.SetActive(false);
        }

        // Teach pages 40 to 43 work the same way, with the panel hidden at 39 and 44.
        if (ActualPage == 40)
        {
            SinglePointSingleValue.SetActive(true);
            SinglePointTwoValue.SetActive(false);
            WindowSingleValue.SetActive(false);
            TwoPointTwoValue.SetActive(false);

            TeachModesPanel.SetActive(true);
        }

        if (ActualPage == 41)
        {
            SinglePointSingleValue.SetActive(false);
            SinglePointTwoValue.SetActive(true);
            WindowSingleValue.SetActive(false);
            TwoPointTwoValue.SetActive(false);
        }

        if (ActualPage == 42)
        {
            SinglePointSingleValue.SetActive(false);
            SinglePointTwoValue.SetActive(false);
            WindowSingleValue.SetActive(true);
            TwoPointTwoValue.SetActive(false);
        }

        if (ActualPage == 43)
        {
            SinglePointSingleValue.SetActive(false);
            SinglePointTwoValue.SetActive(false);
            WindowSingleValue.SetActive(false);
            TwoPointTwoValue.SetActive(true);

            TeachModesPanel.SetActive(true);
        }

        if (ActualPage == 44)
        {
            TeachModesPanel.SetActive(false);
        }
    }

    public void NextPage()
    {
        // Stops at the last page, so a call there does nothing.
        if (ActualPage < (NumberOfPages - 1))
        {
            // The old page is hidden and the new one shown before the index moves, and the refresh
            // calls after it read the new index.
            transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(false);
            transform.GetChild(SelectedLanguage).GetChild(ActualPage + 1).gameObject.SetActive(true);
            ActualPage++;
            UpdatePageOfPage();
            PlayActionHideShow();
            SpecialsHideShow();
        }
    }

    public void PrevPage()
    {
        if(ActualPage > 0)
        {
            transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(false);
            transform.GetChild(SelectedLanguage).GetChild(ActualPage - 1).gameObject.SetActive(true);
            ActualPage--;
            UpdatePageOfPage();
            PlayActionHideShow();
            SpecialsHideShow();
        }
    }

    /// <summary>
    /// No bounds check; the argument must name an existing language with a page at ActualPage. The
    /// label and panels need no refresh, since they depend only on the page index.
    /// </summary>
    public void ChangeLanguage(int NewSelectedLanguage)
    {
        transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(false);
        SelectedLanguage = NewSelectedLanguage;
        transform.GetChild(SelectedLanguage).GetChild(ActualPage).gameObject.SetActive(true);
    }
}
