/*
 * Shows the achievement window, where opening it empties the list and rebuilds one entry per fixed
 * achievement name. The title then shows the points of unlocked entries plus ten per stored level.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkWinManager : MonoBehaviour
{
    public GameObject Work;
    public GameObject ListWork;
    public GameObject TopBlackBg;
    public Text WinTitle;


    public int WorkNum;
    public LookWorkManager lookWorkManager;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenWorkWin()
    {
        TopBlackBg.SetActive(true);
        gameObject.SetActive(true);
        UpdateWorkWin();
    }

    public void UpdateWorkWin()
    {

        RectTransform[] Children = ListWork.GetComponentsInChildren<RectTransform>();
        for (int i = 0; i < Children.Length; i++)
        {
            // Only direct children of ListWork are removed, so ListWork itself and deeper
            // descendants are skipped.
            if (Children[i].parent.name == ListWork.name)
            {
                Destroy(Children[i].gameObject);
            }
        }
        // Unity destroys objects only at the end of the frame, so the rebuild is deferred until
        // the old entries are gone.
        Invoke("ListAddWork", 0);
    }

    public void ListAddWork()
    {
        WorkNum = 0;
        AddWork("第一道推理题");
        AddWork("第二道推理题");
        AddWork("第三道推理题");
        AddWork("第四道推理题");
        AddWork("第五道推理题");
        AddWork("第六道推理题"); 
        AddWork("第七道推理题"); 
        AddWork("第八道推理题"); 
        AddWork("第九道推理题"); 
        AddWork("第十道推理题");
        AddWork("第十一道推理题");
        AddWork("第十二道推理题");
        AddWork("第十三道推理题");
        AddWork("第十四道推理题");
        AddWork("第十五道推理题");
        AddWork("第十六道推理题");
        AddWork("第十七道推理题");
        AddWork("初级推理师");
        AddWork("中级推理师");
        AddWork("高级推理师");
        AddWork("名侦探洗衣机");
        // Unlocked entries worth 25 with stored level 3 give 25 + 30 = 55, and a missing level
        // defaults to 1.
        WinTitle.text = "成就分：" + (WorkNum + PlayerPrefs.GetInt("lv",1) * 10).ToString();
    }

    public GameObject AddWork(string WorkName)
    {
        int Num1 = lookWorkManager.ToWorkNum(WorkName);

        GameObject NewWork = Instantiate(Work);
        // A nonzero value saved under the entry's own name marks it unlocked, and only then do its
        // points count.
        if (PlayerPrefs.GetInt(WorkName, 0) == 0)
        {
            NewWork.GetComponent<WrokManager>().SettingWork(WorkName, Num1, false, false);
        }
        else
        {
            NewWork.GetComponent<WrokManager>().SettingWork(WorkName, Num1, true, false);
            WorkNum += Num1;
        }
        NewWork.transform.parent = ListWork.transform;
        NewWork.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        ListWork.GetComponent<SetHeight>().SetChildrenHeight();
        return NewWork;
    }


}
