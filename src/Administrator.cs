/*
 * Handles the settings and answer-display buttons. Every public method moves the InputText panel
 * to y = -10000, and most then write a message or a listing into it. RemLv, AddLv and CleanConfig
 * ask the StartTRP component on ListProblem to change its level settings. They then show the "lv"
 * preference in LvText, read back after that call so it reflects whatever the call stored.
 * LookAnswer and TextProblem instead read StartTRP's listProblem and reach each problem's
 * on-screen controls through Problem.GameObject and its ProblemManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Administrator : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject LvText;
    public GameObject InputText;
    public GameObject ListProblem;

    public GameObject PlayerUIText;

    public GameObject titleText;

    /// <summary>
    /// Height in UI units for one problem's worth of text; TextProblem multiplies it by the problem
    /// count.
    /// </summary>
    private static int ProblemTextHeight = 388;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RemLv()
    {

        // Restores the one-problem height, undoing the taller size TextProblem may have set,
        // before the panel is moved and reused for a status message.
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -10000);
        ListProblem.GetComponent<StartTRP>().CleanProblemObject();
        InputText.GetComponent<Text>().text = "设置成功";
        // Each decrement is requested only while the stored value is above 1, checked against
        // PlayerPrefs at that moment. With lv = 1 and lvIndex = 3, only SetConfig(0, -1) is
        // called.
        if (PlayerPrefs.GetInt("lv", 1) > 1)
        {
            ListProblem.GetComponent<StartTRP>().SetConfig(-1, 0);
        }
        if (PlayerPrefs.GetInt("lvIndex", 1) >1)
        {
            ListProblem.GetComponent<StartTRP>().SetConfig(0, -1);
        }
        LvText.GetComponent<Text>().text = PlayerPrefs.GetInt("lv", 1).ToString();
    }

    public void AddLv()
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -10000);
        ListProblem.GetComponent<StartTRP>().CleanProblemObject();
        InputText.GetComponent<Text>().text = "设置成功";
        // Unlike RemLv, the increase is requested with no upper check.
        ListProblem.GetComponent<StartTRP>().SetConfig(1, 1);
        LvText.GetComponent<Text>().text = PlayerPrefs.GetInt("lv",1).ToString();
    }

    public void CleanConfig()
    {
        // DeleteAll wipes every stored key, not only the level values: the saved nickname and the
        // per-name flags LookWorkManager keeps go too.
        PlayerPrefs.DeleteAll();
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -10000);
        InputText.GetComponent<Text>().text = "以清除所有缓存数据，等级和关卡已被重置";
        ListProblem.GetComponent<StartTRP>().SetConfig(0, 0);
        LvText.GetComponent<Text>().text = PlayerPrefs.GetInt("lv", 1).ToString();
    }

    /// <summary>
    /// textProblemText is the toggle button's label; its text is both the state and the display,
    /// flipping between the show and hide labels.
    /// </summary>
    public void LookAnswer(GameObject textProblemText)
    {
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ProblemTextHeight);
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -10000);
        List<Problem> listProblem = ListProblem.GetComponent<StartTRP>().listProblem;
        // With no problems generated, the label is left untouched and only a prompt is shown.
        if (listProblem.Count == 0)
        {
            InputText.GetComponent<Text>().text = "请在生成题目后再点击转化为文本";
            return;
        }

        if (textProblemText.GetComponent<Text>().text == "显示答案")
        {
            textProblemText.GetComponent<Text>().text = "隐藏答案";
            InputText.GetComponent<Text>().text = "以显示全部答案";

        } else if (textProblemText.GetComponent<Text>().text == "隐藏答案")
        {
            textProblemText.GetComponent<Text>().text = "显示答案";
            InputText.GetComponent<Text>().text = "以隐藏全部答案";
        }

        // The loop reads the label after the flip. The show label means answers are now hidden, so
        // SetAnswerButton(false) swaps each problem back to its player object; a label matching
        // neither text makes the loop do nothing. Each ProblemButton is found on the parent of the
        // problem's AnswerText.
        for (int i = 0; i < listProblem.Count; i++)
        {
            if (textProblemText.GetComponent<Text>().text == "显示答案")
            {
                listProblem[i].GameObject.GetComponent<ProblemManager>().AnswerText.GetComponent<RectTransform>().parent.gameObject.GetComponent<ProblemButton>().SetAnswerButton(false);

            } else if (textProblemText.GetComponent<Text>().text == "隐藏答案")
            {
                listProblem[i].GameObject.GetComponent<ProblemManager>().AnswerText.GetComponent<RectTransform>().parent.gameObject.GetComponent<ProblemButton>().SetAnswerButton(true);
            }
        }
    }

    public void TextProblem()
    {
        // Height scales with GetMaxProblem rather than with the list length; for example, 10 gives
        // 388 × 10 = 3880.
        InputText.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, ProblemTextHeight * ListProblem.GetComponent<StartTRP>().GetMaxProblem());
        InputText.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -10000);
        List <Problem> listProblem = ListProblem.GetComponent<StartTRP>().listProblem;
        InputText.GetComponent<Text>().text = string.Empty;
        for(int i=0; i<listProblem.Count; i++)
        {
            // Each problem becomes six lines plus a blank one: the numbered question, two spaces
            // and the answer letter, then options A to D, with dots in option text turned into 和
            // by AnswerToString.
            InputText.GetComponent<Text>().text += listProblem[i].ProblemToString() + "  " + ToEnAnswer(listProblem[i].Answer) + "\n" + listProblem[i].AnswerToString(1) + "\n" + listProblem[i].AnswerToString(2) + "\n" + listProblem[i].AnswerToString(3) + "\n" + listProblem[i].AnswerToString(4) + "\n\n";
        }
        // Checked after the loop, so an empty list replaces the cleared text with the prompt.
        if (listProblem.Count == 0)
        {
            InputText.GetComponent<Text>().text = "请在生成题目后再点击转化为文本";
        }
    }

    /// <summary>
    /// Maps answer 1–4 to A–D like Problem.ToAnswer; any other value yields an empty string, so the
    /// question line then ends with just the two spaces.
    /// </summary>
    string ToEnAnswer(int Answer)
    {
        string re = string.Empty;
        switch (Answer)
        {
            case 1:
                re = "A";
                break;
            case 2:
                re = "B";
                break;
            case 3:
                re = "C";
                break;
            case 4:
                re = "D";
                break;
        }
        return re;
    }
}
