using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void NewGameWithNoProgressLoadsTheFirstSceneAfterTenAndAHalfSeconds()
    {
        menu m = Make<menu>();
        Frame();
        m.NewGame();
        Assert.Equal("slowIn", blackscreen.fading);
        Assert.True(m.startGame.isPlaying);
        Frames(10.4f);
        Assert.Equal("", Loaded);
        Frames(0.2f);
        Assert.Equal("CH1P0", Loaded);
    }
}
