/*
 * Drives the HelicopterSelection script through Host commands, and each test starts with
 * SceneTest's cleared prefs and ad settings. The same script instance is returned by every Play
 * call until the next load, so a later Play in a test carries on in the same scene. Checks read
 * the script's fields, the saved PlayerPrefs and the scene asked for.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class HelicopterSelectionTests : SceneTest
{
    [Fact]
    public void Opening_owns_the_free_helicopter_and_shows_one_copy_of_each()
    {
        // characterList starts as the empty list that Host.Load makes for List fields, so the six
        // entries counted below are added by the script; six is also the size that Host gives the
        // characters array.
        var s = Play<HelicopterSelection>("set coins 50", "set sound 2", "set musiccont 1", "load HelicopterSelection");
        Assert.Equal(50, s.coins);
        Assert.Contains(0, s.open.Cast<int>());
        Assert.Equal(2, Saved("gadi0"));
        Assert.True(s.NextB.activeSelf);
        Assert.Equal(6, s.characterList.Count);
        // GameObject.Find only returns an active object, and the one named chracter is the object
        // that Host.Load adds for this script alone.
        Assert.All(s.characterList, c => Assert.Same(GameObject.Find("chracter").transform, c.transform.parent));
        Assert.Equal(new[] { true, false, false, false, false, false }, s.characterList.Select(c => c.activeSelf));
        // The stub's AudioSource starts at volume 1, so the expected 0 follows from the saved
        // sound value of 2.
        Assert.Equal(0, s.UISOUND.volume);
        Assert.True(s.musicconti.activeSelf);
        Assert.Equal(2, Saved("musiccont"));
    }

    [Fact]
    public void Browsing_wraps_at_both_ends_and_offers_play_only_for_owned_helicopters()
    {
        // Previous from index 0 is expected to wrap to 5, the last of six. gadi5 = 2 marks that
        // helicopter as owned, so NextB shows and Unlock hides. Wait 0.02 runs ceil(0.02 / 0.02 −
        // 0.001) = 1 Update frame.
        var s = Play<HelicopterSelection>("set gadi5 2", "load HelicopterSelection", "click Previous", "wait 0.02");
        Assert.Equal(5, s.index);
        Assert.True(s.characterList[5].activeSelf);
        Assert.Equal(s.pos, s.characterList[5].transform.position);
        Assert.True(s.NextB.activeSelf);
        Assert.False(s.Unlock.activeSelf);
        // From 5, two Nexts wrap through 0 to 1, which is not owned, so Unlock replaces NextB.
        Play<HelicopterSelection>("click Next", "click Next", "wait 0.02");
        Assert.Equal(1, s.index);
        Assert.False(s.NextB.activeSelf);
        Assert.True(s.Unlock.activeSelf);
        // There is no wait here, so the buttons are expected to change during the click itself.
        Play<HelicopterSelection>("click Previous");
        Assert.Equal(0, s.index);
        Assert.True(s.NextB.activeSelf);
    }

    [Fact]
    public void Unlocking_pays_the_price_and_saves_the_helicopter()
    {
        // Two Nexts reach index 2. 250 − 50 left means a price of 200, and gadi2 = 2 is the same
        // owned mark that gadi0 gets on opening.
        var s = Play<HelicopterSelection>("set coins 250", "load HelicopterSelection", "click Next", "click Next", "click unlock");
        Assert.Equal(50, Saved("coins"));
        Assert.Equal(2, Saved("gadi2"));
        Assert.True(s.NextB.activeSelf);
    }

    [Fact]
    public void Unlocking_without_enough_coins_shows_the_shortfall_for_one_second()
    {
        // Three Nexts reach index 3. Being short by 50 with 250 coins puts its price at 300, and
        // the coins stay unspent.
        var s = Play<HelicopterSelection>("set coins 250", "load HelicopterSelection", "click Next", "click Next", "click Next", "click unlock");
        Assert.Equal("you need   <size=60> 50</size> more coins", s.msgcoins.text);
        Assert.True(s.msgcoins.enabled);
        Assert.False(s.NextB.activeSelf);
        Assert.Equal(250, Saved("coins"));
        // 0.9 s runs 45 frames and 0.1 s runs 5 more, so the message goes exactly at 1.0 s. The
        // 1e-6 tolerance in PlayerLoop absorbs the float drift in the sum.
        Play<HelicopterSelection>("wait 0.9");
        Assert.True(s.msgcoins.enabled);
        Play<HelicopterSelection>("wait 0.1");
        Assert.False(s.msgcoins.enabled);
    }

    [Fact]
    public void A_finished_ad_adds_100_coins_that_stay_after_leaving()
    {
        // Advertisement.ready starts true, so the reward button is expected after one frame.
        var s = Play<HelicopterSelection>("set coins 20", "load HelicopterSelection", "wait 0.02");
        Assert.True(s.rewardbutton.activeSelf);
        Play<HelicopterSelection>("click adshowing", "click shop");
        Assert.True(s.rewardcoinanimation.activeSelf);
        // The reload reads coins back from PlayerPrefs, which Load never clears: 20 + 100 = 120.
        Assert.Equal(120, Play<HelicopterSelection>("load HelicopterSelection").coins);
    }

    [Fact]
    public void A_skipped_ad_or_none_ready_adds_no_coins()
    {
        // The stub calls the ad's callback at once with this result.
        Advertisement.result = ShowResult.Skipped;
        var s = Play<HelicopterSelection>("load HelicopterSelection", "click adshowing");
        Assert.Equal(0, s.coins);
        Assert.False(s.rewardcoinanimation.activeSelf);
        // With no ad ready, the click pays nothing and the button is expected hidden after one
        // frame.
        Advertisement.ready = false;
        Advertisement.result = ShowResult.Finished;
        Play<HelicopterSelection>("click adshowing", "wait 0.02");
        Assert.Equal(0, s.coins);
        Assert.False(s.rewardbutton.activeSelf);
    }

    [Fact]
    public void Racing_saves_the_shown_helicopter_and_asks_for_the_saved_level()
    {
        // Index 1 is not owned, yet NextRace saves it as heli 1 and asks for the scene named by
        // the saved level.
        var s = Play<HelicopterSelection>("set level 3", "load HelicopterSelection", "click Next", "click NextRace");
        Assert.Equal(1, Saved("heli"));
        Assert.True(s.LoadingPanel.activeSelf);
        Assert.Equal("3", SceneManager.asked);
    }

    [Fact]
    public void Leaving_asks_for_the_shop_or_the_level_map()
    {
        Play<HelicopterSelection>("load HelicopterSelection", "click shop");
        Assert.Equal("Verticall", SceneManager.asked);
        Play<HelicopterSelection>("click back");
        Assert.Equal("LevelSelection", SceneManager.asked);
    }

    [Fact]
    public void Sound_setting_pauses_and_resumes_the_listener()
    {
        Play<HelicopterSelection>("set sound 2", "load HelicopterSelection", "click SoundCheck");
        Assert.True(AudioListener.pause);
        // The pref changes without a reload, so SoundCheck reads the new value on its next click.
        Play<HelicopterSelection>("set sound 3", "click SoundCheck");
        Assert.False(AudioListener.pause);
    }
}
