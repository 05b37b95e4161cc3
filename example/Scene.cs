/*
 * Builds the whole UI as a tree of GameObjects under Canvas, then wires each script's fields to
 * the nodes it works on. The question and achievement templates are built first and handed to the
 * scripts that copy them. Windows start inactive for the scripts to show later. Node, Label and
 * Picture make every node. The public fields give Game the scripts and label nodes that its
 * commands call or pass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the editor would hold it: one canvas holds every object, the
/// prefabs wait under an inactive holder, and missing art is blank (Images have no sprite).
/// </summary>
public class Scene
{
    /// <summary>
    /// The root handed to Host.RunFrame on every frame and printed by Game.Screen; passing this
    /// same object each time keeps Host from resetting its state between frames.
    /// </summary>
    public readonly GameObject Canvas = new GameObject("Canvas");
    public StartTRP StartTRP;
    public GameObject ListProblem;
    public BoolWindowManager BoolWindow;
    public TopBlackBg TopBlackBg;
    public SettingManager Setting;
    /// <summary>
    /// The LvIndexText label node itself, which Game passes to OpenSettingWin when settings opens.
    /// </summary>
    public GameObject SettingLvIndex;
    public Administrator Administrator;
    /// <summary>
    /// Administrator's LvText label, which Game passes to OpenAdministratorWin.
    /// </summary>
    public GameObject AdministratorLv;
    /// <summary>
    /// The label under AnswersButton, which Game passes to LookAnswer; it starts with the button's
    /// text.
    /// </summary>
    public GameObject AnswersLabel;
    public WorkWinManager WorkWin;
    public ChatWinManager Chat;
    public PostManager Post;
    public TishiWinManager Tishi;
    /// <summary>
    /// The Text of the NameText label under SetTopPost; Game's name command writes to it directly.
    /// </summary>
    public Text NameText;

    public Scene()
    {
        // Inactive, so Host, which gathers scripts through GetComponentsInChildren, never starts
        // or updates the templates' scripts, and Game.Screen never prints them.
        var prefabs = Node("Prefabs", Canvas, false);
        var problemPre = ProblemPrefab(prefabs);
        var work = WorkPrefab(prefabs);

        var authorText = Label("AuthorText", Canvas);
        var playerUIText = Label("LV", Canvas);
        var titleText = Label("关卡数", Canvas);
        var startButtonText = Label("StartButtonText", Node("StartButton", Canvas), "开始游戏");

        var scrollView = Node("ScrollView", Canvas);
        // SelectFrame starts inactive with an Image, for the scripts to show.
        var selectFrame = Node("SelectFrame", scrollView, false);
        selectFrame.AddComponent<Image>();
        // ListProblem sits under ScrollView and Viewport; StartTRP, SetHeight and an AudioSource
        // share this node, and StartTRP's listProblem is where Game looks for questions.
        ListProblem = Node("ListProblem", Node("Viewport", scrollView));
        StartTRP = ListProblem.AddComponent<StartTRP>();
        ListProblem.AddComponent<SetHeight>();
        ListProblem.AddComponent<AudioSource>();

        var chatWin = Node("ChatWin", Canvas, false);
        Chat = chatWin.AddComponent<ChatWinManager>();
        // Chat gets a MaxLookTime of 3 and three lines of text.
        Chat.MaxLookTime = 3f;
        Chat.ChatTextUI = Label("ChatText", chatWin).GetComponent<Text>();
        Chat.ListChatText = new List<string> { "你好，我是推理小助手", "每道题的答案都藏在其他题里", "想不出来时，先从最简单的题开始" };

        var lookWork = Node("LookWork", Canvas);
        var lookWorkManager = lookWork.AddComponent<LookWorkManager>();
        // LookWork is active and shares the achievement template with WorkWin below.
        lookWorkManager.Work = work;

        var topBlackBg = Node("TopBlackBg", Canvas, false);
        // Half-transparent black, which Game prints through Color.ToString because it matches none
        // of Game's named colours.
        topBlackBg.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
        TopBlackBg = topBlackBg.AddComponent<TopBlackBg>();

        var boolWindow = Node("BoolWindow", Canvas, false);
        BoolWindow = boolWindow.AddComponent<BoolWindowManager>();
        BoolWindow.TextGameObject = Label("BoolText", boolWindow);
        // BoolWindow, WorkWin, Post and StartTRP get the TopBlackBg node, while Setting gets the
        // TopBlackBg script.
        BoolWindow.TopBlackBg = topBlackBg;

        // EndWindow is not kept as a field on the scene; only StartTRP and TopBlackBg hold it.
        var endWindow = Node("EndWindow", Canvas, false);
        var end = endWindow.AddComponent<EndWindow>();
        end.TrueNum = Label("TrueNum", endWindow);
        end.TextLV = Label("TextLV", endWindow);

        var workWin = Node("WorkWin", Canvas, false);
        WorkWin = workWin.AddComponent<WorkWinManager>();
        WorkWin.Work = work;
        WorkWin.WinTitle = Label("WinTitle", workWin).GetComponent<Text>();
        // ListWork gets its own SetHeight, as ListProblem does.
        WorkWin.ListWork = Node("ListWork", workWin);
        WorkWin.ListWork.AddComponent<SetHeight>();
        WorkWin.TopBlackBg = topBlackBg;
        WorkWin.lookWorkManager = lookWorkManager;

        var settingBg = Node("SettingBg", Canvas, false);
        Setting = settingBg.AddComponent<SettingManager>();
        Setting.TitleText = Label("SettingTitle", settingBg, "设置");
        // The same label node serves as Setting.LvIndexText and as the argument of Game's settings
        // command.
        SettingLvIndex = Label("LvIndexText", settingBg);
        Setting.LvIndexText = SettingLvIndex;
        Setting.InputText = Label("SettingOutput", settingBg);
        Setting.ListProblem = ListProblem;
        Setting.WorkWin = WorkWin;
        Setting.TopBlackBg = TopBlackBg;
        // Setting and Post get the BoolWindow node, not the BoolWindowManager script that Game's
        // yes command calls.
        Setting.BoolWindow = boolWindow;

        var administrator = Node("Administrator", Canvas, false);
        Administrator = administrator.AddComponent<Administrator>();
        AdministratorLv = Label("AdministratorLv", administrator);
        Administrator.LvText = AdministratorLv;
        Administrator.InputText = Label("AdministratorOutput", administrator);
        Administrator.ListProblem = ListProblem;
        AnswersLabel = Label("AnswersLabel", Node("AnswersButton", administrator), "显示答案");

        // These three start inactive; TopWin and SetTopPost are reached only through Post.
        var topWin = Node("TopWin", Canvas, false);
        var setTopPost = Node("SetTopPost", Canvas, false);
        var tishiWin = Node("TishiWin", Canvas, false);
        Tishi = tishiWin.AddComponent<TishiWinManager>();
        Tishi.WinText = Label("TishiText", tishiWin).GetComponent<Text>();

        // The PostManager node is active, so Host starts and updates its script from the first
        // frame.
        Post = Node("PostManager", Canvas).AddComponent<PostManager>();
        Post.TopText = Label("TopText", topWin);
        Post.InputText = Label("NameText", setTopPost);
        NameText = Post.InputText.GetComponent<Text>();
        Post.tishiText = Label("HintText", setTopPost);
        Post.BoolWindow = boolWindow;
        Post.TopBlackBg = topBlackBg;
        Post.TopWin = topWin;
        Post.SetTopPost = setTopPost;
        Post.workWinManager = WorkWin;
        Post.tishiWinManager = Tishi;

        // These are the six windows TopBlackBg handles; ChatWin, TishiWin and SetTopPost are not
        // among them.
        TopBlackBg.GameObjectBg = new List<GameObject> { boolWindow, endWindow, settingBg, administrator, topWin, workWin };

        // StartTRP is wired last, once every window and script it refers to exists.
        StartTRP.ProblemPre = problemPre;
        StartTRP.TopBlackBg = topBlackBg;
        StartTRP.BoolWindow = boolWindow;
        StartTRP.EndWindow = endWindow;
        StartTRP.StartButtonText = startButtonText;
        StartTRP.PlayerUIText = playerUIText;
        StartTRP.titleText = titleText;
        StartTRP.SettingBg = settingBg;
        StartTRP.Administrator = administrator;
        StartTRP.AuthorText = authorText;
        StartTRP.SetPostTopScript = Post;
        StartTRP.lookWorkManager = lookWorkManager;
        StartTRP.ChatWinScript = Chat;
    }

    /// <summary>
    /// One question: its text, four options with their check boxes, the answer cell with its
    /// marker balls, and the drag handle.
    /// </summary>
    static GameObject ProblemPrefab(GameObject prefabs)
    {
        var problem = Node("Problem", prefabs);
        // Each question is 400 units tall; an achievement entry is 100.
        problem.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 400f);
        var manager = problem.AddComponent<ProblemManager>();
        manager.problemText = Label("ProblemText", problem);
        // Option i gets the node named by letter i, with its Toggle, and that node's Text label
        // becomes ArrAnswerText[i]; Game.Pick reaches the Toggle as the label's parent, so index 2
        // is C.
        for (int i = 0; i < 4; i++)
        {
            var option = Node("ABCD".Substring(i, 1), problem);
            option.AddComponent<Toggle>();
            manager.ArrAnswerText[i] = Label("Text", option);
        }
        manager.problemButton = Node("AnswerCell", problem);
        var button = manager.problemButton.AddComponent<ProblemButton>();
        manager.AnswerText = Label("AnswerText", manager.problemButton);
        button.text = manager.AnswerText;
        button.player = Node("Player", manager.problemButton);
        // Of the three marker balls only Red starts active; their colours are exactly the ones
        // Game prints as red, green and blue.
        button.RedBall = Picture("Red", button.player, Color.red, true);
        button.GreenBall = Picture("Green", button.player, new Color(0f, 1f, 0f, 1f), false);
        button.BuleBall = Picture("Blue", button.player, new Color(0f, 0f, 1f, 1f), false);
        // The drag handle is its own child; Game's drag moves 60 units, past MinDragNum 50, and
        // holds 0.1 or 1.2 seconds, on either side of MaxSetTime 1.
        var handle = Node("Handle", problem).AddComponent<SetDownButtonManager>();
        handle.ProblemPre = problem;
        handle.MinDragNum = 50f;
        handle.MaxSetTime = 1f;
        return problem;
    }

    /// <summary>
    /// One achievement entry, for the achievements window and for the pop-ups.
    /// </summary>
    static GameObject WorkPrefab(GameObject prefabs)
    {
        var work = Node("Work", prefabs);
        work.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, 100f);
        var manager = work.AddComponent<WrokManager>();
        // The achievement entry gets a CloseTime of 3, and its background and title images start
        // white and active.
        manager.CloseTime = 3f;
        manager.WorkBg = Picture("WorkBg", work, Color.white, true).GetComponent<Image>();
        var titleBg = Picture("WorkTitleBg", work, Color.white, true);
        manager.WorkTitleBg = titleBg.GetComponent<Image>();
        manager.WorkTitleText = Label("WorkTitleText", titleBg).GetComponent<Text>();
        manager.WorkName = Label("WorkName", work).GetComponent<Text>();
        return work;
    }

    /// <summary>
    /// Nodes are active unless asked otherwise; the parent is set before the active flag.
    /// </summary>
    static GameObject Node(string name, GameObject parent, bool active = true)
    {
        var node = new GameObject(name);
        node.transform.parent = parent.transform;
        node.SetActive(active);
        return node;
    }

    /// <summary>
    /// Labels are always active, and their text is empty unless one is given.
    /// </summary>
    static GameObject Label(string name, GameObject parent, string text = "")
    {
        var label = Node(name, parent);
        label.AddComponent<Text>().text = text;
        return label;
    }

    static GameObject Picture(string name, GameObject parent, Color color, bool active)
    {
        var picture = Node(name, parent, active);
        picture.AddComponent<Image>().color = color;
        return picture;
    }
}
