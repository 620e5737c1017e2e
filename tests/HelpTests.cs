using Xunit;

public class HelpTests
{
    readonly Scene scene = Shared.Scene;

    [Fact]
    public void PagesSwipeWithinBoundsCancelClosesAndReopeningStartsAtPageOne()
    {
        Assert.Equal("HelpPage1 o..", scene.HelpScreen());
        Scene.Swipe(100f, 0f);
        Assert.Equal("HelpPage2 .o.", scene.HelpScreen());
        Scene.Swipe(100f, 0f);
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
        Assert.Equal("HelpPage1 o..", scene.HelpScreen());
        Scene.Swipe(100f, 0f);
        Assert.Equal("HelpPage2 .o.", scene.HelpScreen());
    }
}
