/*
 * Checks the LevelsManagment map. It covers which level buttons, lock images and region locks open
 * for the saved clear and star counts, how the region panels open and close, and which scenes the
 * buttons ask for. Each load builds a new scene from the prefs left by earlier set commands,
 * including those of the same test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelsManagmentTests : SceneTest
{
    [Fact]
    public void Opening_the_map_unlocks_cleared_levels_and_totals_the_stars()
    {
        // Host.Load leaves only levels[0] interactable, so with clear 3 the script must open
        // levels[1] and levels[2]. The stars are expected to total 2 + 3 = 5.
        var s = Play<LevelsManagment>("set clear 3", "set star0 2", "set star24 3", "set coins 70", "load LevelsManagment", "wait 0.02");
        Assert.Equal(1, Saved("reward"));
        Assert.True(s.fader.activeSelf);
        Assert.Equal(new[] { true, true, true, false }, s.levels.Take(4).Select(l => l.interactable));
        // There are 24 lock images for 25 levels. Here lockimgs[i] follows levels[i + 1]: the two
        // open levels after the first have their images hidden, and the third image shows.
        Assert.Equal(new[] { false, false, true }, s.lockimgs.Take(3).Select(l => l.activeSelf));
        Assert.Equal("5", s.starss.text);
        Assert.False(s.lock1.interactable);
        Assert.False(s.lock2.interactable);
        Assert.Equal("70", s.coins.text);
    }

    [Fact]
    public void Region_locks_open_only_past_their_thresholds()
    {
        // lock1 is expected to stay shut at clear 8 and open at clear 9.
        var s = Play<LevelsManagment>("set clear 8", "load LevelsManagment");
        Assert.False(s.lock1.interactable);
        Assert.True(s.lockimage1.activeSelf);
        s = Play<LevelsManagment>("set clear 9", "load LevelsManagment");
        Assert.True(s.lock1.interactable);
        Assert.False(s.lockimage1.activeSelf);
        // Fifteen levels at 3 stars give 45. lock2 stays shut at clear 19, and at clear 20 with
        // star0 lowered to 44 stars, then opens at 45.
        for (int i = 0; i < 15; i++)
            PlayerPrefs.SetInt("star" + i, 3);
        s = Play<LevelsManagment>("set clear 19", "load LevelsManagment");
        Assert.False(s.lock2.interactable);
        s = Play<LevelsManagment>("set clear 20", "set star0 2", "load LevelsManagment");
        Assert.False(s.lock2.interactable);
        Assert.True(s.lockimage2.activeSelf);
        // This reload keeps clear 20 from the earlier set, so only star0 changes.
        s = Play<LevelsManagment>("set star0 3", "load LevelsManagment");
        Assert.True(s.lock2.interactable);
        Assert.False(s.lockimage2.activeSelf);
        // levels[19] is the button named 20.
        Assert.True(s.levels[19].interactable);
    }

    [Fact]
    public void Regions_show_alone_and_close_after_their_reverse_animation()
    {
        // regions starts hidden through Host's hidden list, so only the clicked region is shown.
        var s = Play<LevelsManagment>("load LevelsManagment", "click Africa");
        Assert.Equal(new[] { true, false, false }, s.regions.Select(r => r.activeSelf));
        Play<LevelsManagment>("click northmaeriA");
        Assert.Equal(new[] { false, true, false }, s.regions.Select(r => r.activeSelf));
        // The Animator stub records each played state, so every cross is checked for its own
        // reverse state and the shared blur state.
        Play<LevelsManagment>("click ANTARTICA", "click CROSSantartica", "click CROSSafrica", "click CROSSamerica");
        Assert.Equal(new[] { "reverseantar", "reverseafrica", "reverseamerica" },
            new[] { s.forreversingantartica.state, s.forreversinafrica.state, s.forreversamaerica.state });
        Assert.All(new[] { s.forreversingantarticaImage, s.forreversinafricaImage, s.forreversamaericaImage }, a => Assert.Equal("blur5reverse", a.state));
        // 45 frames come just short of 1 s and 5 more reach it. The last region to close stays
        // open until then, and then all are hidden.
        Play<LevelsManagment>("wait 0.9");
        Assert.True(s.regions[2].activeSelf);
        Play<LevelsManagment>("wait 0.1");
        Assert.All(s.regions, r => Assert.False(r.activeSelf));
        // With no wait, CROSS is expected to hide Africa during the click.
        Play<LevelsManagment>("click Africa", "click CROSS");
        Assert.False(s.regions[0].activeSelf);
    }

    [Fact]
    public void Playing_a_level_saves_the_pressed_button_and_asks_for_its_scene()
    {
        // Host names each level button after its number, so the second word selects levels[6]. It
        // must be interactable at clear 10, or Click prints a message and returns.
        var s = Play<LevelsManagment>("set clear 10", "load LevelsManagment", "click clickkk 7");
        Assert.Equal(7, Saved("level"));
        Assert.True(s.loading.activeSelf);
        Assert.Equal("7", SceneManager.asked);
    }

    /// <summary>
    /// Each click only records the scene asked for, so the three clicks can run in one loaded
    /// scene.
    /// </summary>
    [Fact]
    public void Leaving_asks_for_the_shop_the_main_menu_or_endless()
    {
        var s = Play<LevelsManagment>("load LevelsManagment", "click Shop");
        Assert.Equal("Horizontal", SceneManager.asked);
        Assert.True(s.faderL.activeSelf);
        Play<LevelsManagment>("click back");
        Assert.Equal("MainMenu", SceneManager.asked);
        Play<LevelsManagment>("click Endless");
        Assert.Equal("endless", SceneManager.asked);
    }
}
