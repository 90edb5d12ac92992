/*
 * Covers the menu features that reach outside services: leaderboard sign-in and score reporting,
 * ad removal kept across restarts, the rate prompt that depends on a connection check, and the
 * click sound. The rate test runs a local HttpListener on a free port and points
 * Kit.ConnectionCheckUrl at it. Answer serves each request and registers itself again for the next
 * one. Results are read from the tagged lines in Play.Output.
 */
using System.Net;
using System.Reflection;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MenuServicesTests
{
    [Fact]
    public void TheFirstLeaderboardTapSignsInAndTheNextSubmitsAndShowsTheHighScore()
    {
        Play.Launch();
        // The high score is saved before Restart so the menu reads 42.
        PlayerPrefs.SetInt("HiScore", 42);
        Play.Restart();
        Play.Run("click LeaderBoard");
        // The first tap only signs in; no score is reported until the second tap.
        Assert.Contains("[social] signed in", Play.Output.ToString());
        Assert.DoesNotContain("[social] score", Play.Output.ToString());
        Play.Run("click LeaderBoard");
        Assert.Contains("[social] score 42 reported to Anime War LeaderBoard", Play.Output.ToString());
        Assert.Contains("[social] leaderboard Anime War LeaderBoard: 42", Play.Output.ToString());
    }

    [Fact]
    public void RemovedAdsStayRemovedAfterARestart()
    {
        Play.Launch();
        Play.Run("click Unlock");
        Play.Restart();
        Play.Run("click Shop", "click BuyCoins");
        var store = (IStoreListener)Object.FindObjectsOfType<UnityIAP>()[0];
        // Calls ProcessPurchase directly as a paid store answer for ProductIds[0], which these
        // tests expect to remove ads and hide BuyRemoveAds.
        store.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(MenuScene.ProductIds[0], ProductType.Consumable))));
        Assert.False(Play.Shown("BuyRemoveAds"));
        FieldInfo lastTime = typeof(AdmobManager).GetField("lastTime", BindingFlags.Instance | BindingFlags.NonPublic);
        // Moving lastTime 31 seconds back makes an interstitial due, so the absence of any "[ad]"
        // line proves the ads are gone rather than waiting on the interval.
        lastTime.SetValue(AdmobManager.Instance, System.DateTime.UtcNow.AddSeconds(-31));
        Play.Run("click CloseBuyCoins", "click CloseShop", "click Play", "wait 0.1", "click Pause", "click PauseQuit", "wait 0.1");
        Assert.DoesNotContain("[ad]", Play.Output.ToString());

        // After the restart, the saved removal must still hide the button and stop the ads.
        Play.Restart();
        Play.Run("click Shop", "click BuyCoins");
        Assert.False(Play.Shown("BuyRemoveAds"));
        lastTime.SetValue(AdmobManager.Instance, System.DateTime.UtcNow.AddSeconds(-31));
        Play.Run("click CloseBuyCoins", "click CloseShop", "click Play", "wait 0.1", "click Pause", "click PauseQuit", "wait 0.1");
        Assert.DoesNotContain("[ad]", Play.Output.ToString());
    }

    [Fact]
    public void TheRatePromptAsksWhenTheConnectionCheckAnswersAndPaysItsBonus()
    {
        var listener = new HttpListener();
        string url = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(url);
        listener.Start();
        listener.BeginGetContext(Answer, listener);
        Kit.ConnectionCheckUrl = url;
        try
        {
            Play.Launch();
            // Four restarts after the first launch make five launches in all, after which the
            // answered connection check shows the rate panel.
            for (int launch = 2; launch <= 5; launch++) Play.Restart();
            Assert.True(Play.Shown("RatePanel"));
            Play.Run("click RateForCoins");
            // Rating pays a 500 coin bonus: 9000 + 500 = 9500.
            Assert.Equal(9500, DataScript.coin);
            Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.tapgame", Play.Output.ToString());
            Play.Restart();
            Assert.False(Play.Shown("RatePanel"));
            Assert.False(Play.Shown("RateUs"));

            PlayerPrefs.SetInt("rate", 4);
            // With the rate pref at 4 and the listener stopped, the check gets no answer, so only
            // the RateUs button shows, not the panel.
            listener.Stop();
            Play.Restart();
            Assert.False(Play.Shown("RatePanel"));
            Assert.True(Play.Shown("RateUs"));
        }
        finally
        {
            listener.Close();
            // The finally block puts the default URL back even if an assertion fails.
            Kit.ConnectionCheckUrl = "http://127.0.0.1:8080/";
        }
    }

    static int FreePort()
    {
        // Binding to port 0 lets the OS choose a free port; stopping the probe frees it for the
        // HttpListener.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static void Answer(System.IAsyncResult result)
    {
        var listener = (HttpListener)result.AsyncState;
        // After the listener is stopped the pending callback still runs, so it returns early
        // instead of ending a request.
        if (!listener.IsListening) return;
        HttpListenerContext context = listener.EndGetContext(result);
        byte[] body = Encoding.UTF8.GetBytes("<html>online</html>");
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
        // Registers for the next request so that every launch's connection check is answered.
        listener.BeginGetContext(Answer, listener);
    }

    [Fact]
    public void ClickSoundIsItsOwnClip()
    {
        Play.Launch();
        Play.Run("click Next");
        Assert.Contains("[sound] click_tach", Play.Output.ToString());
        Assert.DoesNotContain("[sound] switchSound", Play.Output.ToString());
    }
}
