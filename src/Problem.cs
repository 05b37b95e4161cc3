/*
 * Holds one generated multiple-choice puzzle: its position in the set, a type ID from 1 to 17, the
 * correct option as 1–4, four option texts and the values filled into the question. The
 * constructor picks, by type ID, a question template, the IsCopy flag and the range of set sizes
 * the type allows. IsInstantiate tests a set size against that range. ProblemToString,
 * AnswerToString and ToAnswer turn the stored data into display text, and GameObject links the
 * puzzle to the UI object whose ProblemManager shows it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Problem : MonoBehaviour
{
    private int index;//第几道题
    private int problemID;
    private int answer;//题目的答案下标

    private string problemText = string.Empty;
    private string[] arrAnswer = new string[4];
    /// <summary>
    /// Values substituted into the question. Types 3–7, 9, 10, 13, 14 and 17 read one entry and
    /// types 15 and 16 read six, so the list must be filled before ProblemToString is called for
    /// them.
    /// </summary>
    private List<string> parameter = new List<string>();

    private bool isCopy = true;

    /// <summary>
    /// Has the same name as the inherited gameObject member; the GameObject property returns this
    /// field, not the object the component is attached to.
    /// </summary>
    private GameObject gameObject;
    


    #region 制定最大最小参数
    private int MinProblem;//最小运算的题目数
    private int MaxProblem = -1;//最大运算的题目数 为-1

    #endregion

    public Problem(int index,int problemID,int answer)
    {
        // Index, type ID and answer are stored as given, with no range check.
        Index = index;

        ProblemID = problemID;

        Answer = answer;

        // A fresh four-slot array whose entries stay null until callers fill them.
        ArrAnswer = new string[4];

        // Every listed type sets MaxProblem to -1, so only MinProblem limits where it can appear.
        // An ID outside 1–17 keeps the field defaults: empty text, IsCopy true, MinProblem 0 and
        // MaxProblem -1.
        switch (problemID)
        {
            // In the templates, |1| to |6| mark where parameter values go; ProblemToString builds
            // its text from its own literals and does not read these templates.
            case 1:
                ProblemText = "以下选项中哪一题的答案与其他三项不同：";
                IsCopy = false;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 2:
                ProblemText = "以下选项中哪两题的答案相同：";
                IsCopy = true;
                MinProblem = 5;
                MaxProblem = -1;
                break;


            case 3:
                ProblemText = "以下选项中哪道题的答案与第|1|题相同：";
                IsCopy = true;
                MinProblem = 5;
                MaxProblem = -1;
                break;

            case 4:
                ProblemText = "以下选项中哪两道题的答案与第|1|题相同：";
                IsCopy = true;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 5:
                ProblemText = "在这|1|道题中，被选中次数最少的选项字母为：";
                IsCopy = false;
                MinProblem = 10;
                MaxProblem = -1;
                break;

            case 6:
                ProblemText = "在这|1|道题中，被选中次数最多的选项字母为：";
                IsCopy = false;
                MinProblem = 10;
                MaxProblem = -1;
                break;

            case 7:
                ProblemText = "在这|1|道题中，ABCD四个字母出现次数最多与最少值的差为：";
                IsCopy = false;
                MinProblem = 10;
                MaxProblem = -1;
                break;

            case 8:
                ProblemText = "以下选项中哪两题的答案不相邻：";
                IsCopy = true;
                MinProblem = 4;
                MaxProblem = -1;
                break;

            case 9:
                ProblemText = "以下选项中哪道题的答案与第|1|题的答案在字母上不相邻：";
                IsCopy = true;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 10:
                ProblemText = "以下选项中哪两道题的答案与第|1|题的答案在字母中不相邻：";
                IsCopy = true;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 11:
                ProblemText = "以下选项中哪一题的答案与其他三项相邻：";
                IsCopy = true;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 12:
                ProblemText = "以下选项中哪两题的答案相邻：";
                IsCopy = true;
                MinProblem = 4;
                MaxProblem = -1;
                break;

            case 13:
                ProblemText = "以下选项中哪题的答案与第|1|题的答案在字母中相邻：";
                IsCopy = true;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 14:
                ProblemText = "以下选项中哪两道题的答案与第|1|题的答案在字母中相邻：";
                IsCopy = true;
                MinProblem = 9;
                MaxProblem = -1;
                break;

            case 15:
                ProblemText = "已知(|1|题与|2|题的答案值|3|)与(|4|题与|5|题的答案值|6|)的真假性相反，那么X为：";
                IsCopy = false;
                MinProblem = 10;
                MaxProblem = -1;
                break;

            case 16:
                ProblemText = "已知(|1|题与|2|题的答案值|3|)与(|4|题与|5|题的答案值|6|)的真假性相同，那么X为：";
                IsCopy = false;
                MinProblem = 10;
                MaxProblem = -1;
                break;

            case 17:
                ProblemText = "请问第|1|题的答案为：";
                IsCopy = true;
                MinProblem = 1;
                MaxProblem = -1;
                break;

        }
    }

    #region 获取类下标和编号
    public int Index
    {
        get
        {
            return index;
        }
        set
        {
            index = value;
        }
    }

    public int ProblemID
    {
        get
        {
            return problemID;
        }
        set
        {
            problemID = value;
        }
    }

    public int Answer
    {
        get
        {
            return answer;
        }
        set
        {
            answer = value;
        }
    }
    #endregion

    #region 获取问题
    public string ProblemText
    {
        get
        {
            return problemText;
        }
        set
        {
            problemText = value;
        }
    }
    #endregion

    #region 获取答案
    public string[] ArrAnswer
    {
        get
        {
            return arrAnswer;
        }
        set
        {
            arrAnswer = value;
        }
    }
    #endregion

    #region 获取参数
    public List<string> Parameter
    {
        get
        {
            return parameter;
        }
        set
        {
            parameter = value;
        }
    }
    #endregion

    #region 判断实例化数
    public bool IsInstantiate(int MaxProblemNum)
    {
        
        bool re = false;
        // -1 is read as no upper bound; for example, type 5 needs 10, so set sizes 8 and 12 give
        // false and true. The second branch applies only when a real maximum is set and is
        // inclusive at both ends.
        if (MaxProblem == -1 & MaxProblemNum>=MinProblem){
            re = true;
        }else if(MaxProblemNum>=MinProblem & MaxProblemNum<= MaxProblem){
            re = true;
        }

        return re;
    }
    #endregion

    #region 简单编写
    public string ProblemToString()
    {
        string re = string.Empty;
        // Prefixes the question with its index and a dot; index 4 of type 17 with parameter "2"
        // gives 4.请问第2题的答案为：, and an unknown type gives an empty string.
        switch (problemID)
        {
            case 1:
                re = index.ToString() + "." + "以下选项中哪一题的答案与其他三项不同：";
                break;

            case 2:
                re = index.ToString() + "." + "以下选项中哪两题的答案相同：";
                break;


            case 3:
                re = index.ToString() + "." + "以下选项中哪道题的答案与第" + parameter[0] + "题相同：";
                break;

            case 4:
                re = index.ToString() + "." + "以下选项中哪两道题的答案与第" + parameter[0] + "题相同：";
                break;

            case 5:
                re = index.ToString() + "." + "在这" + parameter[0] + "道题中，被选中次数最少的选项字母为：";
                break;

            case 6:
                re = index.ToString() + "." + "在这" + parameter[0] + "道题中，被选中次数最多的选项字母为：";
                break;

            case 7:
                re = index.ToString() + "." + "在这" + parameter[0] + "道题中，ABCD四个字母出现次数最多与最少值的差为：";
                break;

            case 8:
                re = index.ToString() + "." + "以下选项中哪两题的答案不相邻：";
                break;

            case 9:
                re = index.ToString() + "." + "以下选项中哪道题的答案与第" + parameter[0] + "题的答案在字母上不相邻：";
                break;

            case 10:
                re = index.ToString() + "." + "以下选项中哪两道题的答案与第" + parameter[0] + "题的答案在字母中不相邻：";
                break;

            case 11:
                re = index.ToString() + "." + "以下选项中哪一题的答案与其他三项相邻：";
                break;

            case 12:
                re = index.ToString() + "." + "以下选项中哪两题的答案相邻：";
                break;

            case 13:
                re = index.ToString() + "." + "以下选项中哪题的答案与第" + parameter[0] + "题的答案在字母中相邻：";
                break;

            case 14:
                re = index.ToString() + "." + "以下选项中哪两道题的答案与第" + parameter[0] + "题的答案在字母中相邻：";
                break;

            case 15:
                re = index.ToString() + "." + "已知(" + parameter[0] + "题与" + parameter[1] + "题的答案值" + parameter[2] + ")与("
                    + parameter[3] + "题与" + parameter[4] + "题的答案值" + parameter[5] + ")的真假性相反，那么X为：";
                break;

            case 16:
                re = index.ToString() + "." + "已知(" + parameter[0] + "题与" + parameter[1] + "题的答案值" + parameter[2] + ")与("
                    + parameter[3] + "题与" + parameter[4] + "题的答案值" + parameter[5] + ")的真假性相同，那么X为：";
                break;

            case 17:
                re = index.ToString() + "." + "请问第" + parameter[0] + "题的答案为：";
                break;

        }
        return re;
    }

    public string AnswerToString(int AnswerID)
    {
        string re = string.Empty;
        // AnswerID is 1-based and selects both the letter and arrAnswer[AnswerID - 1], with every
        // dot turned into 和, so option 2 holding 3.5 becomes B、3和5. Other IDs give an empty
        // string, and the chosen option must not be null since Replace is called on it.
        switch (AnswerID)
        {
            case 1:
                re = "A、" + arrAnswer[AnswerID - 1].Replace(".", "和");
                break;

            case 2:
                re = "B、" + arrAnswer[AnswerID - 1].Replace(".", "和");
                break;

            case 3:
                re = "C、" + arrAnswer[AnswerID - 1].Replace(".", "和");
                break;

            case 4:
                re = "D、" + arrAnswer[AnswerID - 1].Replace(".", "和");
                break;
        }
        
        return re;
    }

    public string ToAnswer()
    {
        string re = string.Empty;
        // Same 1–4 to A–D mapping as Administrator.ToEnAnswer; values outside that range give an
        // empty string.
        switch (answer)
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
    #endregion

    #region 实例化游戏物体

    /// <summary>
    /// Set by callers once the UI object exists; Administrator reaches the problem's ProblemManager
    /// and answer button through it.
    /// </summary>
    public GameObject GameObject
    {
        get
        {
            return gameObject;
        }
        set
        {
            gameObject = value;
        }
    }

    public bool IsCopy
    {
        get
        {
            return isCopy;
        }
        set
        {
            isCopy = value;
        }
    }
    #endregion

}
