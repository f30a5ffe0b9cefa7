/*
 * Exercises EndGamesAPI and NewsLoader against the local EndGamesServer, reaching them only
 * through Messenger broadcasts. World.StartServer hands back the base URL of a server that runs
 * for the length of the using block. Api points a new EndGamesAPI at that server with news
 * preloaded and cached, and Simulation.Run advances time so that its requests finish. The option
 * tests check how progress, parents and repeats in SetOption change unlocked state and counts. The
 * other tests check local and remote saving of user options and the fallback to cached news.
 */
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class EndGamesTests
{
    /// <summary>
    /// Both the live and the dev URL point at the test server, so whichever one the component uses
    /// reaches the stub. Options are preloaded only when options is true.
    /// </summary>
    static EndGamesAPI Api(string url, bool options)
    {
        EndGamesAPI api = new GameObject("EndGamesAPI").AddComponent<EndGamesAPI>();
        api.m_ApiUrl = api.m_DevApiUrl = url;
        api.m_NewsLoading = EndGamesAPI.LoadStyle.PRELOAD;
        api.m_CacheNews = true;
        api.m_OptionsLoading = options ? EndGamesAPI.LoadStyle.PRELOAD : EndGamesAPI.LoadStyle.NONE;
        api.m_SaveUserOptionsLocally = true;
        api.m_SaveUserOptionsRemotely = true;
        return api;
    }

    static NewsLoader News()
    {
        GameObject go = new GameObject("NewEndNewsLoader");
        NewsLoader loader = go.AddComponent<NewsLoader>();
        loader.m_NewsText = new GameObject("NewsText").AddComponent<GUIText>();
        loader.m_NewsSubject = new GameObject("NewsSubject").AddComponent<GUIText>();
        return loader;
    }

    /// <summary>
    /// Messenger passes its arguments by ref, so the listener fills option in place. It stays null
    /// if no listener answers.
    /// </summary>
    static EndGamesAPIModels.Option Option(int id)
    {
        EndGamesAPIModels.Option option = null;
        Messenger<int, EndGamesAPIModels.Option>.BroadcastToAllListeners("EndAPI:GetOption", ref id, ref option);
        return option;
    }

    /// <summary>
    /// The broadcast order is id, parent, progress, not the order of this helper's parameters.
    /// </summary>
    static void SetOption(int id, float progress, int parent = 0)
    {
        Messenger<int, int, float>.BroadcastToAllListeners("EndAPI:SetOption", ref id, ref parent, ref progress);
    }

    /// <summary>
    /// Unlike UserValues.Unlocked, this answer also depends on the parent, as the SetOption test
    /// shows for option 3.
    /// </summary>
    static bool HasOption(int id)
    {
        bool unlocked = false;
        Messenger<int, bool>.BroadcastToAllListeners("EndAPI:HasOption", ref id, ref unlocked);
        return unlocked;
    }

    [Fact]
    public void NewsArrivesWrappedWithItsLinkAndCycles()
    {
        World.Fresh();
        string url;
        using (World.StartServer(out url))
        {
            NewsLoader loader = News();
            Api(url, false);
            // 0.2 s of simulated time is enough for the preloaded news to arrive from the local
            // server.
            Simulation.Run(0.2f);
            Assert.Equal("Down the Hatch is out now", loader.m_NewsSubject.text);
            Assert.Equal("Stinky is falling through\nthe Friendly Skies and he\nis very hungry.", loader.m_NewsText.text);
            Assert.Equal("http://www.brightharbor.example/downthehatch", loader.m_Newslink);
            // The second item has no link, so m_Newslink becomes empty. Two steps back from that
            // item wrap round to the last item, and AssignCurrentNews keeps it.
            loader.SendMessage("AssignNextNews");
            Assert.Equal("New trophies", loader.m_NewsSubject.text);
            Assert.Equal("", loader.m_Newslink);
            loader.SendMessage("AssignPreviousNews");
            loader.SendMessage("AssignPreviousNews");
            Assert.Equal("Thanks for playing", loader.m_NewsSubject.text);
            loader.SendMessage("AssignCurrentNews");
            Assert.Equal("Thanks for playing", loader.m_NewsSubject.text);
        }
    }

    [Fact]
    public void NoNewsShowsTheWelcomeItem()
    {
        World.Fresh();
        NewsLoader failed = News();
        Messenger.BroadcastToAllListeners("EndAPI:LoadNewsComplete");           // the service failed: no list at all
        Assert.Equal("Welcome!", failed.m_NewsSubject.text);
        NewsLoader loader = News();
        GameObject source = new GameObject("Source");
        // A source that answers with an empty list gives the same welcome item as no answer at
        // all.
        Messenger<List<EndGamesAPIModels.NewsItem>>.AddListener(source, "EndAPI:GetAllNews",
            (ref List<EndGamesAPIModels.NewsItem> news) => news = new List<EndGamesAPIModels.NewsItem>());
        Messenger.BroadcastToAllListeners("EndAPI:LoadNewsComplete");
        Assert.Equal("Welcome!", loader.m_NewsSubject.text);
        Assert.StartsWith("Check back later for the\nlatest", loader.m_NewsText.text);
    }

    [Fact]
    public void SetOptionRulesAndLockedParents()
    {
        World.Fresh();
        string url;
        using (World.StartServer(out url))
        {
            Api(url, true);
            Simulation.Run(0.2f);
            // Progress 40 is stored, but it is below what option 1 needs to unlock.
            SetOption(1, 40);
            Assert.Equal(40, Option(1).UserValues.Progress);
            Assert.False(Option(1).UserValues.Unlocked);

            SetOption(3, 50, 1);                   // completes at its AchievementAmount, under its parent
            Assert.True(Option(3).UserValues.Unlocked);
            Assert.False(HasOption(3));            // its parent is still locked
            // At 150, option 1 unlocks, so its child option 3 now counts as held.
            SetOption(1, 150);
            Assert.True(HasOption(3));
            SetOption(1, 100);                     // not repeatable: counted once
            Assert.Equal(1, Option(1).UserValues.Count);

            SetOption(2, 10);
            SetOption(2, EndGamesAPIModels.UserOption.s_ProgressPurchased);
            Assert.Equal(2, Option(2).UserValues.Count);   // repeatable: counts again
            // s_ProgressUsed takes one off the count, from 2 to 1.
            SetOption(2, EndGamesAPIModels.UserOption.s_ProgressUsed);
            Assert.Equal(1, Option(2).UserValues.Count);
        }
    }

    [Fact]
    public void UserOptionsAreSavedLocallyAndDirtyOnesPosted()
    {
        World.Fresh();
        string url;
        using (World.StartServer(out url))
        {
            Api(url, true);
            Simulation.Run(0.2f);
            // The account ID goes to the server as the ID query value, and the stub keeps saved
            // options separately for each ID.
            long account = 77;
            Messenger<long>.BroadcastToAllListeners("EndAPI:SetAccountID", ref account);
            Simulation.Run(0.2f);
            SetOption(2, 4);
            Messenger.BroadcastToAllListeners("EndAPI:SaveUserOptions");
            Simulation.Run(0.2f);
            // Reading the options back through the stub's account/options function shows the post
            // arrived. The expected fragment depends on the order of the JSON fields.
            string posted = new HttpClient().GetStringAsync(url + "account/options?ID=77").Result;
            Assert.Contains("\"OptionID\":2,\"ParentOptionID\":0,\"Progress\":4", posted);

            // The new EndGamesAPI does not load options and no account ID is sent, so progress 4
            // must come from the copy saved locally.
            World.Restart();
            Api(url, false);
            Simulation.Run(0.2f);
            Dictionary<int, EndGamesAPIModels.UserOption> options = null;
            Messenger<Dictionary<int, EndGamesAPIModels.UserOption>>.BroadcastToAllListeners("EndAPI:GetUserOptions", ref options);
            Assert.Equal(4, options[2].Progress);
        }
    }

    [Fact]
    public void CachedNewsIsUsedWhenTheServerIsDown()
    {
        World.Fresh();
        string url;
        using (World.StartServer(out url))
        {
            Api(url, false);
            Simulation.Run(0.2f);
        }
        World.Restart();
        NewsLoader loader = News();
        Api(url, false);
        // The request to the stopped server fails, and the subject shown is the news cached by the
        // first run.
        Simulation.Run(1f);
        Assert.Equal("Down the Hatch is out now", loader.m_NewsSubject.text);
    }
}
