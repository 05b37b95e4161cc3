/*
 * Talks to the score service over HTTP in coroutines. Start checks the game's version, UpdateTop
 * fetches and shows the ranking, and UpdateScore validates a nickname and posts a score. Each JSON
 * reply is parsed with LitJson and branched on its first member as a status code, where "1" means
 * success and other codes become messages. Short notices go through tishi, which reuses the
 * BoolWindow dialog. Network failure during the version check, forced updates and code -4 use
 * TishiWinManager with a callback that quits the application.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using LitJson;

public class PostManager : MonoBehaviour
{
    public GameObject TopText;
    public GameObject tishiText;
    public GameObject InputText;

    public GameObject BoolWindow;

    public GameObject TopBlackBg;

    public GameObject TopWin;

    public GameObject SetTopPost;

    public WorkWinManager workWinManager;

    public TishiWinManager tishiWinManager;

    /// <summary>
    /// Base address of the service, taken from the SCORE_SERVICE_URL environment variable when it
    /// is set and from the built-in default otherwise.
    /// </summary>
    static string URL = System.Environment.GetEnvironmentVariable("SCORE_SERVICE_URL") ?? "https://www.puzzlescores.example";
    /// <summary>
    /// Sent as gameName in the version query, so the reply concerns this game.
    /// </summary>
    string GameName = "第十道推理题";

    /// <summary>
    /// This build's version number; an update notice appears only when the server's nVersion is
    /// larger.
    /// </summary>
    int Version = 40;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GetVersion());
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnApplicationPause(bool pauseStatus)
    {
        Debug.Log("OnApplicationPause");
    }

    void OnApplicationQuit()
    {
        Debug.Log("OnApplicationQuit");
    }

    IEnumerator GetPostTop()
    {
        using (UnityWebRequest www = UnityWebRequest.Get(URL + "/api/rank?key=YOUR_API_KEY"))
        {
            yield return www.SendWebRequest();
            // Network and HTTP failures only show a notice; the ranking window stays closed.
            if (www.isNetworkError || www.isHttpError)
            {
                tishi("网络链接失败，请检查网络");

            }
            else
            {
                JsonData jsonData = JsonMapper.ToObject(www.downloadHandler.text);
                string Text = string.Empty;
                // LitJson indexes an object by position, so jsonData[0] is the first member and
                // jsonData[2] the third, here the array of ranking entries with score and name.
                switch (jsonData[0].ToString())
                {
                    case "1":
                        for (int i = 0; i < jsonData[2].Count; i++)
                        {
                            Text += "Top" + (i + 1).ToString() + "(" + jsonData[2][i]["score"].ToString() + "):" + jsonData[2][i]["name"].ToString() + "\n";

                            // The break comes after appending, so at most 30 lines, Top1 to Top30,
                            // are shown.
                            if (i >= 29)
                            {
                                break;
                            }
                        }

                        TopText.GetComponent<Text>().text = Text;

                        // The ranking window opens only on success; an unlisted status code shows
                        // nothing at all.
                        TopBlackBg.GetComponent<TopBlackBg>().OpenWin(TopWin);
                        break;

                    case "0":
                        tishi("参数错误(0),请重启游戏");
                        break;

                    case "-1":
                        tishi("密钥错误(-1),请联系作者");
                        break;

                    case "-2":
                        tishi("提交的名字以存在，请重新提交");
                        break;
                }


            }

        }
    }

    IEnumerator GetVersion()
    {
        using (UnityWebRequest www = UnityWebRequest.Get(URL + "/api/latestVersion?key=YOUR_API_KEY&gameName=" + GameName))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                // No retry is made; the notice's callback calls Application.Quit.
                tishiWinManager.StartTishi("网络链接失败，请检查网络或联系作者\nsupport@puzzlescores.example",new TishiWinManager.Event(delegate ()
                {
                    Application.Quit();
                }));

            }
            else
            {

                print(www.downloadHandler.text);
                JsonData jsonData = JsonMapper.ToObject(www.downloadHandler.text);
                switch (jsonData[0].ToString())
                {
                    case "1":
                        // For example, Version 40 with nVersion 41 gives a notice, while an
                        // nVersion of 40 or lower only prints the up-to-date message.
                        if(Version < int.Parse(jsonData["data"]["nVersion"].ToString()))
                        {
                            // isForce is compared as text, and LitJson prints a JSON true as True.
                            // A forced update therefore quits from its callback, while an optional
                            // one passes an empty callback and lets play go on.
                            if (jsonData["data"]["isForce"].ToString() == "True")
                            {
                                tishiWinManager.StartTishi(jsonData["data"]["intro"].ToString(), new TishiWinManager.Event(delegate ()
                                {
                                    Application.Quit();
                                }));

                            }
                            else
                            {
                                tishiWinManager.StartTishi(jsonData["data"]["intro"].ToString(), new TishiWinManager.Event(delegate ()
                                {

                                }));

                            }

                        }
                        else
                        {
                            print("已经为最新版本");
                        }
                        break;

                    case "0":
                        tishi("参数错误2(0),请重启游戏");
                        break;

                    case "-1":
                        tishi("密钥错误2(-1),请联系作者");
                        break;

                    case "-2":
                        tishi("错误代码-2，请联系作者");
                        
                        break;

                    // Unlike codes 0, -1 and -2, which use the closable tishi dialog, -4 quits
                    // from its callback.
                    case "-4":
                        tishiWinManager.StartTishi("错误代码，不存在版本验证，请联系作者", new TishiWinManager.Event(delegate ()
                        {
                            Application.Quit();
                        }));
                        break;
                }


            }

        }
    }

    IEnumerator SetPostTop()
    {
        WWWForm form = new WWWForm();
        form.AddField("key", "YOUR_API_KEY");
        form.AddField("name", InputText.GetComponent<Text>().text);
        // ListAddWork runs before WorkNum is read, so the score uses the count as it stands after
        // that call.
        workWinManager.ListAddWork();
        print(workWinManager.WorkNum);
        // Score = WorkNum + lv × 10; lv 3 and WorkNum 12 give 42, and lv counts as 1 when it was
        // never stored.
        form.AddField("score", workWinManager.WorkNum + (PlayerPrefs.GetInt("lv", 1) * 10));
        using (UnityWebRequest www = UnityWebRequest.Post(URL + "/api/score", form))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                // Submit errors appear in red inside the post window, which stays open so the name
                // can be changed and sent again.
                tishiText.GetComponent<Text>().color = Color.red;
                tishiText.GetComponent<Text>().text = "网络错误，请检查网络链接" + www.error;

            }
            else
            {
                JsonData jsonData = JsonMapper.ToObject(www.downloadHandler.text);
                switch (jsonData[0].ToString())
                {
                    case "1":
                        // The nickname is saved only after the server accepts it, and OpenPostWin
                        // preloads it next time.
                        PlayerPrefs.SetString("name", InputText.GetComponent<Text>().text);
                        ClosePostWin();
                        tishi("分数提交成功");
                        break;

                    case "0":
                        tishiText.GetComponent<Text>().color = Color.red;
                        tishiText.GetComponent<Text>().text = "参数错误(0),请重试";
                        break;

                    case "-1":
                        tishiText.GetComponent<Text>().color = Color.red;
                        tishiText.GetComponent<Text>().text = "密钥错误(-1),请联系作者";
                        break;

                    case "-2":
                        tishiText.GetComponent<Text>().color = Color.red;
                        tishiText.GetComponent<Text>().text = "提交的名字以存在，请重新提交";
                        break;
                }


            }



        }
    }

    public void ClosePostWin()
    {
        SetTopPost.SetActive(false);
    }

    /// <summary>
    /// Resets the hint to black, undoing any red error left by a previous attempt.
    /// </summary>
    public void OpenPostWin()
    {
        SetTopPost.SetActive(true);
        tishiText.GetComponent<Text>().color = Color.black;
        tishiText.GetComponent<Text>().text = "请输入昵称";
        InputText.GetComponent<Text>().text = PlayerPrefs.GetString("name", string.Empty);
    }

    public void UpdateTop()
    {
        StartCoroutine(GetPostTop());
    }

    public void UpdateScore()
    {
        // An empty name is refused before any request is built.
        if(InputText.GetComponent<Text>().text == string.Empty)
        {
            tishiText.GetComponent<Text>().color = Color.red;
            tishiText.GetComponent<Text>().text = "请输入名字后再进行提交";
            return;
        }
        // Byte length is counted as GBK does, two for a Chinese character and one for a letter, on
        // every platform: five Chinese characters or ten letters pass; 11 bytes or more is rejected.
        if (System.Linq.Enumerable.Sum(InputText.GetComponent<Text>().text, c => c < 128 ? 1 : 2) >= 11 )
        {
            tishiText.GetComponent<Text>().color = Color.red;
            tishiText.GetComponent<Text>().text = "名字不能大于五个字";
            return;
        }

        StartCoroutine(SetPostTop());
    }

    /// <summary>
    /// EventID 3 makes BoolWindowManager.OnButton only close the window.
    /// </summary>
    public void tishi(string Text)
    {
        BoolWindow.GetComponent<BoolWindowManager>().TextGameObject.GetComponent<Text>().text = Text;
        BoolWindow.GetComponent<BoolWindowManager>().EventID = 3;
        TopBlackBg.GetComponent<TopBlackBg>().OpenWin(BoolWindow);
    }
}
