/*
 * With no saved progress NewGame starts the slow fade and sound at once and loads CH1P0 after 10.5
 * seconds.
 */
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
        LoadsAfter("CH1P0", 10.5f);
    }
}
