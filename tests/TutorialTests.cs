/*
 * Pages through the tutorial with NextPage and PrevPage and checks three things: the page label,
 * the page counters held by MainScript and PlayActions, and the overlay panels that are active
 * only on certain pages.
 */
using UnityEngine;
using Xunit;

// The tutorial's page bounds and the overlay panels tied to their pages.
public class TutorialTests : SceneTest
{
    [Fact]
    public void PagingStopsAtTheFirstAndLastPage()
    {
        // PrevPage on page 1 and 50 NextPage calls both stop at the ends. Page 45 is child index
        // 44 of the first language child.
        Run("call Tutorial PrevPage");
        Assert.Equal("Page 1 of 45", TextOf("PageOfPage"));
        Next(50);
        Assert.Equal("Page 45 of 45", TextOf("PageOfPage"));
        Assert.Equal(45, Engine.Find("MainScriptHolder").GetComponent<MainScript>().TutorialTextActualPage);
        Assert.Equal(45, Engine.Find("PlayActionScript").GetComponent<PlayActions>().TutorialPageNumber);
        Assert.True(Engine.Find("Tutorial").transform.GetChild(0).GetChild(44).gameObject.activeSelf);
    }

    [Fact]
    public void OverlayPanelsShowOnTheirPagesOnly()
    {
        // Counted from page 1, the steps land on these pages in turn: 8 and 9, then 18, 20, 21 and
        // back to 20, then 27, 31 and 32, then 41, 44 and 45. Each panel is visible only within
        // its page range.
        Next(7);
        Assert.True(Shown("ProcessDataExplanation"));
        Next(1);
        Assert.False(Shown("ProcessDataExplanation"));

        Next(9);
        Assert.True(Shown("SwitchingModePanel"));
        Assert.True(Shown("ModeSingle"));
        Next(2);
        Assert.True(Shown("ModeWindowed"));
        Assert.False(Shown("ModeSingle"));
        Next(1);
        Assert.False(Shown("SwitchingModePanel"));
        Run("call Tutorial PrevPage");
        Assert.True(Shown("SwitchingModePanel"));

        Next(7);
        Assert.True(Shown("TimerModesPanel"));
        Assert.True(Shown("TOn"));
        Next(4);
        Assert.True(Shown("TrailingEdge"));
        Next(1);
        Assert.False(Shown("TimerModesPanel"));

        Next(9);
        Assert.True(Shown("TeachModesPanel"));
        Assert.True(Shown("SinglePointSingleValue"));
        Next(3);
        Assert.True(Shown("TwoPointTwoValue"));
        Next(1);
        Assert.False(Shown("TeachModesPanel"));
    }
}
