/*
 * Checks the daily reward popup on start, its streak kept in PlayerPrefs under Reward (the time of
 * the last claim) and Day, the last-design prompt that replaces the popup, and the coin label's
 * counting.
 */
using System;
using UnityEngine;
using Xunit;

public class RewardTests : GameTest
{
    [Fact]
    public void FirstStartPaysDayOneAndAnotherStartTheSameDayDoesNot()
    {
        Start();
        Assert.True(scene.Find("RewardPopup").activeSelf);
        scene.Click("Claim");
        // 100 starting coins plus 10 for day one.
        Assert.Equal(110, PlayerPrefs.GetInt("Coins"));
        Assert.True(At("RewardPopup/Day1").activeSelf);
        Assert.False(At("RewardPopup").activeSelf);

        Restart();
        Assert.False(At("RewardPopup").activeSelf);
        Assert.False(scene.girl.lDesign.gameObject.activeSelf);
    }

    /// <summary>
    /// Day n pays 10 × n. A claim 30 hours back keeps the streak: day 3 pays 30 with day 4 next,
    /// and day 5 pays 50 and wraps to day 1. A claim 50 hours back starts over, paying day one's 10
    /// with day 2 next.
    /// </summary>
    [Theory]
    [InlineData(30, 3, 30, 4, "Day3")]
    [InlineData(30, 5, 50, 1, "Day5")]
    [InlineData(50, 4, 10, 2, "Day1")]
    public void StreakPaysTheStoredDayWithinTwoDaysElseStartsAgain(int hoursAgo, int day, int reward, int nextDay, string mark)
    {
        Start(() =>
        {
            PlayerPrefs.SetString("Reward", DateTime.Now.AddHours(-hoursAgo).ToString());
            PlayerPrefs.SetInt("Day", day);
        });
        scene.Click("Claim");
        Assert.Equal(100 + reward, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(nextDay, PlayerPrefs.GetInt("Day"));
        Assert.True(At("RewardPopup/" + mark).activeSelf);
    }

    [Fact]
    public void UnderADayTheLastDesignPromptShowsInsteadOfTheReward()
    {
        Start(() =>
        {
            PlayerPrefs.SetString("Reward", DateTime.Now.AddHours(-2).ToString());
            PlayerPrefs.SetInt("LastDesign", 1);
        });
        Assert.True(scene.Find("LastDesignPopup").activeSelf);
        // While the prompt shows the coin bar is hidden, and the flag is cleared so the prompt is
        // offered only once.
        Assert.False(scene.coins.animator.gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("LastDesign"));
    }

    [Fact]
    public void CoinLabelCountsToTheBalanceOverFramesUpAndDown()
    {
        Start();
        scene.Click("Claim");
        int shown = int.Parse(scene.Coins);
        // Right after a claim the label is still mid-count, and it reaches 110 within 0.2 s.
        Assert.InRange(shown, 101, 109);
        scene.Wait(0.2f);
        Assert.Equal("110", scene.Coins);

        Pick("Hair", 1);
        scene.Click("Buy");
        Assert.InRange(int.Parse(scene.Coins), 71, 109);
        scene.Wait(0.5f);
        Assert.Equal("70", scene.Coins);
    }
}
