/*
 * Runs one round of a logic quiz. It builds a set of multiple-choice problems whose options refer
 * to the answers of the other problems, shows them as prefab instances under this object, and
 * grades the player's choices. Generation runs in three steps: AddListProblem picks a problem type
 * and a random correct slot from 1 to 4 for each problem, the SetAnswer builders write four option
 * strings that fit the type's rule, and PrintProblem creates and fills the UI. Grading reads the
 * toggles into InputListAnswer and runs the ReSetAnswer check for each type, judging every choice
 * against the player's own other choices rather than the stored Answer. It may then raise or lower
 * the level values kept in PlayerPrefs. The shuffle arrays and cursors used during generation are
 * shared state that CleanProblemObject must reset before each new set, and the label 重置游戏 on the
 * start button marks a graded round.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Attached to the container whose child RectTransforms are the problem prefabs. StartButton and
/// RefreshButton count those children to tell whether a problem set exists.
/// </summary>
public class StartTRP : MonoBehaviour {

    /// <summary>
    /// Number of problem types. Type IDs are drawn from 1 to this value, and both dispatch switches
    /// have one case per ID, so raising it needs matching builder and checker cases.
    /// </summary>
    public static int MaxProblemID = 17; //问题总数
    /// <summary>
    /// Problem count for the current round. It is static, so every instance shares it. Start and
    /// SetConfig set it from the saved lvIndex, and the generation loop and the array sizes read
    /// it.
    /// </summary>
    public static int MaxProblem = 1; //当前问题数

    public GameObject ProblemPre; //问题预制体
    public GameObject TopBlackBg; //弹窗背景
    public GameObject BoolWindow; //询问窗口
    public GameObject EndWindow; //结果窗口
    public GameObject StartButtonText; //开始按钮文本
    public GameObject PlayerUIText; //玩家RP文本
    public GameObject titleText; //标题文本
    public GameObject SettingBg; //设置背景
    public GameObject Administrator; //管理员窗口
    public GameObject AuthorText; //作者文本
    public PostManager SetPostTopScript; //设置问题目录
    
    public string RymerText;
    public LookWorkManager lookWorkManager;
    public ChatWinManager ChatWinScript;
    
    
    /// <summary>
    /// How many entries of ArrProblemID have been handed out. At 0 GetProblemID refills and
    /// shuffles the array, and at MaxProblemID it starts a new pass.
    /// </summary>
    private int ProblemIDindex; //问题标志索引
    /// <summary>
    /// 1-based position in ArrListProblemIndex of the last problem returned by the answer-filtered
    /// scan in GetProblem_X. It is kept across calls, so repeated requests for one letter walk on
    /// to further problems.
    /// </summary>
    private int ListProblemindex_X; //问题列表随机索引
    /// <summary>
    /// 1-based position of the last problem returned by the unfiltered round-robin in GetProblem_X.
    /// It is kept apart from ListProblemindex_X so the two walks do not move each other.
    /// </summary>
    private int ListProblemindex; //问题列表随机索引

    public List<Problem> listProblem = new List<Problem>(); //题目列表
    /// <summary>
    /// Permutation of type IDs 1 to MaxProblemID, consumed one entry at a time by GetProblemID.
    /// </summary>
    private int[] ArrProblemID = new int[MaxProblemID]; //问题索引乱序列表
    /// <summary>
    /// Permutation of problem numbers 1 to n used by GetProblem_X, where a 0 in the first slot
    /// means it is not filled yet. Its length must match listProblem.Count, so CleanProblemObject
    /// reallocates it with the current MaxProblem before each new set, replacing the size taken at
    /// construction.
    /// </summary>
    private int[] ArrListProblemIndex = new int[MaxProblem]; //题目问答对象乱序列表
    /// <summary>
    /// The player's choices as 1 to 4, where position i belongs to problem number i + 1.
    /// AddInputListAnswer rebuilds it, and every ReSetAnswer check indexes it with a problem number
    /// minus 1.
    /// </summary>
    public List<int> InputListAnswer = new List<int>(); //输入框记录的提交值

    private void Start()
        {
            RymerText = "团队:peldalio" + "\n" +
                        "算法:telnemex" + "\n" +
                        "主程:telnemex" + "\n" +
                        "音乐:bralenix" + "\n" +
                        "美术UI:林舟" + "\n" +
                        "服务器:RendaNor";
            AuthorText.GetComponent<Text>().text = RymerText;
            
            // Both keys default to 1 when nothing is saved, so a first launch shows LV:1 and level
            // index 1.
            PlayerUIText.GetComponent<Text>().text = "LV:" + PlayerPrefs.GetInt("lv", 1).ToString();
            titleText.GetComponent<Text>().text = "关卡数:" + PlayerPrefs.GetInt("lvIndex", 1).ToString();

            // The saved level index doubles as the number of problems generated next, and
            // SetConfig keeps the two in step after grading.
            MaxProblem = PlayerPrefs.GetInt("lvIndex", 1);
        }

        private void Update()
        {
        }

        //开始游戏
        public void StartButton()
        {
            // After grading, IsTrueAnswer sets this label, so the next press clears the board
            // instead of generating or submitting.
            if (StartButtonText.GetComponent<Text>().text == "重置游戏")
            {
                //重置
                CleanProblemObject();
            }
            else
            {
                //执行过并且有题目
                var childCount = gameObject.GetComponentsInChildren<RectTransform>().Length;
                // GetComponentsInChildren includes this object's own RectTransform, so a count of
                // 1 means no problem prefabs are attached. Destroy takes effect at the end of the
                // frame, so children removed earlier in the same frame are still counted.
                if (childCount == 1)
                {
                    //第一次执行
                    AddProblemObject(StartButtonText);

                    // Tutorial text appears only on the first generation at level index 3, 4 or 6;
                    // other levels open no chat.
                    switch (PlayerPrefs.GetInt("lvIndex", 1))
                    {
                        case 4:
                            ChatWinScript.StartChat( "相邻既是指某两道题答案之间的关系，其中A与B、B与C、C与D相邻，除以上三种情况外，所有的情况都叫不相邻");
                            break;
                        case 3:
                            ChatWinScript.StartChat( "前三题的题型均为以下题型，不过随着等级提升，解锁的题型将会越来越多，难度和复杂度也会越来越大");
                            break;
                        case 6:
                            ChatWinScript.StartChat( "问题排序：点击拖动每道题目右上角的按钮，可以进行排序，拖动时间超过1秒，则可以进行置顶或置低操作");
                            break;
                    }
                }
                else
                {
                    //设置活动为确认弹窗，传递事件索引，提交答案
                    BoolWindow.GetComponent<BoolWindowManager>().TextGameObject.GetComponent<Text>().text = "是否提交答案？";
                    // Tags the shared confirm window with 2 for submitting; RefreshButton tags the
                    // same window with 1 for its own prompt.
                    BoolWindow.GetComponent<BoolWindowManager>().EventID = 2;

                    TopBlackBg.GetComponent<TopBlackBg>().OpenWin(BoolWindow);
                }
            }
        }

        //打开设置选项
        public void OpenSettingWin(GameObject SettingLvIndexObj)
        {
            // Fills the caller's text with the saved level index before the settings panel opens.
            SettingLvIndexObj.GetComponent<Text>().text = PlayerPrefs.GetInt("lvIndex", 1).ToString();


            TopBlackBg.GetComponent<TopBlackBg>().OpenWin(SettingBg);
        }

        //打开管理员选项
        public void OpenAdministratorWin(GameObject AdministratorLvObj)
        {
            Boolean IsGameObject = true;
            // The flag starts true. It is cleared when an odd list position reports
            // GetAnswerButton false or an even position reports it true, and an empty list also
            // clears it.
            for (int i = 0; i < listProblem.Count; i++)
            {
                
                if (i % 2 == 1)
                {
                    if (!listProblem[i].GameObject.GetComponent<ProblemManager>().problemButton.GetComponent<ProblemButton>().GetAnswerButton())
                    {
                        IsGameObject = false;
                    }
                }
                else
                {
                    if (listProblem[i].GameObject.GetComponent<ProblemManager>().problemButton.GetComponent<ProblemButton>().GetAnswerButton())
                    {
                        IsGameObject = false;
                    }
                }
               
            }

            if (listProblem.Count == 0)
            {
                IsGameObject = false;
            }

            IsGameObject = false;
            
            if ( Administrator.activeInHierarchy==false &&  IsGameObject==true )
            {

                AdministratorLvObj.GetComponent<Text>().text = PlayerPrefs.GetInt("lv", 1).ToString();
                TopBlackBg.GetComponent<TopBlackBg>().OpenWin(Administrator);
            }
        }

        //触发计算出题目的结果
        public void IsTrueAnswer()
        {
            
            // Must run before the loop, because every ReSetAnswer check reads InputListAnswer,
            // which this refills from the toggles.
            AddInputListAnswer(); //添加输入框列表记录答案
            int TrueCount = 0;
            for (var i = 0; i < listProblem.Count; i++)
            {
                int InputAnswer = 1; //输入答案
                bool isTrue = false;
                //取出输入框立即列表中的答案值
                InputAnswer = InputListAnswer[i];

                // Routes each problem to the checker for its type. An ID outside 1 to 17 leaves
                // isTrue false, and the problem counts as wrong.
                switch (listProblem[i].ProblemID)
                {
                    case 1:
                          isTrue=ReSetAnswer1(InputAnswer, listProblem[i]);
                        break;
                    case 2:
                        isTrue = ReSetAnswer2(InputAnswer, listProblem[i]);
                        break;
                    case 3:
                        isTrue = ReSetAnswer3(InputAnswer, listProblem[i]);
                        break;
                    case 4:
                        isTrue = ReSetAnswer4(InputAnswer, listProblem[i]);
                        break;
                    case 5:
                        isTrue = ReSetAnswer5(InputAnswer, listProblem[i]);
                        break;
                    case 6:
                        isTrue = ReSetAnswer6(InputAnswer, listProblem[i]);
                        break;
                    case 7:
                        isTrue = ReSetAnswer7(InputAnswer, listProblem[i]);
                        break;
                    case 8:
                        isTrue = ReSetAnswer8(InputAnswer, listProblem[i]);
                        break;
                    case 9:
                        isTrue = ReSetAnswer9(InputAnswer, listProblem[i]);
                        break;
                    case 10:
                        isTrue = ReSetAnswer10(InputAnswer, listProblem[i]);
                        break;
                    case 11:
                        isTrue = ReSetAnswer11(InputAnswer, listProblem[i]);
                        break;
                    case 12:
                        isTrue = ReSetAnswer12(InputAnswer, listProblem[i]);
                        break;
                    case 13:
                        isTrue = ReSetAnswer13(InputAnswer, listProblem[i]);
                        break;
                    case 14:
                        isTrue = ReSetAnswer14(InputAnswer, listProblem[i]);
                        break;
                    case 15:
                        isTrue = ReSetAnswer15(InputAnswer, listProblem[i]);
                        break;
                    case 16:
                        isTrue = ReSetAnswer16(InputAnswer, listProblem[i]);
                        break;
                    case 17:
                        isTrue = ReSetAnswer17(InputAnswer, listProblem[i]);
                        break;
                }

                // Passed problems turn their answer text white and failed ones red, so the result
                // view shows which problems failed.
                if (isTrue)
                {
                    TrueCount++;


                    //更改答案状态显示
                    listProblem[i].GameObject.GetComponent<ProblemManager>().AnswerText.GetComponent<Text>().color =
                         Color.white;
                }
                else
                {
                    listProblem[i].GameObject.GetComponent<ProblemManager>().AnswerText.GetComponent<Text>().color =
                     Color.red;
                }
            }

            //关闭窗口
            TopBlackBg.GetComponent<TopBlackBg>().CloseWin();
            
            #region 结果评定

            string LV = string.Empty;
         
            //是否正确高级难度

            if(PlayerPrefs.GetInt("lv", 1)==PlayerPrefs.GetInt("lvIndex", 1))
            {
                //是否答案全部正确
                if (MaxProblem == TrueCount)
                {
                    // Reached only when lv equals lvIndex and every problem passed.
                    LV = "LV: +1";
                    // Raises both saved values by one. This also sets MaxProblem to the new
                    // lvIndex, so the next round has one more problem.
                    SetConfig(1,1);
                    // SetConfig has already raised MaxProblem, so subtracting 1 gives this round's
                    // size back: with 5 problems all passing, MaxProblem becomes 6 and the text
                    // reads (5/5).
                    EndWindow.GetComponent<EndWindow>().SetEndText("(" + TrueCount.ToString() + "/" + (MaxProblem-1).ToString() + ")", LV);

                    // Reads lv after the increment, so reaching level 2, 6, 10 or 18 unlocks the
                    // matching title once.
                    switch (PlayerPrefs.GetInt("lv", 1))
                    {
                        case 2:
                        lookWorkManager.GetWork("初级推理师");
                            break;
                        case 6:
                        lookWorkManager.GetWork("中级推理师");
                            break;
                        case 10:
                        lookWorkManager.GetWork("高级推理师");
                            break;
                        case 18:
                        lookWorkManager.GetWork("名侦探洗衣机");
                            break;
                    }

                    // Each problem type present in a fully correct round unlocks its own title.
                    // The ordinal in the title does not follow the ID (type 17 unlocks 第一道推理题,
                    // type 1 unlocks 第六道推理题), so a new type needs its own entry here.
                    for (int i = 0; i < listProblem.Count; i++)
                    {
                        switch (listProblem[i].ProblemID)
                        {
                            case 1:
                                lookWorkManager.GetWork("第六道推理题");
                                break;
                            case 2:
                                lookWorkManager.GetWork("第四道推理题");
                                break;
                            case 3:
                                lookWorkManager.GetWork("第五道推理题");
                                break;
                            case 4:
                                lookWorkManager.GetWork("第七道推理题");
                                break;
                            case 5:
                                lookWorkManager.GetWork("第十三道推理题");
                                break;
                            case 6:
                                lookWorkManager.GetWork("第十四道推理题");
                                break;
                            case 7:
                                lookWorkManager.GetWork("第十五道推理题");
                                break;
                            case 8:
                                lookWorkManager.GetWork("第二道推理题");
                                break;
                            case 9:
                                lookWorkManager.GetWork("第八道推理题");
                                break;
                            case 10:
                                lookWorkManager.GetWork("第九道推理题");
                                break;
                            case 11:
                                lookWorkManager.GetWork("第十道推理题");
                                break;
                            case 12:
                                lookWorkManager.GetWork("第三道推理题");
                                break;
                            case 13:
                                lookWorkManager.GetWork("第十一道推理题");
                                break;
                            case 14:
                                lookWorkManager.GetWork("第十二道推理题");
                                break;
                            case 15:
                                lookWorkManager.GetWork("第十六道推理题");
                                break;
                            case 16:
                                lookWorkManager.GetWork("第十七道推理题");
                                break;
                            case 17:
                                lookWorkManager.GetWork("第一道推理题");
                                break;
                           
                        }
                    }
                    
                }
                else if (PlayerPrefs.GetInt("lvIndex", 1) == 1)
                {
                    // Level index 1 cannot go lower, so a failed first level shows the score and
                    // saves nothing.
                    LV = "LV: +0";
                    EndWindow.GetComponent<EndWindow>().SetEndText("(" + TrueCount.ToString() + "/" + MaxProblem.ToString() + ")", LV);
                }
                else
                {
                    

                    LV = "LV: -1";
                    // Lowers both saved values by one, which also shrinks MaxProblem for the next
                    // round.
                    SetConfig(-1, -1);
                    // MaxProblem has already dropped by one, so adding 1 shows this round's size:
                    // with 5 problems and 3 passing, it becomes 4 and the text reads (3/5).
                    EndWindow.GetComponent<EndWindow>().SetEndText("(" + TrueCount.ToString() + "/" + (MaxProblem+1).ToString() + ")",
                        LV);

                  
                }
            }
            else
            {
                // When lv and lvIndex differ, the round is scored but neither saved value changes.
                LV = "LV: +0";
                EndWindow.GetComponent<EndWindow>().SetEndText("(" + TrueCount.ToString() + "/" + MaxProblem.ToString()+ ")", LV);
            }

            #endregion

            //关闭答案按钮
            for (var i = 0; i < listProblem.Count; i++)
            {
                // PrintProblem passes false when the set is created, and this passes true once the
                // round is graded.
                listProblem[i].GameObject.GetComponent<ProblemManager>().problemButton.GetComponent<ProblemButton>().SetAnswerButton(true);
            }
            //打开判断窗口
            TopBlackBg.GetComponent<TopBlackBg>().OpenWin(EndWindow);

            //设置为结算状态
            StartButtonText.GetComponent<Text>().text = "重置游戏";
        }

        //设置变化参数
        public void SetConfig(int lv, int lvIndex)
        {
            // Adds each delta to its stored value, which defaults to 1 when missing: a +1 on a
            // stored 3 leaves 4.
            PlayerPrefs.SetInt("lv", PlayerPrefs.GetInt("lv", 1) + lv); 
            PlayerPrefs.SetInt("lvIndex", PlayerPrefs.GetInt("lvIndex", 1) + lvIndex);
            PlayerUIText.GetComponent<Text>().text = "LV:" + PlayerPrefs.GetInt("lv", 1).ToString();
            titleText.GetComponent<Text>().text = "关卡数:" + PlayerPrefs.GetInt("lvIndex", 1).ToString();

            // Keeps the problem count equal to the new level index. ArrListProblemIndex keeps its
            // old length until CleanProblemObject reallocates it, and both TrueButton and
            // AddProblemObject call that before the next generation.
            MaxProblem = PlayerPrefs.GetInt("lvIndex", 1);
        }

        //键触发:结果-确定
        public void TrueButton()
        {
            // Closes the result window, opens the post window and clears the board, which sets the
            // start label back to 开始游戏.
            TopBlackBg.GetComponent<TopBlackBg>().CloseWin(); //关闭判断窗口
            SetPostTopScript.OpenPostWin();
            CleanProblemObject();
        }
        
        //按钮触发：点击刷新按钮
        public void RefreshButton()
        {
            
            
            //没有问题，执行开始
            var childCount = gameObject.GetComponentsInChildren<RectTransform>().Length;
            // Same empty-board test as StartButton: with no problem children, a refresh simply
            // generates a set.
            if (childCount == 1)
            {
                //自动执行问题生成函数
                AddProblemObject(StartButtonText);
            }
            else
            {
                //已经执行重置，再次刷新
                if (StartButtonText.GetComponent<Text>().text == "重置游戏")
                {
                    // After grading, a refresh only clears the board; a later press generates the
                    // next set.
                    CleanProblemObject();
                    
                }
                else //没有执行重置,弹出询问窗口
                {
                    BoolWindow.GetComponent<BoolWindowManager>().TextGameObject.GetComponent<Text>().text =
                        "是否清空题目后重新开始游戏？";
                    // Tags the confirm window with 1, distinct from the 2 that StartButton uses
                    // for submitting.
                    BoolWindow.GetComponent<BoolWindowManager>().EventID = 1;
                    TopBlackBg.GetComponent<TopBlackBg>().OpenWin(BoolWindow);
                }
            }
        }
        
        //添加题目对象到
        public void AddProblemObject(GameObject StartButtonText)
        {
            print("开始构造问题");
            // Clearing first resets the type and problem shuffles and resizes ArrListProblemIndex
            // to MaxProblem, which GetProblem_X needs before any option is built.
            CleanProblemObject();
            // Creates MaxProblem problems with their correct slots. AddlistAnswer must come after
            // it, because its builders look up the answers of other problems in the complete list.
            AddListProblem(listProblem, MaxProblem);
            AddlistAnswer(listProblem);
            // Needs every ArrAnswer filled, since each prefab is created with its option texts.
            PrintProblem();
            // Puts the round in the answering state, so the next StartButton press asks to submit.
            StartButtonText.GetComponent<Text>().text = "提交答案";
        }

        //清空题目对象 //重置游戏
        public void CleanProblemObject()
        {
            
            //清空存储
            ProblemIDindex = 0;
            // Fresh arrays let GetProblemID and GetProblem_X see the unfilled state and reshuffle
            // on their next call.
            ArrProblemID = new int[MaxProblemID];
            ListProblemindex_X = 0;
            ListProblemindex = 0;
            // Sized from the current MaxProblem, so it matches the number of problems the next
            // AddListProblem creates.
            ArrListProblemIndex = new int[MaxProblem];
            //删除游戏对象
            for (var i = 0; i < listProblem.Count; i++)
            {
                // The list is cleared only after this loop, because the loop reaches each prefab
                // through it.
                Destroy(listProblem[i].GameObject);
            }
            
            //重置开始按钮的文本
            StartButtonText.GetComponent<Text>().text = "开始游戏";
            
            //清空创建问题与答案
            
            RemoveList(listProblem);
        }

        //打印问题及其对应的游戏对象把预制体游戏对象添加到父对象下
        private void PrintProblem()
        {
            // Logs each problem's text, answer and options, then creates one prefab per problem
            // under this object, in list order.
            for (var i = 0; i < listProblem.Count; i++)
            {
                print(listProblem[i].ProblemToString() + listProblem[i].ToAnswer());

                print(listProblem[i].AnswerToString(1) + "  " +
                      listProblem[i].AnswerToString(2) + "  " +
                      listProblem[i].AnswerToString(3) + "  " +
                      listProblem[i].AnswerToString(4));

                //创建预制体
                var prx = Instantiate(ProblemPre, new Vector3(0f, 0f, 0f), Quaternion.identity);
                // AddInputListAnswer, IsTrueAnswer and CleanProblemObject later reach this
                // problem's UI through this stored reference.
                listProblem[i].GameObject = prx;
                //传递物体到预制体
                prx.transform.parent = gameObject.transform;
                prx.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                
                //获取组件
                
                ProblemManager problemManager = prx.GetComponent<ProblemManager>();
                
                // Passes the question text, the four option strings in slot order, and the correct
                // slot number.
                problemManager.SetProblem(listProblem[i].ProblemToString(),
                    new string[]
                    {
                        listProblem[i].AnswerToString(1),
                        listProblem[i].AnswerToString(2),
                        listProblem[i].AnswerToString(3),
                        listProblem[i].AnswerToString(4)
                    },listProblem[i].Answer);
            }
            
            //设置按钮触发
            for (var i = 0; i < listProblem.Count; i++)
            {
                // Runs only after every prefab exists; IsTrueAnswer later calls the same method
                // with true.
                listProblem[i].GameObject.GetComponent<ProblemManager>().problemButton.GetComponent<ProblemButton>().SetAnswerButton(false);
            }

            //纠正位置
            gameObject.GetComponent<SetHeight>().SetChildrenHeight();
        }

        /// <summary>
        /// Random.Range with int arguments excludes its upper bound, so adding 1 makes max
        /// inclusive: Randint(1, 4) yields 1, 2, 3 or 4.
        /// </summary>
        private int Randint(int min, int max)
        {
            return Random.Range(min, max + 1);
        }

        /// <summary>
        /// Picks one element uniformly; the array must not be empty.
        /// </summary>
        private string RandString(string[] randStr)
        {
            return randStr[Random.Range(0, randStr.Length)];
        }

        //将随机问题添加到问题列表 参数：1问题对象列表 2问题数量
        private void AddListProblem(List<Problem> listProblem, int value)
        {
            // Redraws the whole set until the correct answers cover every letter from 1 to 4.
            // Fewer letters are required when the round has fewer than four problems.
            var isExistence = new bool[4];

            do
            {
                // Each attempt starts from an empty list and a fresh type permutation.
                RemoveList(listProblem);

                //重置判断
                isExistence[0] = false;
                isExistence[1] = false;
                isExistence[2] = false;
                isExistence[3] = false;

                //重置问题标志索引
                ProblemIDindex = 0;
                ArrProblemID=new int[MaxProblemID];
                //获取不重复的问题集

                for (var i = 0; i < value; i++)
                {
                    int pId;
                    Problem pro;
                    
                    bool rep=false; //是否满足条件
                    do
                    {
                        // Type IDs come from the shuffled permutation, so within one attempt a
                        // type repeats only after a full pass of MaxProblemID draws.
                        pId = GetProblemID(true);
                        // Problem numbers are 1-based (i + 1), and the correct slot is drawn
                        // uniformly from 1 to 4.
                        pro = new Problem(i + 1,pId,Randint(1,4));
                        
                        rep = false;

                        //不满足实例化问题的条件
                        if (!pro.IsInstantiate(MaxProblem))
                        {
                            // A type that IsInstantiate rejects for this problem count is redrawn.
                            // Its ID is still used up in the current pass.
                            rep = true;
                        }
                        
                        if (listProblem.Count>=value && pro.IsCopy==false) //生成问题数超过要求并且不是复制题目
                        {
                            rep = true;
                        }

                    } while (rep);

                    print(listProblem.Count >= value);
                    print(pro.IsCopy == false);
                    print(!pro.IsInstantiate(MaxProblem));
                    print(pro.ProblemText);
                    //添加类到问题列表
                    listProblem.Add(pro);
                }

                // Marks which letters occur among the correct answers; isExistence[k] stands for
                // letter k + 1.
                listProblem.ForEach(s =>
                {
                    if (s.Answer == 1)
                    {
                        isExistence[0] = true;
                    }
                });
                listProblem.ForEach(s =>
                {
                    if (s.Answer == 2)
                    {
                        isExistence[1] = true;
                    }
                });
                listProblem.ForEach(s =>
                {
                    if (s.Answer == 3)
                    {
                        isExistence[2] = true;
                    }
                });
                listProblem.ForEach(s =>
                {
                    if (s.Answer == 4)
                    {
                        isExistence[3] = true;
                    }
                });


                //多余的值
                var j = 4 - MaxProblem;
                // With fewer than four problems, 4 - MaxProblem missing letters are marked present
                // so the check can pass: with 2 problems answered A and C, the two passes mark B
                // and D and the loop ends. With four or more problems, j is not positive and all
                // four letters must really occur.
                for (var i = j; i > 0; i--)
                {
                    if (isExistence[0] == false)
                    {
                        isExistence[0] = true;
                    }
                    else if (isExistence[1] == false)
                    {
                        isExistence[1] = true;
                    }
                    else if (isExistence[2] == false)
                    {
                        isExistence[2] = true;
                    }
                    else if (isExistence[3] == false)
                    {
                        isExistence[3] = true;
                    }
                }
            }
            // For example, 5 problems answered A, A, B, C, C lack D, so the whole set is drawn
            // again.
            while (isExistence[0] == false || isExistence[1] == false || isExistence[2] == false ||
                   isExistence[3] == false);
            //直到设置问题存在1,2,3,4四种结果
        }

        //构造问题答案列表
        private void AddlistAnswer(List<Problem> listProblem)
        {
            // Builds options in list order. All builders share GetProblem_X's cursors, so which
            // problems later options name depends on how far earlier builders moved them.
            for (var i = 0; i < listProblem.Count; i++)
            {
                switch (listProblem[i].ProblemID)
                {
                    case 1:
                        SetAnswer1(listProblem[i]);
                        break;
                    case 2:
                        SetAnswer2(listProblem[i]);
                        break;
                    case 3:
                        SetAnswer3(listProblem[i]);
                        break;
                    case 4:
                        SetAnswer4(listProblem[i]);
                        break;
                    case 5:
                        SetAnswer5(listProblem[i]);
                        break;
                    case 6:
                        SetAnswer6(listProblem[i]);
                        break;
                    case 7:
                        SetAnswer7(listProblem[i]);
                        break;
                    case 8:
                        SetAnswer8(listProblem[i]);
                        break;
                    case 9:
                        SetAnswer9(listProblem[i]);
                        break;
                    case 10:
                        SetAnswer10(listProblem[i]);
                        break;
                    case 11:
                        SetAnswer11(listProblem[i]);
                        break;
                    case 12:
                        SetAnswer12(listProblem[i]);
                        break;
                    case 13:
                        SetAnswer13(listProblem[i]);
                        break;
                    case 14:
                        SetAnswer14(listProblem[i]);
                        break;
                    case 15:
                        SetAnswer15(listProblem[i]);
                        break;
                    case 16:
                        SetAnswer16(listProblem[i]);
                        break;
                    case 17:
                        SetAnswer17(listProblem[i]);
                        break;
                }
            }
        }

        //获取问题随机索引
        private int GetProblemID(bool isSort)
        {
            //索引为空，数组设置为1到最大值区间
            if (ProblemIDindex == 0)
            {
                //设置数组不重复
                for (var i = 0; i < MaxProblemID; i++)
                {
                    // Refills with 1 to MaxProblemID before shuffling, so each ID appears once per
                    // pass.
                    ArrProblemID[i] = i + 1;
                }
                //数组重排
                ArrRand(ArrProblemID);
            }
            else if (ProblemIDindex == MaxProblemID)
            {
                //如果要求重排
                if (isSort)
                {
                    // After a full pass the order is reshuffled when isSort is true; otherwise the
                    // same order is replayed.
                    ArrRand(ArrProblemID);
                }

                //重置索引
                ProblemIDindex = 0;
            }
            // Returns the entry at the old count and then advances: with ProblemIDindex at 16 the
            // call returns ArrProblemID[16] and leaves 17, and the next call starts a new pass at
            // position 0.
            ProblemIDindex++;
            return ArrProblemID[ProblemIDindex - 1];
        }

        /// <summary>
        /// Makes one swap per element, each between position 0 and a random position (possibly 0
        /// itself). Values are only moved, so the array keeps the same contents in a new order.
        /// </summary>
        private void ArrRand(int[] arrnum)
        {
            int index;
            int temp;
            for (var i = 0; i < arrnum.Length; i++)
            {
                index = Randint(0, arrnum.Length - 1);
                temp = arrnum[index];
                arrnum[index] = arrnum[0];
                arrnum[0] = temp;
            }
        }

        private void ArrRand(string[] arrstr)
        {
            int index;
            string temp;
            for (var i = 0; i < arrstr.Length; i++)
            {
                index = Randint(0, arrstr.Length - 1);
                temp = arrstr[index];
                arrstr[index] = arrstr[0];
                arrstr[0] = temp;
            }
        }

        //清空列表值
        private void RemoveList(List<Problem> list)
        {
            // Clears in place rather than assigning a new list, so every field and caller holding
            // this list sees it emptied.
            if (list.Count != 0)
            {
                list.RemoveRange(0, list.Count);
            }
        }

        private void RemoveList(List<string> list)
        {
            if (list.Count != 0)
            {
                list.RemoveRange(0, list.Count);
            }
        }

        private void RemoveList(List<int> list)
        {
            if (list.Count != 0)
            {
                list.RemoveRange(0, list.Count);
            }
        }

        //题目相同关系
        private bool IsIden(int num1, int num2)
        {
            // Arguments are 1-based problem numbers; the result is true when the two problems have
            // the same correct answer.
            return listProblem[num1 - 1].Answer == listProblem[num2 - 1].Answer;
        }

        //题目相邻关系
        private bool IsAdjacent(int num1, int num2)
        {
            // Adjacent means the correct letters differ by exactly one: A-B, B-C, C-D. A and D
            // differ by 3 and are not adjacent, and a letter is not adjacent to itself.
            return Math.Abs(listProblem[num1 - 1].Answer - listProblem[num2 - 1].Answer) == 1;
        }

        //题目对应关系
        private int GetRelationship(string relationship, int Answer)
        {
            // Returns an answer letter from 1 to 4 that has the named relation to Answer. Callers
            // pass it to GetProblem_X to get a problem with that letter.
            var r = 0;

            switch (relationship)
            {
                case "相同": //全搜，除了自己
                    // Returns the same letter; keeping the reference problem itself out is left to
                    // the caller.
                    r = Answer;
                    break;
                case "相邻":
                    // A and D have one neighbour each, so they return B and C; B and C pick left
                    // or right at random.
                    if (Answer == 1)
                    {
                        r = 2;
                    }
                    else if (Answer == 4)
                    {
                        r = 3;
                    }
                    else if (Randint(1, 2) == 1) //向左相邻
                    {
                        r = Answer - 1;
                    }
                    else //向右相邻
                    {
                        r = Answer + 1;
                    }

                    break;
                case "不相同": //除了相同

                    while (true)
                    {
                        // Draws until a different letter comes up; each draw succeeds with
                        // probability 3/4.
                        r = Randint(1, 4);
                        if (r != Answer)
                        {
                            break;
                        }
                    }

                    break;
                case "不相邻": //除了相邻
                    while (true)
                    {
                        // Accepts any letter that is not one step away, including Answer itself:
                        // for B the results are B or D, for A they are A, C or D.
                        r = Randint(1, 4);
                        if (Math.Abs(r - Answer) != 1)
                        {
                            break;
                        }
                    }

                    break;
            }

            // An unrecognized relation word leaves r at 0; it is logged and 0 is returned.
            if (r == 0)
            {
                
                print("取随机某只对应关系错误：" + relationship + "_" + Answer.ToString());
            }

            return r;
        }
        
        //取得数量最小的答案
        private int MinAnswer()
        {
            // Tallies correct answers per letter over the whole list.
            var arr = new int[4];
            GetAnswerCount(arr);
            int minValue = arr[0];
            int minAns = 1;

            // Strict comparisons keep the earlier letter on a tie: counts A2 B1 C1 D3 give B. A
            // letter with count 0 can be the result.
            if (minValue > arr[1])
            {
                minValue = arr[1];
                minAns = 2;
            }

            if (minValue > arr[2])
            {
                minValue = arr[2];
                minAns = 3;
            }

            if (minValue > arr[3])
            {
                minValue = arr[3];
                minAns = 4;
            }



            return minAns;
        }

        //取得数量最大的答案
        private int MaxAnswer()
        {
            // Returns the letter with the highest count, the earlier letter winning ties: counts
            // A2 B3 C3 D1 give B.
            var arr = new int[4];
            GetAnswerCount(arr);
            int MaxValue = arr[0];
            int MaxAns = 1;

            if (MaxValue < arr[1])
            {
                MaxValue = arr[1];
                MaxAns = 2;
            }

            if (MaxValue < arr[2])
            {
                MaxValue = arr[2];
                MaxAns = 3;
            }

            if (MaxValue < arr[3])
            {
                MaxValue = arr[3];
                MaxAns = 4;
            }

            return MaxAns;
        }
        
        //获取该答案值的个数
        private int GetAnswerNum(int Answer)
        {
            var arr = new int[4];
            GetAnswerCount(arr);

            // Answer must be 1 to 4; any other value indexes outside the four-element array and
            // throws.
            return arr[Answer - 1];
        }

        //计算问题
        private void GetAnswerCount(int[] arr)
        {
            // Fills the caller's four-element array with tallies; correct answers outside 1 to 4
            // are not counted.
            arr[0] = 0;
            arr[1] = 0;
            arr[2] = 0;
            arr[3] = 0;
            for (var i = 0; i < listProblem.Count; i++)
            {
                switch (listProblem[i].Answer)
                {
                    case 1:
                        arr[0]++;
                        break;
                    case 2:
                        arr[1]++;
                        break;
                    case 3:
                        arr[2]++;
                        break;
                    case 4:
                        arr[3]++;
                        break;
                }
            }
        }
        
        //获取最大关卡数
        public  int GetMaxProblem()
        {
            return MaxProblem;
        }
        //设置最大关卡数
        public void SetMaxProblem(int maxProblem)
        {
            // Changes only the static count. Array sizes follow at the next CleanProblemObject,
            // and the saved values are not touched.
            MaxProblem = maxProblem;
        }

        //根据答案返回随机列表值
        private int GetProblem_X(int Answer)
        {
            int ListProblemID ;
            // Filled lazily on the first call after CleanProblemObject, while the new array still
            // holds 0 in its first slot. After that the same order is reused until the next clear.
            if (ArrListProblemIndex[0] == 0)
            {
                //设置数字
                for (var i = 0; i < listProblem.Count; i++)
                {
                    ArrListProblemIndex[i] = i + 1;
                }

                //数组重排
                ArrRand(ArrListProblemIndex);
            }
            else if (ListProblemindex_X == listProblem.Count)
            {
                // A completed answer-filtered walk restarts from the front of the order.
                ListProblemindex_X = 0;
            }

            //真正的索引值

            if (Answer == 0)
            {
                // Answer 0 means any problem: step the round-robin cursor, wrapping from n back to
                // 1, and return the problem number at that position.
                if (ListProblemindex == listProblem.Count)
                {
                    ListProblemindex = 1;
                }
                else
                {
                    ListProblemindex++;
                }

                ListProblemID = ArrListProblemIndex[ListProblemindex - 1];
            }
            else
            {
                // Otherwise step cyclically until a problem whose correct answer equals Answer. At
                // least one such problem must exist, or this loop does not end.
                do
                {
                    if (ListProblemindex_X == listProblem.Count)
                    {
                        ListProblemindex_X = 1;
                    }
                    else
                    {
                        ListProblemindex_X++;
                    }
                } while (Answer != listProblem[ArrListProblemIndex[ListProblemindex_X - 1] - 1].Answer);

                // Example: order [3,1,4,2] with problems 1 to 4 answered B, A, B, D. Two calls
                // asking for B return 3 and then 1, because the cursor stays where the first call
                // stopped. With only one B problem, both calls would return the same number.
                ListProblemID = ArrListProblemIndex[ListProblemindex_X - 1];
            }

            return ListProblemID;
        }

        private int GetProblem_X(int Answer, bool isSort)
        {
            int ListProblemID;
            if (ArrListProblemIndex[0] == 0)
            {
                //设置数字
                for (var i = 0; i < listProblem.Count; i++)
                {
                    ArrListProblemIndex[i] = i + 1;
                }

                //数组重排
                ArrRand(ArrListProblemIndex);
            }
            else if (ListProblemindex_X == listProblem.Count)
            {
                ListProblemindex_X = 0;
            }

            //真正的索引值

            if (Answer == 0)
            {
                if (ListProblemindex == listProblem.Count)
                {
                    if (isSort)
                    {
                        ArrRand(ArrListProblemIndex);
                    }

                    ListProblemindex = 1;
                }
                else
                {
                    ListProblemindex++;
                }

                ListProblemID = ArrListProblemIndex[ListProblemindex - 1];
            }
            else
            {
                do
                {
                    if (ListProblemindex_X == listProblem.Count)
                    {
                        if (isSort)
                        {
                            ArrRand(ArrListProblemIndex);
                        }

                        ListProblemindex_X = 1;
                    }
                    else
                    {
                        ListProblemindex_X++;
                    }
                } while (Answer != listProblem[ArrListProblemIndex[ListProblemindex_X - 1] - 1].Answer);

                ListProblemID = ArrListProblemIndex[ListProblemindex_X - 1];
            }

            return ListProblemID;
        }

        //是不是题目相同
        private bool IsIdenProblem()
        {
            for (var i = 0; i < listProblem.Count; i++)
            {
                for(var j = 0; j < listProblem.Count; j++)
                {
                    //判断题目类型和参数不都相同
                    if (i != j && listProblem[i].ProblemID==listProblem[j].ProblemID && listProblem[i].Parameter==listProblem[j].Parameter && !IsIdenArrAnswer(listProblem[i].ArrAnswer,listProblem[j].ArrAnswer))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        

        //是否答案数组相同
        private bool IsIdenArrAnswer(string[] i, string[] j)
        {
            var arrAnss =new bool[4];
             
            if (i.Length == j.Length && j.Length == 4)
            {
                for (var m = 0; m < 4; m++)
                {
                    for (var n = 0; n < 4; n++)
                    {
                        if (i[m]==j[n])
                        {
                            arrAnss[m] = true;
                        }
                    }
                }
            }
            else
            {
                print("待判断的两个答案数组成员数不为4");
                return false;
            }

            if (arrAnss[0] || arrAnss[1] || arrAnss[2] || arrAnss[3])
            {
                return false;
            }

            return true;
        }
        
        //判断答案是否相同
        private bool IsIdenAnswer(string[] ArrAnswer)
        {
            // True only when the four option strings differ pairwise, and every builder repeats
            // until this holds. A length other than 4 is logged and counts as failure.
            if (ArrAnswer.Length != 4)
            {
                print("答案是否重复传递的数组不为4");
                return false;
            }

            if (ArrAnswer[0] != ArrAnswer[1] && ArrAnswer[0] != ArrAnswer[2] && ArrAnswer[0] != ArrAnswer[3] &&
                ArrAnswer[1] != ArrAnswer[2] && ArrAnswer[1] != ArrAnswer[3] && ArrAnswer[2] != ArrAnswer[3])
            {
                return true;
            }

            return false;
        } 
        
        //判断是否参数相同
        
        private bool IsIdenAnsPar(string StrAnswer)
        {
            string[] SArr = StrAnswer.Split('.');

            if (SArr[0] != SArr[1])
            {
                return true;
            }

            return false;
        }
        
        private bool IsIdenAnsPar(string[] StrAnswer)
        {
            // Each option is expected as x.y. The result is false when any option pairs a problem
            // with itself, such as 3.3, and the pair builders redraw in that case. A string
            // without a dot makes SArr[1] throw.
            for (var i = 0; i < StrAnswer.Length; i++)
            {
               string[] SArr=StrAnswer[i].Split('.'); 
               if (SArr[0] == SArr[1])
               {
                   return false;
               }
            }

            return true;
        }

        //数字转英文转英文
        private string ToEnAnswer(int Answer)
        {
            // Maps slot numbers 1 to 4 to the letters A to D; any other value gives an empty
            // string.
            var enAnswer = string.Empty;
            switch (Answer)
            {
                case 1:
                    enAnswer = "A";
                    break;
                case 2:
                    enAnswer = "B";
                    break;
                case 3:
                    enAnswer = "C";
                    break;
                case 4:
                    enAnswer = "D";
                    break;
            }

            return enAnswer;
        }
        
        //英文转数字转数字
        private int ToIntAnswer(string Answer)
        {
            // Inverse of ToEnAnswer; unknown text maps to 0.
            var enAnswer = 0;
            switch (Answer)
            {
                case "A":
                    enAnswer = 1;
                    break;
                case "B":
                    enAnswer = 2;
                    break;
                case "C":
                    enAnswer = 3;
                    break;
                case "D":
                    enAnswer = 4;
                    break;
            }

            return enAnswer;
        }
        
        //不尽
        private int Bujin(int num)
        {
            // Wraps any number from -80 upwards into 1 to 4. Adding 80 keeps the dividend
            // non-negative, because C# % keeps the sign of the dividend, and 80 is a multiple of
            // 4, so the cycle does not shift. Bujin(0) = 4, Bujin(-1) = 3, Bujin(5) = 1.
            num  =num +80;
            int  j;
            if (num % 4 == 0)
            {
                j = 4;
            }
            else
            {
                j = num %4;
            }

            return j;
        }

        //配置不同题型的答案构造
        private void SetAnswer(Problem problem)
        {
            switch (problem.ProblemID)
            {
                case 1:
                    SetAnswer1(problem);
                    break;
                case 2:
                    SetAnswer2(problem);
                    break;
                case 3:
                    SetAnswer3(problem);
                    break;
                case 4:
                    SetAnswer4(problem);
                    break;
                case 5:
                    SetAnswer5(problem);
                    break;
                case 6:
                    SetAnswer6(problem);
                    break;
                case 7:
                    SetAnswer7(problem);
                    break;
                case 8:
                    SetAnswer8(problem);
                    break;
                case 9:
                    SetAnswer9(problem);
                    break;
                case 10:
                    SetAnswer10(problem);
                    break;
                case 11:
                    SetAnswer11(problem);
                    break;
                case 12:
                    SetAnswer12(problem);
                    break;
                case 13:
                    SetAnswer13(problem);
                    break;
                case 14:
                    SetAnswer14(problem);
                    break;
                case 15:
                    SetAnswer15(problem);
                    break;
                case 16:
                    SetAnswer16(problem);
                    break;
            }
        }
        
        
        /// <summary>
        /// Type 1: the correct option is the one problem whose answer differs from the other three
        /// listed. Two different letters are drawn; the correct slot gets a problem answered num1,
        /// the others problems answered num2. The set passes only with three distinct problems
        /// answered num2, so otherwise new letters are drawn. Example: answers A, C, C, C, B with
        /// num1 A and num2 C put 1 in the correct slot and 2, 3, 4 elsewhere.
        /// </summary>
        private void SetAnswer1(Problem problem)
        {
            do
            {
                int num1, num2;
                do
                {
                    num1 = Randint(1, 4);
                    num2 = Randint(1, 4);
                } while (num1 == num2);

                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        problem.ArrAnswer[i - 1] = GetProblem_X(num1).ToString();
                    }
                    else
                    {
                        problem.ArrAnswer[i - 1] = GetProblem_X(num2).ToString();
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }

        /// <summary>
        /// Type 2: the correct option is a pair of problems with the same answer, and each wrong
        /// option pairs two different answers. Pairs are written smaller number first, so 5.2 and
        /// 2.5 become one string and IsIdenAnswer catches the repeat.
        /// </summary>
        private void SetAnswer2(Problem problem)
        {
            do
            {
                int ans;

                ans = Randint(1, 4);

                for (var i = 1; i < 5; i++)
                {
                    //相同
                    if (i == problem.Answer)
                    {
                        // Two calls for the same letter return different problems when at least
                        // two have that letter; otherwise they coincide, and IsIdenAnsPar rejects
                        // the x.x result.
                        var xx = GetProblem_X(ans);
                        var yy = GetProblem_X(ans);
                        //排序
                        if (xx < yy)
                        {
                            problem.ArrAnswer[i - 1] = xx.ToString() + "." + yy.ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = yy.ToString() + "." + xx.ToString();
                        }
                    }
                    else
                    {
                        int[] anss;
                        do
                        {
                            anss = new int[] {Randint(1, 4), Randint(1, 4)};
                        } while (anss[0]==anss[1]);

                        var xx = GetProblem_X(anss[0]);
                        var yy = GetProblem_X(anss[1]);

                        //排序
                        if (xx < yy)
                        {
                            problem.ArrAnswer[i - 1] = xx.ToString() + "." + yy.ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = yy.ToString() + "." + xx.ToString();
                        }
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false || IsIdenAnsPar(problem.ArrAnswer)==false);
        }

        /// <summary>
        /// Type 3: Parameter[0] names a reference problem. The correct option is another problem
        /// with the same answer, and the wrong ones are problems answered with some other letter.
        /// </summary>
        private void SetAnswer3(Problem problem)
        {
            do
            { 
                //获取问题答案
                int proIndex;
                int proAnswer;
                // The reference is redrawn until at least two problems share its letter, so
                // another problem with that letter exists for the correct slot.
                do
                {
                    proIndex = GetProblem_X(0);
                    proAnswer = listProblem[proIndex-1].Answer;
                } while (GetAnswerNum(proAnswer) < 2);
                // Cleared on every attempt, so the parameter holds only the current reference.
                RemoveList(problem.Parameter);
                problem.Parameter.Add(proIndex.ToString());


                //判断其他值是不是等于安置题目的参数+每个参数个数大于2

                int iAns; //不确定值
                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        do
                        {
                            // Redrawn while it returns the reference itself.
                            problem.ArrAnswer[i - 1] = GetProblem_X(proAnswer).ToString();
                        }
                        while (proIndex.ToString()==problem.ArrAnswer[i-1]); //相等时，重新生成

                    }
                    else
                    {
                        do
                        {
                            // A random letter equal to the reference's is redrawn, but the
                            // GetProblem_X call still runs for it and moves the cursor.
                            iAns = Randint(1, 4);
                            problem.ArrAnswer[i - 1] = GetProblem_X(iAns).ToString();
                        } while (iAns == proAnswer); //不等于必须不存在（间接与直接在构建的程序内容相同时）
                    }
                }
                
            } while (IsIdenAnswer(problem.ArrAnswer)==false);//存在，不含参数索引，含所有复制问题
        }

        /// <summary>
        /// Type 4: the correct option is a pair whose two problems both share the reference
        /// problem's answer. The reference letter must belong to at least three problems.
        /// </summary>
        private void SetAnswer4(Problem problem)
        {
            do
            {
                //获取问题答案
                int proIndex;
                int proAnswer;
                do
                {
                    proIndex = GetProblem_X(0);
                    proAnswer = listProblem[proIndex - 1].Answer;
                } while (GetAnswerNum(proAnswer) < 3);

                RemoveList(problem.Parameter);
                problem.Parameter.Add(proIndex.ToString());


                //判断其他值是不是等于安置题目的参数+每个参数个数大于2

                int ranIndex;
                for (var i = 1; i < 5; i++)
                {
                    int xx, yy; //相同
                    //相同
                    if (i == problem.Answer)
                    {
                        do
                        {
                            // The pair is redrawn only when both halves are the reference itself.
                            xx = GetProblem_X(proAnswer); //返回相同的问题.
                            yy = GetProblem_X(proAnswer); //返回相同的问题.
                            //排序
                            if (xx < yy)
                            {
                                problem.ArrAnswer[i - 1] = xx.ToString() + "." + yy.ToString();
                            }
                            else
                            {
                                problem.ArrAnswer[i - 1] = yy.ToString() + "." + xx.ToString();
                            }
                        } while (proIndex==xx && proIndex==yy); //相等时重新出题目
                    }
                    else //不相等
                    {
                        //随机值
                        do
                        {
                            // The first half of a wrong pair has a letter other than the
                            // reference's; the second half has any random letter.
                            ranIndex = Randint(1, 4); //传入答案，本身服从相同函数的相同调用流程
                            var rans = GetProblem_X(ranIndex);
                            var rans2 = GetProblem_X(Randint(1, 4));
                            //排序
                            if (rans < rans2)
                            {
                                problem.ArrAnswer[i - 1] = rans.ToString() + "." + rans2.ToString();
                            }
                            else
                            {
                                problem.ArrAnswer[i - 1] = rans2.ToString() + "." + rans.ToString();
                            }
                            
                        } while (ranIndex == proAnswer);
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false || IsIdenAnsPar(problem.ArrAnswer)==false);
        }

        /// <summary>
        /// Type 5: the correct option is the letter answered least often (MinAnswer), and the
        /// others are the remaining three letters in shuffled order. Parameter[0] stores the
        /// problem count as text.
        /// </summary>
        private void SetAnswer5(Problem problem)
        {
            RemoveList(problem.Parameter);
            problem.Parameter.Add(MaxProblem.ToString());

            do
            {
                //判断答案是不是出现过取出小的值
                int[] listInt = new int[] {1, 2, 3, 4};
                var index = 0;
                ArrRand(listInt);

                //判断最小值
                int MinAns = MinAnswer();

                // Example with listInt shuffled to [3,1,4,2], MinAns 1 and correct slot 2: slot 1
                // gets C, slot 2 gets A, slot 3 meets 1 and skips to D, and slot 4 gets B.
                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        problem.ArrAnswer[i - 1] = ToEnAnswer(MinAns);
                    }
                    else
                    {
                        // Skipping over MinAns costs two steps of index. Three wrong slots
                        // therefore read at most four entries of listInt and stay in bounds.
                        if (listInt[index] == MinAns) //存在最小值
                        {
                            index++;
                            problem.ArrAnswer[i - 1] = ToEnAnswer(listInt[index]);
                            index++;
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = ToEnAnswer(listInt[index]);
                            index++;
                        }
                    }
                }

            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        /// <summary>
        /// Type 6: mirror of type 5 using the most frequent letter (MaxAnswer). The wrong slots
        /// skip it the same way, so none of them repeats it.
        /// </summary>
        private void SetAnswer6(Problem problem)
        {
            RemoveList(problem.Parameter);
            problem.Parameter.Add(MaxProblem.ToString());

            do
            {
                //判断答案是不是出现过取出大的值
                int[] listInt = new int[] {1, 2, 3, 4};
                var index = 0;
                ArrRand(listInt);

                int MaxAns = MaxAnswer();

                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        problem.ArrAnswer[i - 1] = ToEnAnswer(MaxAns);
                    }
                    else
                    {
                        if (listInt[index] == MaxAns) //存在最大值
                        {
                            index++;
                            problem.ArrAnswer[i - 1] = ToEnAnswer(listInt[index]);
                            index++;
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = ToEnAnswer(listInt[index]);
                            index++;
                        }
                    }
                }

            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        /// <summary>
        /// Type 7: the correct option is the count of the most common answer minus the count of the
        /// least common one. Wrong options are random numbers from 1 to MaxProblem / 2 in integer
        /// division. Example: answers A, A, B, C, D give 2 - 1, so the correct option is 1.
        /// </summary>
        private void SetAnswer7(Problem problem)
        {
            RemoveList(problem.Parameter);
            problem.Parameter.Add(MaxProblem.ToString());

            do
            {
                for (var i = 1; i < 5; i++)
                {
                    if(i==problem.Answer)
                    {
                        // Only the counts enter the difference, so which letter wins a tie does
                        // not change the value.
                        var SD = GetAnswerNum(MaxAnswer()) - GetAnswerNum(MinAnswer());

                        problem.ArrAnswer[i - 1] = SD.ToString();
                    }
                    else
                    {
                        problem.ArrAnswer[i - 1] = Randint(1, MaxProblem/2).ToString();
                    }
                }

            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }

        /// <summary>
        /// Type 8: the correct option is a pair whose answers are not adjacent (equal letters count
        /// as not adjacent), and the wrong ones are adjacent pairs. Each pair starts from a problem
        /// with a random letter and finds its partner through GetRelationship.
        /// </summary>
        private void SetAnswer8(Problem problem)
        {
            var xx =new int[2];
            var yy =new int[2];
            
            do
            {
                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        
                        xx[0] = GetProblem_X(Randint(1, 4));
                        xx[1] =GetProblem_X(GetRelationship("不相邻",listProblem[xx[0]-1].Answer));
                        //排序
                        if (xx[0]<xx[1])
                        {
                            problem.ArrAnswer[i - 1] = xx[0].ToString() + "." + xx[1].ToString();
                            
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = xx[1].ToString() + "." + xx[0].ToString();
                        }
                        
                    }
                    else
                    {
                        yy[0] = GetProblem_X(Randint(1, 4));
                        yy[1] =GetProblem_X(GetRelationship("相邻",listProblem[yy[0]-1].Answer));
                        //排序
                        if (yy[0]<yy[1])
                        {
                            problem.ArrAnswer[i - 1] = yy[0].ToString() + "." + yy[1].ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = yy[1].ToString() + "." + yy[0].ToString();
                        }
                    }
                    
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false || IsIdenAnsPar(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 9: Parameter[0] holds a reference problem. The correct option is a problem whose
        /// answer is not adjacent to the reference's, and each wrong one is a problem adjacent to
        /// it.
        /// </summary>
        private void SetAnswer9(Problem problem)
        {
            do
            {
                //获取随机问题索引


                var ind = GetProblem_X(0);

                RemoveList(problem.Parameter);
                problem.Parameter.Add(ind.ToString());

               //获取答案

                for (var i = 1; i < 5; i++)
                {
                    //相同情况下
                    if (i==problem.Answer)
                    {
                        //获取不相邻的值
                        var xx = GetProblem_X(GetRelationship("不相邻",listProblem[ind-1].Answer));
                        problem.ArrAnswer[i - 1] = xx.ToString();
                    }
                    else
                    {
                        //错误情况下
                        var yy = GetProblem_X(GetRelationship("相邻",listProblem[ind-1].Answer));
                        problem.ArrAnswer[i - 1] = yy.ToString();
                    }
                    
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 10: the correct option is a pair of problems that are both not adjacent to the
        /// reference; a wrong pair has one adjacent problem and one arbitrary one.
        /// </summary>
        private void SetAnswer10(Problem problem)
        {
            int ind;
            var xx =new int[2];
            var yy =new int[2];
            
            do
            {
                // The reference is redrawn until at least three problems hold one randomly chosen
                // non-adjacent letter. GetRelationship is random, so each draw may test a
                // different letter.
                do
                {
                    //获取随机问题索引

                    ind= GetProblem_X(0);

                    RemoveList(problem.Parameter);
                    problem.Parameter.Add(ind.ToString());
                }while (GetAnswerNum(GetRelationship("不相邻",listProblem[ind-1].Answer))<3); //当与参数不相邻的问题个数小于3时重新生成

                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        
                        // Each half calls GetRelationship separately, so the two halves may carry
                        // different non-adjacent letters.
                        xx[0] = GetProblem_X(GetRelationship("不相邻",listProblem[ind-1].Answer));
                        xx[1] =GetProblem_X(GetRelationship("不相邻",listProblem[ind-1].Answer));
                        //排序
                        if (xx[0]<xx[1])
                        {
                            problem.ArrAnswer[i - 1] = xx[0].ToString() + "." + xx[1].ToString();
                            
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = xx[1].ToString() + "." + xx[0].ToString();
                        }
                        
                    }
                    else
                    {
                        yy[0] = GetProblem_X(GetRelationship("相邻",listProblem[ind-1].Answer));
                        // The second half of a wrong pair is any problem from the round-robin.
                        yy[1] =GetProblem_X(0);
                        //排序
                        if (yy[0]<yy[1])
                        {
                            problem.ArrAnswer[i - 1] = yy[0].ToString() + "." + yy[1].ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = yy[1].ToString() + "." + yy[0].ToString();
                        }
                    }
                    
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false || IsIdenAnsPar(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 11: the correct option is a problem with letter ans, and the wrong ones are
        /// problems with letters next to ans, so the correct problem is adjacent to all three
        /// others. Example: ans B puts a B problem in the correct slot and A or C problems
        /// elsewhere.
        /// </summary>
        private void SetAnswer11(Problem problem)
        {
            do
            {
                int ans = Randint(1, 4); 

                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        var xx = GetProblem_X(ans);

                        problem.ArrAnswer[i - 1] = xx.ToString();
                    }
                    else
                    {
                        var yy = GetRelationship("相邻", ans);
                        var xx = GetProblem_X(yy);

                        
                        problem.ArrAnswer[i - 1] = xx.ToString();
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 12: reverse of type 8. The correct pair is adjacent and the wrong pairs are not
        /// adjacent.
        /// </summary>
        private void SetAnswer12(Problem problem)
        {
            do
            {
                int[] anss;

                for (var i = 1; i < 5; i++)
                {
                    //相同
                    if (i == problem.Answer)
                    {
                        anss = new int[] {0, 0};
                        anss[0] = GetProblem_X(Randint(1, 4));
                        anss[1] = GetProblem_X(GetRelationship("相邻",listProblem[anss[0]-1].Answer));
                        
                        //排序
                        if (anss[0]<anss[1])
                        {
                            problem.ArrAnswer[i - 1] = anss[0].ToString() + "." + anss[1].ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = anss[1].ToString() + "." + anss[0].ToString();
                        }
                    }
                    else
                    {
                        anss = new int[] {0, 0};
                        anss[0] = GetProblem_X(Randint(1, 4));
                        anss[1] = GetProblem_X(GetRelationship("不相邻",listProblem[anss[0]-1].Answer));
                        
                        //排序
                        if (anss[0]<anss[1])
                        {
                            problem.ArrAnswer[i - 1] = anss[0].ToString() + "." + anss[1].ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = anss[1].ToString() + "." + anss[0].ToString();
                        }
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false || IsIdenAnsPar(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 13: reverse of type 9. The correct option is adjacent to the reference problem and
        /// the wrong ones are not.
        /// </summary>
        private void SetAnswer13(Problem problem)
        {
            do
            {
                //获取问题索引
                var proIndex = GetProblem_X(0);
                RemoveList(problem.Parameter);
                problem.Parameter.Add(proIndex.ToString());

                for (var i = 1; i < 5; i++)
                {
                    int xx;
                    int yy;
                    //相同
                    if (i == problem.Answer)
                    {
                        xx =GetProblem_X(GetRelationship("相邻",listProblem[proIndex-1].Answer));
                        problem.ArrAnswer[i - 1] = xx.ToString();
                    }
                    else
                    {
                        yy =GetProblem_X(GetRelationship("不相邻",listProblem[proIndex-1].Answer));
                        problem.ArrAnswer[i - 1] = yy.ToString();
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 14: reverse of type 10. Both halves of the correct pair are adjacent to the
        /// reference, and a wrong pair has one non-adjacent problem and one arbitrary one. The
        /// reference is redrawn until at least three problems hold a randomly chosen adjacent
        /// letter.
        /// </summary>
        private void SetAnswer14(Problem problem)
        {
            int proIndex;
            var xx =new int[2];
            var yy =new int[2];
            
            do
            {
                do
                {
                    //获取随机问题索引

                    proIndex = GetProblem_X(0);

                    RemoveList(problem.Parameter);
                    problem.Parameter.Add(proIndex.ToString());
                }while (GetAnswerNum(GetRelationship("相邻",listProblem[proIndex-1].Answer))<3); //当与参数相邻的问题个数小于3时重新生成

                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        
                        xx[0] = GetProblem_X(GetRelationship("相邻",listProblem[proIndex-1].Answer));
                        xx[1] =GetProblem_X(GetRelationship("相邻",listProblem[proIndex-1].Answer));
                        //排序
                        if (xx[0]<xx[1])
                        {
                            problem.ArrAnswer[i - 1] = xx[0].ToString() + "." + xx[1].ToString();
                            
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = xx[1].ToString() + "." + xx[0].ToString();
                        }
                        
                    }
                    else
                    {
                        yy[0] = GetProblem_X(GetRelationship("不相邻",listProblem[proIndex-1].Answer));
                        yy[1] =GetProblem_X(0);
                        
                        //排序
                        if (yy[0]<yy[1])
                        {
                            problem.ArrAnswer[i - 1] = yy[0].ToString() + "." + yy[1].ToString();
                        }
                        else
                        {
                            problem.ArrAnswer[i - 1] = yy[1].ToString() + "." + yy[0].ToString();
                        }
                        
                       
                        
                    }
                    
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false || IsIdenAnsPar(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 15: builds one true and one false relation statement, places them in random order,
        /// and hides one problem number as X; the correct option is the hidden number. The checker
        /// accepts an option when exactly one statement holds.
        /// </summary>
        private void SetAnswer15(Problem problem)
        {
            //题目的参数格式：1.2.相同.3.4.不同

            //获取关系
            var sj = Randint(1, 2);

            int x1 = 0, s1 = 0;
            int x2 = 0, s2 = 0;
            var GXS = string.Empty;
            var GXS2 = string.Empty;

            // ResXX picks which of the four number slots is hidden; GXS and GXS2 pick the relation
            // words.
            var ResXX = Randint(1, 4);
            GXS = RandString(new[] {"相同", "不相同", "相邻", "不相邻"});
            GXS2 = RandString(new[] {"相同", "不相同", "相邻", "不相邻"});

            //获取表达式1
            do
            {
                // The first problem must share its letter with another problem, so a distinct
                // partner exists when the relation is 相同.
                x1 = GetProblem_X(0);
            } while (GetAnswerNum(listProblem[x1 - 1].Answer) < 2);

            //计算对应条件
            switch (GXS)
            {
                case "相同":
                    do
                    {
                        // Statement one is built true: the partner fits the chosen relation and is
                        // never x1 itself.
                        s1 =GetProblem_X(GetRelationship("相同", listProblem[x1 - 1].Answer));  
                    } while (s1==x1);

                    break;
                case "不相同":
                    do
                    {
                        s1 =GetProblem_X(GetRelationship("不相同", listProblem[x1 - 1].Answer));
                    } while (s1==x1);

                    break;
                case "相邻":
                    do
                    {
                        s1 =GetProblem_X(GetRelationship("相邻", listProblem[x1 - 1].Answer));
                    } while (s1==x1);

                    break;
                case "不相邻":
                    do
                    {
                        s1 =GetProblem_X(GetRelationship("不相邻", listProblem[x1 - 1].Answer));
                    } while (s1==x1);
                    break;
            }


            //获取表达式2
            do
            {
                x2 = GetProblem_X(0);
            } while (GetAnswerNum(listProblem[x2 - 1].Answer) < 2);

            //计算对应条件
            switch (GXS2)
            {
                case "相同":
                    do
                    {
                        // Statement two is built false: each relation word gets a partner from the
                        // opposite relation, so 相同 takes a partner with a different letter and 相邻
                        // a non-adjacent one.
                        s2 =GetProblem_X(GetRelationship("不相同", listProblem[x2 - 1].Answer));
                    } while (s2==x2);

                    break;
                case "不相同":
                    do
                    {
                        s2 =GetProblem_X(GetRelationship("相同", listProblem[x2 - 1].Answer));  
                    } while (s2==x2);

                    break;
                case "相邻":
                    do
                    {
                        s2 =GetProblem_X(GetRelationship("不相邻", listProblem[x2 - 1].Answer));
                    } while (s2==x2);
                    break;
                case "不相邻":
                    do
                    {
                        s2 =GetProblem_X(GetRelationship("相邻", listProblem[x2 - 1].Answer)); 
                    } while (s2==x2);
                    break;
            }

            //根据关系重新赋值

            if (sj == 2)
            {
                //交换
                var x1s = x1;
                // With sj 2 the statements trade places, so the true one can sit in either
                // position.
                var s1s = s1;
                var GXSs = GXS;
                //交换
                x1 = x2;
                s1 = s2;
                GXS = GXS2;
                //
                x2 = x1s;
                s2 = s1s;
                GXS2 = GXSs;
            }

            // Parameter layout is number, number, relation, number, number, relation, with each
            // pair written smaller number first.
            RemoveList(problem.Parameter);
            //构造参数
            //顺序

            if (x1<s1)
            {
                problem.Parameter.Add(x1.ToString());
                problem.Parameter.Add(s1.ToString());
                problem.Parameter.Add(GXS);
            }
            else
            {
                problem.Parameter.Add(s1.ToString());
                problem.Parameter.Add(x1.ToString());
                problem.Parameter.Add(GXS);
            }

            //顺序
            if (x2<s2)
            {
                problem.Parameter.Add(x2.ToString());
                problem.Parameter.Add(s2.ToString());
                problem.Parameter.Add(GXS2);
            }
            else
            {
                problem.Parameter.Add(s2.ToString());
                problem.Parameter.Add(x2.ToString());
                problem.Parameter.Add(GXS2);
            }
            

            //删除参数

            var Pra = string.Empty;
            // Slots 0, 1, 3 and 4 hold numbers; slots 2 and 5 hold relation words and are never
            // hidden.
            switch (ResXX)
            {
                case 1:
                    Pra = problem.Parameter[0];
                    problem.Parameter[0] = "X";
                    break;
                case 2:
                    Pra = problem.Parameter[1];
                    problem.Parameter[1] = "X";
                    break;
                case 3:
                    Pra = problem.Parameter[3];
                    problem.Parameter[3] = "X";
                    break;
                case 4:
                    Pra = problem.Parameter[4];
                    problem.Parameter[4] = "X";
                    break;
            }

            // Example: statements 2 5 相邻 (true) and 1 3 相同 (false) with slot 4 hidden give Pra 3,
            // and with the correct answers filled in, choosing 3 makes exactly one statement hold.
            // Wrong options are random problem numbers other than Pra.
            do
            {
                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        problem.ArrAnswer[i - 1] = Pra;
                    }
                    else
                    {
                        do
                        {
                            problem.ArrAnswer[i - 1] = GetProblem_X(0).ToString();

                        } while (problem.ArrAnswer[i - 1]==Pra);
                    }
                }

            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 16: same layout as type 15, but sj makes both statements alike. With sj 1 each
        /// partner follows its relation word, so both hold; with sj 2 each follows the opposite, so
        /// both fail. The checker accepts an option when the two statements agree.
        /// </summary>
        private void SetAnswer16(Problem problem)
        {
            //题目的参数格式：1.2.相同.3.4.不同
            //获取关系
            var sj = Randint(1, 2);

            int x1 = 0, s1 = 0;
            int x2 = 0, s2 = 0;
            var GXS = string.Empty;
            var GXS2 = string.Empty;

            var ResXX = Randint(1, 4);
            GXS = RandString(new[] {"相同", "不相同", "相邻", "不相邻"});
            GXS2 = RandString(new[] {"相同", "不相同", "相邻", "不相邻"});

            //获取表达式1
            do
            {
                x1 = GetProblem_X(0);
            } while (GetAnswerNum(listProblem[x1 - 1].Answer) < 2);

            //计算对应条件
            switch (GXS)
            {
                case "相同":
                    if (sj == 1)
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("相同", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }
                    else
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("不相同", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }

                    break;
                case "不相同":
                    if (sj == 1)
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("不相同", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }
                    else
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("相同", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }

                    break;
                case "相邻":
                    if (sj == 1)
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("相邻", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }
                    else
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("不相邻", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }

                    break;
                case "不相邻":
                    if (sj == 1)
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("不相邻", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }
                    else
                    {
                        do
                        {
                            s1 = GetProblem_X(GetRelationship("相邻", listProblem[x1 - 1].Answer));
                        } while (s1==x1);
                    }

                    break;
            }


            //获取表达式2
            do
            {
                x2 = GetProblem_X(0);
            } while (GetAnswerNum(listProblem[x2 - 1].Answer) < 2);

            //计算对应条件
            switch (GXS2)
            {
                case "相同":
                    if (sj == 1)
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("相同", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }
                    else
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("不相同", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }

                    break;
                case "不相同":
                    if (sj == 1)
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("不相同", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }
                    else
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("相同", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }

                    break;
                case "相邻":
                    if (sj == 1)
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("相邻", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }
                    else
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("不相邻", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }

                    break;
                case "不相邻":
                    if (sj == 1)
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("不相邻", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }
                    else
                    {
                        do
                        {
                            s2 = GetProblem_X(GetRelationship("相邻", listProblem[x2 - 1].Answer));
                        } while (s2==x2);
                    }

                    break;
            }
            
            RemoveList(problem.Parameter);
            //构造参数
            //顺序

            if (x1<s1)
            {
                problem.Parameter.Add(x1.ToString());
                problem.Parameter.Add(s1.ToString());
                problem.Parameter.Add(GXS);
            }
            else
            {
                problem.Parameter.Add(s1.ToString());
                problem.Parameter.Add(x1.ToString());
                problem.Parameter.Add(GXS);
            }

            //顺序
            if (x2<s2)
            {
                problem.Parameter.Add(x2.ToString());
                problem.Parameter.Add(s2.ToString());
                problem.Parameter.Add(GXS2);
            }
            else
            {
                problem.Parameter.Add(s2.ToString());
                problem.Parameter.Add(x2.ToString());
                problem.Parameter.Add(GXS2);
            }


            //删除参数

            var Pra = string.Empty;
            switch (ResXX)
            {
                case 1:
                    Pra = problem.Parameter[0];
                    problem.Parameter[0] = "X";
                    break;
                case 2:
                    Pra = problem.Parameter[1];
                    problem.Parameter[1] = "X";
                    break;
                case 3:
                    Pra = problem.Parameter[3];
                    problem.Parameter[3] = "X";
                    break;
                case 4:
                    Pra = problem.Parameter[4];
                    problem.Parameter[4] = "X";
                    break;
            }

            do
            {
                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        problem.ArrAnswer[i - 1] = Pra;
                    }
                    else
                    {
                        do
                        {
                            problem.ArrAnswer[i - 1] = GetProblem_X(0).ToString();
                        } while (problem.ArrAnswer[i - 1]==Pra);
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }
        
        /// <summary>
        /// Type 17: Parameter[0] names a problem, and the correct option is the letter of its
        /// answer. The checker compares the chosen letter with the player's choice for that
        /// problem.
        /// </summary>
        private void SetAnswer17(Problem problem)
        {
            do
            {
                RemoveList(problem.Parameter);
                problem.Parameter.Add(GetProblem_X(0).ToString());

                int[] listInt = new int[] {1, 2, 3, 4};
                var index = 0;
                ArrRand(listInt);

                // Parses the reference just stored; RandAns is its correct letter.
                int RandAns = listProblem[int.Parse(problem.Parameter[0])-1].Answer; //随机参数索引的答案

                int sj = Randint(1,2);
                // When problem.Index equals the reference, wrong slots take letters from Bujin
                // offsets driven by sj. Example with Answer 2, RandAns 2 and sj 1: slot 1 gets D,
                // slot 3 gets A and slot 4 gets C, so no wrong slot shows its own letter.
                for (var i = 1; i < 5; i++)
                {
                    if (i == problem.Answer)
                    {
                        problem.ArrAnswer[i - 1] = ToEnAnswer(RandAns);
                    }
                    else
                    {
                        //最终构造的答案
                        if (problem.Index== int.Parse(problem.Parameter[0]))
                        {
                            //选择向左偏移
                            if (Bujin(i-sj)<=problem.Answer && problem.Answer<i)
                            {
                                problem.ArrAnswer[i - 1] = ToEnAnswer(Bujin(i-sj-1));
                            }
                            else if (i<Bujin(i-sj) && Bujin(i-sj)<= problem.Answer)
                            {
                                problem.ArrAnswer[i - 1] = ToEnAnswer(Bujin(i-sj-1));
                            }
                            else if (i<Bujin(i-sj) && i>problem.Answer)
                            {
                                problem.ArrAnswer[i - 1] = ToEnAnswer(Bujin(i-sj-1));
                            }
                            else
                            {   
                                problem.ArrAnswer[i - 1] = ToEnAnswer(Bujin(i-sj));
                            }
                        }
                        else 
                        {
                            // For any other reference, the wrong letters come from the shuffled
                            // list with RandAns skipped, as in type 5.
                            if (listInt[index] == RandAns) //存在参数答案
                            {
                                index++;
                                problem.ArrAnswer[i - 1] = ToEnAnswer(listInt[index]);
                                index++;
                            }
                            else
                            {
                                problem.ArrAnswer[i - 1] = ToEnAnswer(listInt[index]);
                                index++;
                            }
                        }
                    }
                }
            } while (IsIdenAnswer(problem.ArrAnswer)==false);
        }

        
        private bool SetAnswer1(int Answer, Problem problem)
        {
            
            var result = false;
            if (Answer == 1)
            {
                result = !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 2)
            {
                
                result = !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[0])) && !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 3)
            {
                
                result = !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[0])) &&
                    !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 4)
            {
                
                result = !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    !IsIden(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[0]));
            }

            return result;
        }

        private bool SetAnswer2(int Answer, Problem problem)
        {
            var s = problem.ArrAnswer[Answer - 1].Split('.');

            return IsIden(int.Parse(s[0]), int.Parse(s[1]));
        }

        private bool SetAnswer3(int Answer, Problem problem)
        {
            var ansIndex = int.Parse(problem.ArrAnswer[Answer - 1]);
            var proIndex = int.Parse(problem.Parameter[0]);

            return IsIden(ansIndex, proIndex);
        }

        private bool SetAnswer4(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');
            var proIndex = int.Parse(problem.Parameter[0]);
            return IsIden(int.Parse(xx[0]),int.Parse(xx[1])) && IsIden(proIndex, int.Parse(xx[1]));
        }

        private bool SetAnswer5(int Answer, Problem problem)
        {
            return GetAnswerNum(ToIntAnswer(problem.ArrAnswer[Answer-1]))==GetAnswerNum(ToIntAnswer(problem.ArrAnswer[problem.Answer-1]));
        }

        private bool SetAnswer6(int Answer, Problem problem)
        {
           return GetAnswerNum(ToIntAnswer(problem.ArrAnswer[Answer-1]))==GetAnswerNum(ToIntAnswer(problem.ArrAnswer[problem.Answer-1]));
        }

        private bool SetAnswer7(int Answer, Problem problem)
        {
            return problem.ArrAnswer[Answer-1]==problem.ArrAnswer[problem.Answer-1];
        }

        private bool SetAnswer8(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');

            return !IsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
        }

        private bool SetAnswer9(int Answer, Problem problem)
        {
            int num1 = int.Parse(problem.ArrAnswer[Answer - 1]);
            int num2 = int.Parse(problem.Parameter[0]);
            
            return !IsAdjacent(num1, num2);
        }

        private bool SetAnswer10(int Answer, Problem problem)
        {
            string[] ansStringArr = problem.ArrAnswer[Answer - 1].Split('.');
            int proIndex=int.Parse(problem.Parameter[0]);
            return !IsAdjacent(int.Parse(ansStringArr[0]),proIndex) && !IsAdjacent(int.Parse(ansStringArr[1]),proIndex);
        }

        private bool SetAnswer11(int Answer, Problem problem)
        {
            var result = false;
            if (Answer == 1)
            {
                result = IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 2)
            {
                result = IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[0])) && IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 3)
            {
                result = IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[0])) && IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[0])) &&
                    IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 4)
            {
                result = IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[0])) && IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    IsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[0]));
            }

            return result;
        }

        private bool SetAnswer12(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');

            return IsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
        }

        private bool SetAnswer13(int Answer, Problem problem)
        {
            int num1 = int.Parse(problem.ArrAnswer[Answer - 1]);
            int num2 = int.Parse(problem.Parameter[0]);

            return IsAdjacent(listProblem[num1-1].Answer, listProblem[num2-1].Answer);
        }

        private bool SetAnswer14(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');
            int p = int.Parse(problem.Parameter[0]);
            return IsAdjacent(int.Parse(xx[0]), p) && IsAdjacent(int.Parse(xx[1]), p);
        }

        private bool SetAnswer15(int Answer, Problem problem)
        {
            var xx = new[]
            {
                problem.Parameter[0], problem.Parameter[1], problem.Parameter[2], problem.Parameter[3],
                problem.Parameter[4], problem.Parameter[5]
            };
            for (var i = 0; i < xx.Length; i++)
            {
                if (xx[i] == "X")
                {
                    xx[i] = problem.ArrAnswer[Answer - 1];
                } //赋值答案
            }

            var ss = new bool[2];

            if (xx[2] == "相同")
            {
                ss[0] = IsIden(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相同")
            {
                ss[0] = IsIden(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }
            else if (xx[2] == "相邻")
            {
                ss[0] = IsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相邻")
            {
                ss[0] = IsAdjacent(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }

            //计算表达式B
            if (xx[5] == "相同")
            {
                ss[1] = IsIden(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相同")
            {
                ss[1] = IsIden(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }
            else if (xx[5] == "相邻")
            {
                ss[1] = IsAdjacent(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相邻")
            {
                ss[1] = IsAdjacent(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }
            //计算结果
            return ss[0] == ss[1] == false;
        }
        
        private bool SetAnswer16(int Answer, Problem problem)
        {
            var xx = new string[]
            {
                problem.Parameter[0], problem.Parameter[1], problem.Parameter[2], problem.Parameter[3],
                problem.Parameter[4], problem.Parameter[5]
            };
            for (var i = 0; i < xx.Length; i++)
            {
                if (xx[i] == "X")
                {
                    xx[i] = problem.ArrAnswer[Answer - 1];
                } //赋值答案
            }

            var ss = new bool[2];

            if (xx[2] == "相同")
            {
                ss[0] = IsIden(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相同")
            {
                ss[0] = IsIden(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }
            else if (xx[2] == "相邻")
            {
                ss[0] = IsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相邻")
            {
                ss[0] = IsAdjacent(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }

            //计算表达式B
            if (xx[5] == "相同")
            {
                ss[1] = IsIden(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相同")
            {
                ss[1] = IsIden(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }
            else if (xx[5] == "相邻")
            {
                ss[1] = IsAdjacent(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相邻")
            {
                ss[1] = IsAdjacent(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }
            //计算结果
            return ss[0] == ss[1];
        }

        //添加输入框列表记录输入的答案
        private void AddInputListAnswer()
        {
            //清空列表
            RemoveList(InputListAnswer);
            
            // Each answer text's parent carries the Toggle, and the first toggle found on decides
            // the entry.
            for (int i = 0; i < listProblem.Count; i++)
            {
                if (listProblem[i].GameObject.GetComponent<ProblemManager>().ArrAnswerText[0].GetComponent<RectTransform>().parent.gameObject.GetComponent<Toggle>().isOn==true)
                {
                    InputListAnswer.Add(1);
                }
                else if (listProblem[i].GameObject.GetComponent<ProblemManager>().ArrAnswerText[1].GetComponent<RectTransform>().parent.gameObject.GetComponent<Toggle>().isOn==true)
                {
                    InputListAnswer.Add(2);
                }
                else if (listProblem[i].GameObject.GetComponent<ProblemManager>().ArrAnswerText[2].GetComponent<RectTransform>().parent.gameObject.GetComponent<Toggle>().isOn==true)
                {
                    InputListAnswer.Add(3);
                }
                else if (listProblem[i].GameObject.GetComponent<ProblemManager>().ArrAnswerText[3].GetComponent<RectTransform>().parent.gameObject.GetComponent<Toggle>().isOn==true)
                {
                    InputListAnswer.Add(4);
                }
                else//没有输入
                {
                    // No selection is recorded as A, so the list keeps one entry per problem in
                    // list order and the tallies count it like a real choice.
                    InputListAnswer.Add(1);
                }
            }
        }

        //校验题目规则
        private bool ReSetAnswer1(int Answer, Problem problem)
        {
            
            // Type 1 check: the problem behind the chosen option must have an input that differs
            // from the inputs of the problems behind the other three options. Example: options 1,
            // 2, 3, 4 with inputs A, C, C, C pass when slot 1 is chosen.
            var result = false;
            if (Answer == 1)
            {
                result = InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] != InputListAnswer[int.Parse(problem.ArrAnswer[1])-1] && InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] !=
                    InputListAnswer[int.Parse(problem.ArrAnswer[2])-1] &&
                    InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] !=
                    InputListAnswer[int.Parse(problem.ArrAnswer[3])-1];
            }
            else if (Answer == 2)
            {
                
                result = InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] != InputListAnswer[int.Parse(problem.ArrAnswer[0])-1] && InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] !=
                    InputListAnswer[int.Parse(problem.ArrAnswer[2])-1] &&
                    InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] != InputListAnswer[int.Parse(problem.ArrAnswer[3])-1] ;
            }
            else if (Answer == 3)
            {
                
                result = InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] != InputListAnswer[int.Parse(problem.ArrAnswer[1])-1] && InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] !=
                    InputListAnswer[int.Parse(problem.ArrAnswer[0])-1] &&
                    InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] !=
                    InputListAnswer[int.Parse(problem.ArrAnswer[3])-1];
            }
            else if (Answer == 4)
            {
                
                result = InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] != InputListAnswer[int.Parse(problem.ArrAnswer[1])-1] && InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] !=
                    InputListAnswer[int.Parse(problem.ArrAnswer[2])-1] &&
                    InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1] != InputListAnswer[int.Parse(problem.ArrAnswer[0])-1] ;
            }

            return result;
        }

        /// <summary>
        /// Type 2: the chosen pair passes when the player gave both problems the same letter.
        /// </summary>
        private bool ReSetAnswer2(int Answer, Problem problem)
        {
            var s = problem.ArrAnswer[Answer - 1].Split('.');

            return InputListAnswer[int.Parse(s[0])-1] == InputListAnswer[int.Parse(s[1])-1] ;
        }

        /// <summary>
        /// Type 3: both values hold input letters, not indices; the chosen problem and the
        /// reference must have the same input.
        /// </summary>
        private bool ReSetAnswer3(int Answer, Problem problem)
        {
            var ansIndex = InputListAnswer[int.Parse(problem.ArrAnswer[Answer - 1])-1];
            var proIndex = InputListAnswer[int.Parse(problem.Parameter[0])-1];
            
            return ansIndex == proIndex;
        }

        /// <summary>
        /// Type 4: both problems of the chosen pair and the reference must share one input letter.
        /// </summary>
        private bool ReSetAnswer4(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');
            var proIndex = InputListAnswer[int.Parse(problem.Parameter[0])-1];
            return InputListAnswer[int.Parse(xx[0])-1] == InputListAnswer[int.Parse(xx[1])-1] && proIndex == InputListAnswer[int.Parse(xx[1])-1] ;
        }

        /// <summary>
        /// Type 5: recounts letters over the player's inputs and passes when the chosen letter's
        /// count equals the lowest count, so any letter tied for least passes. Example: inputs
        /// counted A2 B1 C1 D3 accept both B and C.
        /// </summary>
        private bool ReSetAnswer5(int Answer, Problem problem)
        {
            int[] arr = new int[4];
            ReGetAnswerCount(arr);
            int MinAns = arr[0];
            if (MinAns > arr[1])
            {
                MinAns = arr[1];
            }

            if (MinAns > arr[2])
            {
                MinAns = arr[2];
            }

            if (MinAns > arr[3])
            {
                MinAns = arr[3];
            }

            return ReGetAnswerNum(ToIntAnswer(problem.ArrAnswer[Answer-1]))==MinAns;
        }

        /// <summary>
        /// Type 6: same as type 5 with the highest count; every letter tied for most passes.
        /// </summary>
        private bool ReSetAnswer6(int Answer, Problem problem)
        {
            int[] arr = new int[4];
            ReGetAnswerCount(arr);
            int MaxAns = arr[0];
            if (MaxAns < arr[1])
            {
                MaxAns = arr[1];
            }

            if (MaxAns < arr[2])
            {
                MaxAns = arr[2];
            }

            if (MaxAns < arr[3])
            {
                MaxAns = arr[3];
            }


            return ReGetAnswerNum(ToIntAnswer(problem.ArrAnswer[Answer-1]))==MaxAns;
        }

        /// <summary>
        /// Type 7: computes the highest input count minus the lowest and compares it as text with
        /// the chosen option. With inputs counted A3 B1 C1 D0, a letter never chosen counts as 0,
        /// so the expected option is 3.
        /// </summary>
        private bool ReSetAnswer7(int Answer, Problem problem)
        {
            int[] arr = new int[4];
            ReGetAnswerCount(arr);
            int MinAns = arr[0];
            if (MinAns > arr[1])
            {
                MinAns = arr[1];
            }

            if (MinAns > arr[2])
            {
                MinAns = arr[2];
            }

            if (MinAns > arr[3])
            {
                MinAns = arr[3];
            }
            
            int MaxAns = arr[0];
            if (MaxAns < arr[1])
            {
                MaxAns = arr[1];
            }

            if (MaxAns < arr[2])
            {
                MaxAns = arr[2];
            }

            if (MaxAns < arr[3])
            {
                MaxAns = arr[3];
            }

            int k = MaxAns - MinAns;


            return problem.ArrAnswer[Answer-1]==k.ToString();
        }

        /// <summary>
        /// Type 8: passes when the chosen pair's inputs are not one step apart; equal inputs pass.
        /// </summary>
        private bool ReSetAnswer8(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');

            return !ReIsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
        }

        /// <summary>
        /// Type 9: the chosen problem's input must not be adjacent to the reference's input.
        /// </summary>
        private bool ReSetAnswer9(int Answer, Problem problem)
        {
            int num1 = int.Parse(problem.ArrAnswer[Answer - 1]);
            int num2 = int.Parse(problem.Parameter[0]);
            
            return !ReIsAdjacent(num1, num2);
        }

        /// <summary>
        /// Type 10: both halves of the chosen pair must have inputs that are not adjacent to the
        /// reference's.
        /// </summary>
        private bool ReSetAnswer10(int Answer, Problem problem)
        {
            string[] ansStringArr = problem.ArrAnswer[Answer - 1].Split('.');
            int proIndex=int.Parse(problem.Parameter[0]);
            return !ReIsAdjacent(int.Parse(ansStringArr[0]),proIndex) && !ReIsAdjacent(int.Parse(ansStringArr[1]),proIndex);
        }

        private bool ReSetAnswer11(int Answer, Problem problem)
        {
            // Type 11: for slots 1, 2 and 4, the chosen problem's input must be adjacent to the
            // inputs of the problems named in the other three slots.
            var result = false;
            if (Answer == 1)
            {
                result = ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 2)
            {
                result = ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[0])) && ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 3)
            {
                result = ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[0])) &&
                    ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[3]));
            }
            else if (Answer == 4)
            {
                result = ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]), int.Parse(problem.ArrAnswer[1])) && ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[2])) &&
                    ReIsAdjacent(int.Parse(problem.ArrAnswer[Answer - 1]),
                        int.Parse(problem.ArrAnswer[0]));
            }

            return result;
        }

        /// <summary>
        /// Type 12: the chosen pair's inputs must be exactly one letter apart.
        /// </summary>
        private bool ReSetAnswer12(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');
            
            return ReIsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
        }

        /// <summary>
        /// Type 13: the chosen problem's input must be adjacent to the reference problem's input.
        /// </summary>
        private bool ReSetAnswer13(int Answer, Problem problem)
        {
            var num1 = int.Parse(problem.ArrAnswer[Answer - 1]);
            var num2 = int.Parse(problem.Parameter[0]);

            return ReIsAdjacent(num1, num2);
        }

        /// <summary>
        /// Type 14: both halves of the chosen pair must have inputs adjacent to the reference's.
        /// </summary>
        private bool ReSetAnswer14(int Answer, Problem problem)
        {
            var xx = problem.ArrAnswer[Answer - 1].Split('.');
            int p = int.Parse(problem.Parameter[0]);
            return ReIsAdjacent(int.Parse(xx[0]), p) && ReIsAdjacent(int.Parse(xx[1]), p);
        }

        /// <summary>
        /// Type 15: puts the chosen option's number in place of X, evaluates both statements
        /// against the player's inputs, and passes when exactly one holds.
        /// </summary>
        private bool ReSetAnswer15(int Answer, Problem problem)
        {
            var xx = new[]
            {
                problem.Parameter[0], problem.Parameter[1], problem.Parameter[2], problem.Parameter[3],
                problem.Parameter[4], problem.Parameter[5]
            };
           
            for (var i = 0; i < xx.Length; i++)
            {
                if (xx[i] == "X")
                {
                    xx[i] = problem.ArrAnswer[Answer - 1];
                } //赋值答案
            }

            // The final comparison parses as (ss[0] == ss[1]) == false, an exclusive or: one true
            // and one false passes, and two equal results fail.
            var ss = new bool[2];


            if (xx[2] == "相同")
            {
                ss[0] = ReIsIden(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相同")
            {
                ss[0] = ReIsIden(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }
            else if (xx[2] == "相邻")
            {
                ss[0] = ReIsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相邻")
            {
                ss[0] = ReIsAdjacent(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }

            //计算表达式B
            if (xx[5] == "相同")
            {
                ss[1] = ReIsIden(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相同")
            {
                ss[1] = ReIsIden(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }
            else if (xx[5] == "相邻")
            {
                ss[1] = ReIsAdjacent(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相邻")
            {
                ss[1] = ReIsAdjacent(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }

            //计算结果
            return ss[0] == ss[1] == false;
        }
        
         /// <summary>
         /// Type 16: same substitution and evaluation as type 15, but it passes when the two
         /// statements agree, whether both hold or both fail.
         /// </summary>
         private bool ReSetAnswer16(int Answer, Problem problem)
        {
            var xx = new string[]
            {
                problem.Parameter[0], problem.Parameter[1], problem.Parameter[2], problem.Parameter[3],
                problem.Parameter[4], problem.Parameter[5]
            };
            for (var i = 0; i < xx.Length; i++)
            {
                if (xx[i] == "X")
                {
                    xx[i] = problem.ArrAnswer[Answer - 1];
                } //赋值答案
            }

            var ss = new bool[2];


            if (xx[2] == "相同")
            {
                ss[0] = ReIsIden(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相同")
            {
                ss[0] = ReIsIden(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }
            else if (xx[2] == "相邻")
            {
                ss[0] = ReIsAdjacent(int.Parse(xx[0]), int.Parse(xx[1]));
            }
            else if (xx[2] == "不相邻")
            {
                ss[0] = ReIsAdjacent(int.Parse(xx[0]), int.Parse(xx[1])) == false;
            }

            //计算表达式B
            if (xx[5] == "相同")
            {
                ss[1] = ReIsIden(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相同")
            {
                ss[1] = ReIsIden(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }
            else if (xx[5] == "相邻")
            {
                ss[1] = ReIsAdjacent(int.Parse(xx[3]), int.Parse(xx[4]));
            }
            else if (xx[5] == "不相邻")
            {
                ss[1] = ReIsAdjacent(int.Parse(xx[3]), int.Parse(xx[4])) == false;
            }

            //计算结果
            return ss[0] == ss[1];
        }

        //定位问题
        private bool ReSetAnswer17(int Answer, Problem problem)
        {
            // Type 17: the chosen letter must equal the player's own choice for the referenced
            // problem. When the reference is this problem, only a slot whose option shows its own
            // letter can pass.
            int ansIndex = ToIntAnswer(problem.ArrAnswer[Answer - 1]);
            int proIndex = InputListAnswer[int.Parse(problem.Parameter[0])-1];

            return ansIndex == proIndex;
        }
        
        /// <summary>
        /// Counts how many problems the player marked with Answer; Answer must be 1 to 4.
        /// </summary>
        private int ReGetAnswerNum(int Answer)
        {
            var arr = new int[4];
            ReGetAnswerCount(arr);

            return arr[Answer - 1];
        }

        //根据输入确定值进行计算
        private void ReGetAnswerCount(int[] arr)
        {
            // Same tally as GetAnswerCount, but over the player's choices instead of the correct
            // answers.
            arr[0] = 0;
            arr[1] = 0;
            arr[2] = 0;
            arr[3] = 0;
            for (var i = 0; i < InputListAnswer.Count; i++)
            {
                switch (InputListAnswer[i])
                {
                    case 1:
                        arr[0]++;
                        break;
                    case 2:
                        arr[1]++;
                        break;
                    case 3:
                        arr[2]++;
                        break;
                    case 4:
                        arr[3]++;
                        break;
                }
            }
        }
        
        //入参int，为索引+1
        private bool ReIsAdjacent(int num1, int num2)
        {
            // Adjacency on the player's choices: A-B, B-C and C-D are adjacent, and equal letters
            // are not.
            return Math.Abs(InputListAnswer[num1 - 1] - InputListAnswer[num2 - 1]) == 1;
        }
        
        /// <summary>
        /// True when the player gave both numbered problems the same letter.
        /// </summary>
        private bool ReIsIden(int num1, int num2)
        {
            return InputListAnswer[num1 - 1]==InputListAnswer[num2 - 1];
        }
}
