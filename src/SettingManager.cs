/*
 * Handles the settings panel's buttons. Most write a message into InputText after sizing it to one
 * block of ProblemTextHeight and setting its anchored y to -10000; GetProblemButton sizes it to
 * one block per problem instead. The level buttons step the stored lvIndex through StartTRP,
 * between 1 and the stored lv. The quit button fills in the shared confirmation window and opens
 * it through TopBlackBg.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoBehaviour
{
    public GameObject InputText; //标题节点
    public GameObject ListProblem; //获取题目列表

    public GameObject LvIndexText; //当前关卡节点

    public GameObject TitleText; //输出文本节点

    public WorkWinManager WorkWin; //工作窗口节点
    public TopBlackBg TopBlackBg; //灰色遮罩节点
    public GameObject BoolWindow; //bool 窗口节点
    /// <summary>
    /// Height of one problem block; GetProblemButton multiplies it by StartTRP.GetMaxProblem(), so
    /// 5 gives 1940.
    /// </summary>
    static private int ProblemTextHeight = 388; //抽取题目打印的节点长度

    public void DebugButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        InputText.GetComponent<Text>().text = "您的此次生成的题目以打包发送给我们，我们会尽快审核并找出相关bug进行修改";

        InputText.GetComponent<Text>().text = "该功能暂未启用";

        string DebugOut = string.Empty;

        List<Problem> PList = ListProblem.GetComponent<StartTRP>().listProblem;
        for (int i = 0; i < PList.Count; i++)
        {
            // Each entry is the problem text, its answer letter, then the four options on separate
            // lines, with a blank line between problems; the result stays in the local string.
            DebugOut += PList[i].ProblemToString() + "  " + ToEnAnswer(PList[i].Answer) + "\n" + PList[i].AnswerToString(1) + "\n" +
                PList[i].AnswerToString(2) + "\n" + PList[i].AnswerToString(3) + "\n" + PList[i].AnswerToString(4) + "\n\n";
        }
    }

    /// <summary>
    /// Maps answer numbers 1 to 4 onto the letters A to D; any other number yields an empty string.
    /// </summary>
    private string ToEnAnswer(int Answer)
    {
        string EnAnswer = string.Empty;
        switch (Answer)
        {
            case 1: EnAnswer = "A"; break;
            case 2: EnAnswer = "B"; break;
            case 3: EnAnswer = "C"; break;
            case 4: EnAnswer = "D"; break;
        }
        return EnAnswer;
    }

    //背景音乐
    public void AudioButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        // Toggles the AudioSource on the problem list object: a stopped source starts, a playing
        // one stops, and the message reports which.
        if (ListProblem.GetComponent<AudioSource>().isPlaying == false)
        {
            ListProblem.GetComponent<AudioSource>().Play();
            InputText.GetComponent<Text>().text = "音乐以开启";
        }
        else
        {
            ListProblem.GetComponent<AudioSource>().Stop();
            InputText.GetComponent<Text>().text = "音乐以关闭";
        }
    }

    //关卡加成
    public void RymerButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        InputText.GetComponent<Text>().text = ListProblem.GetComponent<StartTRP>().RymerText;
    }

    //获取题目
    public void GetProblemButton()
    {
        // Height is GetMaxProblem() blocks; for example 3 gives 1164.
        int Height = ListProblem.GetComponent<StartTRP>().GetMaxProblem() * ProblemTextHeight;
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, Height);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        List<Problem> PList = ListProblem.GetComponent<StartTRP>().listProblem;

        InputText.GetComponent<Text>().text = string.Empty;
        for (int i = 0; i < PList.Count; i++)
        {
            InputText.GetComponent<Text>().text += PList[i].ProblemToString() + "\n" + PList[i].AnswerToString(1) + "\n" +
                PList[i].AnswerToString(2) + "\n" + PList[i].AnswerToString(3) + "\n" + PList[i].AnswerToString(4) + "\n\n";
        }
        // With an empty list the loop adds nothing, and this message replaces the empty text.
        if (PList.Count == 0) //当还未生成题目时
        {
            InputText.GetComponent<Text>().text = "请在生成题目后再点击转化为文本";
        }
    }

    //游戏点赞
    public void LoveButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        InputText.GetComponent<Text>().text = "如果你跟我一样喜欢思考喜欢推理，并觉得这游戏很有意义，给个好评可否！！！";
    }

    //作者邮箱
    public void EmailButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        InputText.GetComponent<Text>().text = "作者邮箱：author@mail.example";
    }

    //支持游戏
    public void MoneyButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);

        InputText.GetComponent<Text>().text = "正所谓不能氪金的游戏不是好游戏";

        InputText.GetComponent<Text>().text = "该功能暂未启用";
    }

    //工作室
    public void WorkButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);

        // The mask window is closed before the work window opens.
        this.TopBlackBg.CloseWin();
        WorkWin.OpenWorkWin();
    }

    //退出游戏
    public void OtherButton()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        InputText.GetComponent<Text>().text = "退出游戏";
        // Text and EventID are written before OpenWin, so the window shows this prompt and carries
        // id 4 when it appears.
        BoolWindow.GetComponent<BoolWindowManager>().TextGameObject.GetComponent<Text>().text = "是否关闭游戏？"; //都使用同一个图层进行处理
        BoolWindow.GetComponent<BoolWindowManager>().EventID = 4;

        this.TopBlackBg.GetComponent<TopBlackBg>().OpenWin(BoolWindow);
    }

    /// <summary>
    /// 减少当前目标关卡
    /// </summary>
    public void RemLvIndex()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        // Problems are cleared and the label reset to white before the bound check, so both happen
        // even when the level does not change.
        ListProblem.GetComponent<StartTRP>().CleanProblemObject();
        LvIndexText.GetComponent<Text>().color = Color.white;
        InputText.GetComponent<Text>().text = "设置成功";
        // lvIndex defaults to 1 when unset, and 1 is the floor, so a missing key counts as already
        // at the bottom.
        if (PlayerPrefs.GetInt("lvIndex", 1) == 1) //当已经到底的时候
        {
            InputText.GetComponent<Text>().text = "已到达关卡下限";
            LvIndexText.GetComponent<Text>().color = Color.red;
        }
        else
        {
            // The second argument is the step; AddLvIndex passes +1. The label below re-reads
            // PlayerPrefs, so it shows whatever value is stored after this call.
            ListProblem.GetComponent<StartTRP>().SetConfig(0, -1);
        }
        LvIndexText.GetComponent<Text>().text = PlayerPrefs.GetInt("lvIndex", 1).ToString();
    }

    /// <summary>
    /// 增大当前目标关卡
    /// </summary>
    public void AddLvIndex()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
            RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -10000f);
        ListProblem.GetComponent<StartTRP>().CleanProblemObject();
        LvIndexText.GetComponent<Text>().color = Color.white;
        InputText.GetComponent<Text>().text = "设置成功";
        // The ceiling is the stored lv: with lv 3 and lvIndex 3 the change is refused and the
        // label turns red, while lvIndex 2 calls SetConfig(0, 1).
        if (PlayerPrefs.GetInt("lv", 1) == PlayerPrefs.GetInt("lvIndex", 1)) //当已经到顶的时候
        {
            InputText.GetComponent<Text>().text = "已到达关卡上限，请提升等级，关卡根据等级而解锁";
            LvIndexText.GetComponent<Text>().color = Color.red;
        }
        else
        {
            ListProblem.GetComponent<StartTRP>().SetConfig(0, 1);
        }
        LvIndexText.GetComponent<Text>().text = PlayerPrefs.GetInt("lvIndex", 1).ToString();
    }


    // Update is called once per frame
    void Update()
    {

    }

    void Start()
    {

    }
}
