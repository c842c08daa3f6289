/*
 * Tests that the prioritysolider scene script drains its forman bars during play, sets the
 * game-over flags once a bar empties, and skips null entries and bars whose root object is
 * inactive.
 */
using UnityEngine;
using Xunit;

public class prioritysoliderTests : SceneTest
{
    [Fact]
    public void Bars_drain_each_frame_and_an_empty_one_ends_the_game()
    {
        var s = Play<prioritysolider>("load prioritysolider", "wait 1");
        Assert.All(s.forman, bar => Assert.Equal(0.99f, bar.fillAmount, 4));
        Assert.False(move.gameover);
        // A larger feul empties the first bar within the next 0.04-second wait.
        s.feul = 0.5f;
        Play<prioritysolider>("wait 0.04");
        Assert.Equal(0, s.forman[0].fillAmount);
        Assert.True(move.gameover);
        Assert.True(prioritysolider.mandied);
    }

    [Fact]
    public void Missing_bars_and_bars_under_a_hidden_root_are_passed_over()
    {
        var s = Play<prioritysolider>("load prioritysolider");
        var bar = s.forman[0];
        bar.transform.SetParent(new GameObject("fuel panel").transform);
        bar.transform.root.gameObject.SetActive(false);
        s.forman[1] = null;
        s.feul = 1;
        Play<prioritysolider>("wait 0.1");
        // The fill stays at 1, so the bar under the inactive root was not drained.
        Assert.Equal(1, bar.fillAmount);
        Assert.False(move.gameover);
    }
}
