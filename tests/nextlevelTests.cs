/*
 * Checks nextlevel's level-end buttons and that it starts when its fields are left unset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class nextlevelTests : SceneTest
{
    [Fact]
    public void Level_end_buttons_show_the_fader_and_ask_for_their_scenes()
    {
        var s = Play<nextlevel>("load nextlevel");
        Assert.True(s.fader1.activeSelf);
        Play<nextlevel>("click plays");
        Assert.Equal("111", SceneManager.asked);
        Assert.True(s.fader.activeSelf);
        Play<nextlevel>("click playsb");
        Assert.Equal("222", SceneManager.asked);
    }

    [Fact]
    public void A_scene_without_fader1_starts()
    {
        // Without Host.Load, no public field is filled and fader1 stays null. The test passes if
        // Start and one Update raise no exception.
        PlayerLoop.Clear();
        new GameObject("nextlevel").AddComponent<nextlevel>();
        PlayerLoop.Run(0.02f);
    }
}
