/*
 * Swipes through the help pages and reads the current page from HelpScreen(), whose string holds
 * the page name and three dots. In it, "o" marks the page shown. The test also checks that closing
 * the panel returns the game state to GameUI and that reopening it sets help again.
 */
using UnityEngine;
using Xunit;

public class HelpTests
{
    readonly Scene scene = Shared.Scene;

    [Fact]
    public void PagesSwipeWithinBoundsCancelClosesAndReopeningStartsAtPageOne()
    {
        Assert.Equal("HelpPage1 o..", scene.HelpScreen());
        // Swipe(100f, 0f) moves forward one page and Swipe(0f, 100f) moves back one.
        Scene.Swipe(100f, 0f);
        Assert.Equal("HelpPage2 .o.", scene.HelpScreen());
        Scene.Swipe(100f, 0f);
        // A forward swipe on the last page leaves it on page 3.
        Scene.Swipe(100f, 0f);
        Assert.Equal("HelpPage3 ..o", scene.HelpScreen());
        Scene.Swipe(0f, 100f);
        Assert.Equal("HelpPage2 .o.", scene.HelpScreen());

        scene.help.cancle_Btn.onClick.Invoke();
        Assert.False(scene.help.gameObject.activeSelf);
        Assert.Equal(StaticData.GameState.GameUI, StaticData.currentGameState);

        scene.help.gameObject.SetActive(true);
        Assert.Equal(StaticData.GameState.help, StaticData.currentGameState);
        Assert.Equal("HelpPage1 o..", scene.HelpScreen());
        Scene.Swipe(0f, 100f);
        // A backward swipe on the first page does nothing.
        Assert.Equal("HelpPage1 o..", scene.HelpScreen());
        Scene.Swipe(100f, 0f);
        Assert.Equal("HelpPage2 .o.", scene.HelpScreen());

        // Closed in the middle of a slide, it reopens at page one and swipes again.
        Engine.RunFrame(0.02f, new Touch { phase = TouchPhase.Began, position = new Vector2(100f, 0f) });
        Engine.RunFrame(0.02f, new Touch { phase = TouchPhase.Ended, position = new Vector2(0f, 0f) });
        scene.help.cancle_Btn.onClick.Invoke();
        scene.help.gameObject.SetActive(true);
        // The one-second frame lets any remaining slide finish, so the page check shows the
        // interrupted slide did not carry over.
        Engine.RunFrame(1f);
        Assert.Equal("HelpPage1 o..", scene.HelpScreen());
        Scene.Swipe(100f, 0f);
        Assert.Equal("HelpPage2 .o.", scene.HelpScreen());
    }
}
