/*
 * Drives helicopterShop through Host commands. It checks where the tick sits for the saved heli,
 * which buy buttons hide, what purchases cost and save, the timed ad reward and the level it
 * starts. Prefs set before a load shape what the script shows at start.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class helicopterShopTests : SceneTest
{
    [Fact]
    public void Opening_puts_the_tick_on_the_saved_helicopter_and_hides_bought_buttons()
    {
        // Saved heli 4 puts the tick on invisible4. In a later test, heli 2 sits on invisible5 and
        // heli 5 on invisible2.
        var s = Play<helicopterShop>("set heli 4", "set buy2 2", "load helicopterShop");
        Assert.True(s.fader.activeSelf);
        Assert.Equal(s.invisible4.transform.position, s.tick.transform.position);
        Assert.False(s.buy2.activeSelf);
        Assert.True(s.buy1.activeSelf);
    }

    [Fact]
    public void Buying_pays_at_the_price_and_shows_insufficient_funds_below_it()
    {
        // 400 coins pay for slots 2 and 1 with nothing left, so their prices together are 400. The
        // next purchase then meets 0 coins and expects the insufficient-funds panel.
        var s = Play<helicopterShop>("set coins 400", "load helicopterShop", "click ForBuy2", "click ForBuy1");
        Assert.Equal(0, Saved("coins"));
        Assert.Equal(2, Saved("buy2"));
        Assert.Equal(2, Saved("buy1"));
        Assert.Equal("0", s.coinstexxt.text);
        Assert.False(s.buy2.activeSelf);
        Assert.False(s.insufficentfund.activeSelf);
        Play<helicopterShop>("click ForBuy3");
        Assert.True(s.insufficentfund.activeSelf);
        Assert.True(s.buy3.activeSelf);
        Play<helicopterShop>("click cross");
        Assert.False(s.insufficentfund.activeSelf);
    }

    [Fact]
    public void Choosing_moves_the_tick_only_to_bought_slots()
    {
        // Slot 3 is not bought, so the click leaves heli at 2 and the tick on invisible5.
        var s = Play<helicopterShop>("set heli 2", "set buy1 2", "load helicopterShop", "click ForInvisible3");
        Assert.Equal(2, Saved("heli"));
        Assert.Equal(s.invisible5.transform.position, s.tick.transform.position);
        Play<helicopterShop>("click ForInvisible2");
        Assert.Equal(5, Saved("heli"));
        Assert.Equal(s.invisible2.transform.position, s.tick.transform.position);
        // Slot 1 needs no purchase and saves heli 0.
        Play<helicopterShop>("click ForInvisible1");
        Assert.Equal(0, Saved("heli"));
        Assert.Equal(s.invisible1.transform.position, s.tick.transform.position);
    }

    [Fact]
    public void A_finished_ad_pays_30_coins_once_after_the_countdown()
    {
        // 10 s runs 500 frames. The panel shows at once, and only after the countdown do the coins
        // reach 5 + 30 = 35 and the panel hide.
        var s = Play<helicopterShop>("set coins 5", "load helicopterShop", "click adshowing");
        Assert.True(s.coinswithanimation.activeSelf);
        Play<helicopterShop>("wait 10");
        Assert.Equal(35, Saved("coins"));
        Assert.False(s.coinswithanimation.activeSelf);
    }

    [Fact]
    public void A_skipped_ad_pays_nothing()
    {
        Advertisement.result = ShowResult.Skipped;
        var s = Play<helicopterShop>("load helicopterShop", "click adshowing", "wait 10");
        Assert.False(s.coinswithanimation.activeSelf);
        Assert.Equal(0, Saved("coins"));
    }

    [Fact]
    public void Playing_starts_at_level_1_when_none_is_saved()
    {
        // With no level saved, the script is expected to save and ask for level 1. A later set is
        // read on the next click without a reload.
        var s = Play<helicopterShop>("load helicopterShop", "click levelplay");
        Assert.True(s.faderL.activeSelf);
        Assert.Equal(1, Saved("level"));
        Assert.Equal("1", SceneManager.asked);
        Play<helicopterShop>("set level 4", "click levelplay");
        Assert.Equal("4", SceneManager.asked);
    }
}
