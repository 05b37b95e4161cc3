/*
 * Lists achievements as they are earned. GetWork records a name in PlayerPrefs the first time it
 * is seen and adds a copy of the Work prefab as a child row. SetChildrenHeight then resizes this
 * container to fit its rows. A name already stored with a nonzero value is skipped, so each name
 * is added at most once across sessions until PlayerPrefs is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class LookWorkManager : MonoBehaviour
{

    public GameObject Work;

    RectTransform[] UIChildren;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void GetWork(string workName)
    {
        // The count from ToWorkNum is passed on to the new row's WrokManager.
        int workNum = ToWorkNum(workName);
        GameObject WorkSon = Instantiate(Work);
        // The copy is made before this check and destroyed again when the name is already stored,
        // in which case the container's height is not recomputed.
        if (PlayerPrefs.GetInt(workName, 0) == 0)
        {
            this.gameObject.SetActive(true);
            PlayerPrefs.SetInt(workName, 1);
            WorkSon.GetComponent<WrokManager>().SettingWork(workName,workNum,true,true);
            WorkSon.transform.parent = this.gameObject.transform;
            // Setting transform.parent keeps the world scale, so the local scale is reset to 1 to
            // stop the row taking on a scale adjusted for the container.
            WorkSon.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            Destroy(WorkSon);
            return;

        }
        SetChildrenHeight();
    }

    public int ToWorkNum(string workName)
    {
        // Unlisted names give 0. The seventeen 第…道推理题 names and 初级推理师 give 1, 中级推理师 gives 5, 高级推理师
        // gives 10 and 名侦探洗衣机 gives 50.
        int workNum = 0;
        switch (workName)
        {
            case "第一道推理题":
                workNum = 1;
                break;
            case "第二道推理题":
                workNum = 1;
                break;
            case "第三道推理题":
                workNum = 1;
                break;
            case "第四道推理题":
                workNum = 1;
                break;
            case "第五道推理题":
                workNum = 1;
                break;
            case "第六道推理题":
                workNum = 1;
                break;
            case "第七道推理题":
                workNum = 1;
                break;
            case "第八道推理题":
                workNum = 1;
                break;
            case "第九道推理题":
                workNum = 1;
                break;
            case "第十道推理题":
                workNum = 1;
                break;
            case "第十一道推理题":
                workNum = 1;
                break;
            case "第十二道推理题":
                workNum = 1;
                break;
            case "第十三道推理题":
                workNum = 1;
                break;
            case "第十四道推理题":
                workNum = 1;
                break;
            case "第十五道推理题":
                workNum = 1;
                break;
            case "第十六道推理题":
                workNum = 1;
                break;
            case "第十七道推理题":
                workNum = 1;
                break;
            case "初级推理师":
                workNum = 1;
                break;
            case "中级推理师":
                workNum = 5;
                break;
            case "高级推理师":
                workNum = 10;
                break;
            case "名侦探洗衣机":
                workNum = 50;
                break;

        }
        return workNum;
    }


    public void SetChildrenHeight()
    {

        UIChildren = this.gameObject.GetComponentsInChildren<RectTransform>();
        float sizeDeltaY = 0f;
        for (int i = 0; i < UIChildren.Length; i++)
        {
            // Only RectTransforms whose parent has this object's name are summed, so elements
            // nested inside a row are left out unless their own parent bears that name.
            if (UIChildren[i].parent.name == this.gameObject.name)
            {
                sizeDeltaY += UIChildren[i].sizeDelta.y;
            }
            
        }

        this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, sizeDeltaY);
        // The y position is half the summed height; for example, three rows of 120 give a height
        // of 360 and y = 180.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, sizeDeltaY / 2);
    }
}
