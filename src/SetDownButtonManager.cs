/*
 * Lets the user reorder one list item, ProblemPre, among its siblings by dragging vertically. The
 * parent container scrolls to follow. A drag start records the pointer, resets a timer and shows a
 * frame, the first child of the item's great-grandparent, in white. Update advances the timer and
 * turns the frame red once it passes MaxSetTime. On drag end the frame is hidden. The vertical
 * distance picks the direction, and the elapsed time picks a one-slot move or a jump to the top or
 * bottom. One-slot moves leave a distance in EndPos for Update to scroll smoothly, while jumps set
 * the container position at once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SetDownButtonManager : MonoBehaviour, IPointerClickHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IDragHandler, IBeginDragHandler
{
    public GameObject ProblemPre; //目标题目预制体

    /// <summary>
    /// 鼠标开始拖动事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnBeginDrag(PointerEventData eventData)
    {
        print("鼠标开始滑动");
        BeginPos[0] = eventData.position.x;
        BeginPos[1] = eventData.position.y;

        // Restarts the timer so that Update, which counts only while DragTime is at most
        // MaxSetTime, measures this drag from zero.
        DragTime = 0f;

        ProblemPre.transform.parent.parent.parent.GetChild(0).gameObject.SetActive(true); //打开题目选择框
        ProblemPre.transform.parent.parent.parent.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color = UnityEngine.Color.white;
    }
    /// <summary>
    /// 鼠标滑动事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDrag(PointerEventData eventData)
    {
    }
    /// <summary>
    /// 鼠标停止滑动事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnEndDrag(PointerEventData eventData)
    {
        print("鼠标结束滑动");
        ProblemPre.transform.parent.parent.parent.GetChild(0).gameObject.SetActive(false);//关闭题目选择框

        // Screen y grows upward, so a negative difference beyond MinDragNum means the pointer
        // moved down; a move within MinDragNum either way only hides the frame.
        if (eventData.position.y - BeginPos[1] < -MinDragNum)
        {
            if (DragTime >= MaxSetTime) //当拖动时间大于等于最大值
            {
                print("滑动到底部");
                int DropIndex = ProblemPre.transform.GetSiblingIndex(); //保存当前序列号
                ProblemPre.transform.SetSiblingIndex(ProblemPre.transform.parent.childCount - 1); //将选择的题目放置到最下面
                // Shifts the container by the slots moved times the item height: an item 100 high
                // going from index 2 to the last of five children (index 4) adds 200 to the
                // container's y.
                float JuliY = ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y + (ProblemPre.transform.GetSiblingIndex() - DropIndex) * ProblemPre.GetComponent<RectTransform>().sizeDelta.y; //得到需要下降的距离

                ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0f, JuliY);
            }
            else
            {
                print("窗口下移一个单位");
                int DropIndex = ProblemPre.transform.GetSiblingIndex();
                ProblemPre.transform.SetSiblingIndex(ProblemPre.transform.GetSiblingIndex() + 1);
                // Queues the scroll for Update instead of moving now: index 2 to 3 with height 100
                // gives EndPos 100.
                EndPos = (ProblemPre.transform.GetSiblingIndex() - DropIndex) * ProblemPre.GetComponent<RectTransform>().sizeDelta.y;
            }
        }
        else if (eventData.position.y - BeginPos[1] > MinDragNum)
        {
            if (DragTime >= MaxSetTime) //当拖动时间大于等于最大值
            {
                print("滑动到顶部");
                int DropIndex = ProblemPre.transform.GetSiblingIndex();
                ProblemPre.transform.SetSiblingIndex(0); //将选择的题目放置到最上面
                // Moving up makes the index difference negative, so the same formula lowers y:
                // index 3 to 0 with height 100 subtracts 300.
                float JuliY = ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y + (ProblemPre.transform.GetSiblingIndex() - DropIndex) * ProblemPre.GetComponent<RectTransform>().sizeDelta.y; //得到需要上升的距离

                ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0f, JuliY);
            }
            else
            {
                print("窗口上移一个单位");
                int DropIndex = ProblemPre.transform.GetSiblingIndex();
                ProblemPre.transform.SetSiblingIndex(ProblemPre.transform.GetSiblingIndex() - 1);
                EndPos = (ProblemPre.transform.GetSiblingIndex() - DropIndex) * ProblemPre.GetComponent<RectTransform>().sizeDelta.y;
            }
        }

        // Parks the timer at 2 so Update stops counting while MaxSetTime is below 2; OnBeginDrag
        // resets it to 0 for the next drag.
        DragTime = 2f;

    }


    /// <summary>
    /// 鼠标点击后松开事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
        print("鼠标放开事件");
    }
    /// <summary>
    /// 鼠标按下后事件
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        print("鼠标按下事件");
    }
    /// <summary>
    /// 鼠标进入目标物体触发
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerEnter(PointerEventData eventData)
    {
        print("鼠标进入事件");
    }
    /// <summary>
    /// 鼠标离开目标物体触发
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerExit(PointerEventData eventData)
    {
        print("鼠标离开事件");
    }



    // Start is called before the first frame update
    void Start()
    {
        
    }

    float EndPos = 0f; //需要滚动的距离
    float[] BeginPos = new float[2]; //记录开始拖动的坐标
    public float MinDragNum; //当拖动的距离大于这个值时才做相应的处理事件
    public float MaxSetTime; //当超出这个时间时会改变选择题目的布局
    float DragTime; //记录当前的拖动时间

    // Update is called once per frame
    void Update()
    {
        // Scroll speed is 1000 units per second, so at 60 frames per second each frame moves about
        // 16.7.
        float MoveYNum = Time.deltaTime * 1000f;
        if (EndPos > 0)
        {
            // When less than one step remains, the exact remainder is applied so the container
            // stops on target; 10 left with a step of 16.7 moves 10 and clears EndPos.
            if (EndPos < MoveYNum)
            {
                ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0f, ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y + EndPos);
                EndPos = 0f;
            }
            else
            {
                ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0f, ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y + MoveYNum);
                EndPos -= MoveYNum;
            }
        }
        else if (EndPos < 0)
        {
            if (-EndPos < MoveYNum)
            {
                ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0f, ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y + EndPos);
                EndPos = 0f;
            }
            else
            {
                ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0f, ProblemPre.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition3D.y - MoveYNum);
                EndPos += MoveYNum;
            }
        }

        // Counts only while DragTime is at most MaxSetTime; the frame step that carries it past
        // the limit turns the frame red and ends the counting.
        if (DragTime <= MaxSetTime)
        {
            DragTime += Time.deltaTime;
            if (DragTime > MaxSetTime) //当大于等于最大值时
            {
                ProblemPre.transform.parent.parent.parent.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color = UnityEngine.Color.red;
            }
        }
    }
}
