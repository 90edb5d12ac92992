/*
 * A singleton kept across scene loads that wraps the Unity Social API for sign-in, leaderboard
 * display and score reporting. It also checks internet access by fetching a page. Awake keeps the
 * first instance and destroys any later copy. CheckConnection relies on GetHtmlFromUri, which
 * returns an empty string on any exception or on a status outside 200 to 298. Otherwise it returns
 * the 80-character read buffer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Net;
using System.IO;

public class GameService : MonoBehaviour {

    public static GameService Instance;

    public int hiScore = 100;
    private string leaderBoardId = "Anime War LeaderBoard";
    public string connectionCheckUrl = "http://google.com";

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != Instance)
        {
            Destroy(gameObject);
        }
    }

    public void ManualConnect()
    {
        Social.localUser.Authenticate(success => { if (success) OnPlayerConnected(); else OnPlayerDisconnected(); });
    }

    public bool HasConnected()
    {
        return Social.localUser.authenticated;
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void SubmitScore()
    {
        // Refreshes hiScore from DataScript, then reports it under the leaderboard id held in
        // leaderBoardId.
        hiScore = DataScript.Instance.GetHiScore();
        Social.ReportScore(hiScore, leaderBoardId, success => { });
    }

    private void OnPlayerConnected()
    {

    }

    private void OnPlayerDisconnected()
    {

    }

    public bool CheckConnection()
    {
        string HtmlText = GetHtmlFromUri(connectionCheckUrl);

        // Any accepted status gives a non-empty string, because GetHtmlFromUri appends all 80
        // buffer characters, so true means the request succeeded.
        if (HtmlText == string.Empty)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public string GetHtmlFromUri(string resource)
    {
        string html = string.Empty;
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(resource);

        try
        {
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                // Accepts status codes 200 through 298. A 200 reads the body, while any other
                // status ends with an empty string.
                bool isSuccess = (int)resp.StatusCode < 299 && (int)resp.StatusCode >= 200;
                if (isSuccess)
                {
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        //We are limiting the array to 80 so we don't have
                        //to parse the entire html document
                        char[] cs = new char[80];
                        reader.Read(cs, 0, cs.Length);
                        // All 80 buffer slots are appended, including those left at the default
                        // null character when the body is shorter.
                        foreach(char ch in cs)
                        {
                            html += ch;
                        }
                    }
                }
            }
        }
        catch
        {
            // Any exception from the request or the read returns an empty string.
            return string.Empty;
        }
        return html;
    }
}
