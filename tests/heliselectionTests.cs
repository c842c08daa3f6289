/*
 * Drives heliselection through Host commands. It checks the one-time opening grant of 500 coins,
 * buying and selecting by number, the tick position, and the level that play asks for.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class heliselectionTests : SceneTest
{
    [Fact]
    public void Opening_gives_500_coins_once_and_keeps_bought_buttons_hidden()
    {
        // No scene object has the name 2, so Click creates one as the selected object. The reload
        // must not grant 500 again: 500 − 200 = 300, and buy[2] stays hidden.
        var s = Play<heliselection>("load heliselection", "click heli2 2", "load heliselection");
        Assert.Equal(300, Saved("coins"));
        Assert.Equal(new[] { true, true, false, true, true, true }, s.buy.Select(b => b.activeSelf));
    }

    [Fact]
    public void Buying_needs_more_coins_than_the_price()
    {
        // 500 − 300 = 200 is left, and buy3 is saved with the slot number 3.
        var s = Play<heliselection>("load heliselection", "click heli3 3");
        Assert.Equal(200, Saved("coins"));
        Assert.Equal(2, Saved("gadi3"));
        Assert.Equal(3, Saved("buy3"));
        Assert.False(s.buy[3].activeSelf);
        // With exactly 500 coins, slot 5 is refused, so its price is expected to be at least 500.
        Play<heliselection>("set coins 500", "click heli5 5");
        Assert.True(s.insufficentfund.activeSelf);
        Assert.Equal(0, Saved("gadi5"));
        Assert.True(s.buy[5].activeSelf);
        Play<heliselection>("click cross");
        Assert.False(s.insufficentfund.activeSelf);
    }

    [Fact]
    public void Choosing_selects_only_owned_helicopters_and_the_tick_follows()
    {
        // Helicopter 2 is not owned yet, so select keeps heli 0 and the tick on btninvisible[0].
        var s = Play<heliselection>("load heliselection", "click select 2", "wait 0.02");
        Assert.Equal(0, Saved("heli"));
        Assert.Equal(s.btninvisible[0].transform.position, s.tick.transform.position);
        Play<heliselection>("click heli2 2", "click select 2", "wait 0.02");
        Assert.Equal(2, Saved("heli"));
        Assert.Equal(s.btninvisible[2].transform.position, s.tick.transform.position);
        Play<heliselection>("click forplane1", "wait 0.02");
        Assert.Equal(0, Saved("heli"));
        Assert.Equal(s.btninvisible[0].transform.position, s.tick.transform.position);
    }

    [Fact]
    public void A_finished_ad_rewards_nothing()
    {
        // Only the opening grant of 500 remains.
        Play<heliselection>("load heliselection", "click adshowing");
        Assert.Equal(500, Saved("coins"));
    }

    [Fact]
    public void Playing_asks_for_the_saved_level()
    {
        var s = Play<heliselection>("set level 6", "load heliselection", "click levelplay");
        Assert.True(s.faderL.activeSelf);
        Assert.Equal("6", SceneManager.asked);
    }
}
