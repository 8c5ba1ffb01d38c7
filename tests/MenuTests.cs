/*
 * Checks menu-side components: rider and board previews, unlocks stored in PlayerPrefs, the
 * free-coins video reward, the rate prompt schedule and ad loading. Each test builds bare named
 * objects and adds one component. It then advances time with Engine.Frame or Engine.Run and reads
 * the scene, PlayerPrefs or Controller statics. LoadLevel stands for a scene change, after which
 * only the objects that survive it can still be found.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SelectionPreviewsReplaceTheEarlierOne()
    {
        var holder = Object("Player_Object_Holder");
        var first = Object("Preview_1");
        first.AddComponent<Player_Moto_Selection>();
        // The frame between the previews means the first has already started when the second
        // appears; afterwards the second is expected to be the only object named
        // Player_Object_Selection, under the holder.
        Engine.Frame(0.01f);
        var second = Object("Preview_2");
        second.AddComponent<Player_Moto_Selection>();
        Object("Player_SkateBoard");
        var board = Object("Board_2");
        board.AddComponent<Player_Selection_SkateBoard>();
        var player = Object("Player");
        var shown = Object("Rider");
        shown.AddComponent<Player_Object>();
        Engine.Frame(0.01f);
        Assert.Same(second, Engine.scene.Single(g => g.name == "Player_Object_Selection"));
        Assert.Same(holder.transform, second.transform.parent);
        Assert.Same(board, Engine.scene.Single(g => g.name == "Player_SkateBoard"));
        Assert.Equal("Player_Object", shown.name);
        Assert.Same(player.transform, shown.transform.parent);
    }

    [Fact]
    public void UnlockIsSavedAndReadBack_ItemOutsideTheRangeUnlocksNothing()
    {
        Object("Controller").AddComponent<Controller>();
        Object("Unlock").AddComponent<unlock_item>().item = 4;
        // Item 11 lies outside the unlock range, so after the reload the sum over the eight-letter
        // Player fields, Player02 to Player10, must still be 1, from item 4 alone.
        Object("Unlock_11").AddComponent<unlock_item>().item = 11;
        Engine.Frame(0.01f);
        Assert.Equal(1, PlayerPrefs.GetInt("Player04"));
        // Clearing the static before the reload shows that a new Controller reads the unlock back
        // from PlayerPrefs rather than keeping the old value.
        Controller.Player04 = 0;
        Engine.LoadLevel();
        Object("Controller").AddComponent<Controller>();
        Assert.Equal(1, Controller.Player04);
        var unlocked = typeof(Controller).GetFields().Where(f => f.Name.StartsWith("Player") && f.Name.Length == 8);
        Assert.Equal(1, unlocked.Sum(f => (int)f.GetValue(null)));
    }

    [Fact]
    public void FreeCoinsButtonAsksForTheVideo_RewardAddsCoinsWithItsSound()
    {
        var button = Object("Button_FreeCoins").AddComponent<Button_FreeCoins>();
        button.question_WatchMovie = new GameObject("Question_WatchMovie", true);
        button.gameObject.SendMessage("Button");
        Engine.Frame(0.01f);
        Assert.True(Exists("Question_WatchMovie(Clone)"));
        Assert.False(Exists("Button_FreeCoins"));
        var reward = Object("Reward");
        var sound = reward.AddComponent<AudioSource>();
        reward.AddComponent<Reward>();
        // No coins at 1.9 s but 4000 with the sound playing at 2.1 s, so the reward is paid out
        // between those two moments.
        Engine.Run(1.9f);
        Assert.Equal(0, Controller.totalAmount);
        Engine.Run(0.2f);
        Assert.True(sound.isPlaying);
        Assert.Equal(4000, Controller.totalAmount);
    }

    [Fact]
    public void RatePromptAppearsOnVisits4_14_30_60Only()
    {
        var question = new GameObject("Question_Rate", true);
        var shown = new System.Collections.Generic.List<int>();
        // Each turn reloads the level to count one visit and looks for the prompt clone 1.1 s into
        // that visit.
        for (int visit = 1; visit <= 60; visit++)
        {
            Engine.LoadLevel();
            Object("Rate_Check").AddComponent<Question_Rate_Check>().question_rate = question;
            Engine.Run(1.1f);
            if (Exists("Question_Rate(Clone)"))
                shown.Add(visit);
        }
        Assert.Equal(new[] { 4, 14, 30, 60 }, shown);
        // After 60 visits the rate counter is persisted: clearing the static and creating a
        // Controller must read back 60.
        Controller.rate = 0;
        Object("Controller").AddComponent<Controller>();
        Assert.Equal(60, Controller.rate);
    }

    [Fact]
    public void InterstitialLoadsAfterASecondAndIsShown()
    {
        var ads = AdmobAd.Instance();
        ads.loaded = false;
        ads.shown = 0;
        Object("Admob_Load_Interstitial").AddComponent<Admob_Load_Interstitial>();
        // The interstitial must still be unloaded at 0.9 s and loaded by 1.1 s; ShowAds then shows
        // it exactly once in one frame.
        Engine.Run(0.9f);
        Assert.False(ads.loaded);
        Engine.Run(0.2f);
        Assert.True(ads.loaded);
        Object("ShowAds").AddComponent<ShowAds>();
        Engine.Frame(0.01f);
        Assert.Equal(1, ads.shown);
    }

    [Fact]
    public void BannerKeeperOutlivesASceneLoad()
    {
        Object("Admob_Banner_Refresh").AddComponent<Admob_Banner_Refresh>();
        Object("Admob_Banner_Hide").AddComponent<Admob_Banner_Hide>();
        // The refresher must survive LoadLevel and still exist 31 seconds later, while the hide
        // object is removed with the old scene.
        Engine.Run(1.5f);
        Engine.LoadLevel();
        Engine.Run(31);
        Assert.True(Exists("Admob_Banner_Refresh"));
        Assert.False(Exists("Admob_Banner_Hide"));
    }
}
