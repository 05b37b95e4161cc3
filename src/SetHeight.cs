/*
 * Resizes this UI object to the summed height of its children, then sets its anchored y to minus
 * that height; Start runs it once.
 */
using UnityEngine;

public class SetHeight : MonoBehaviour
{
    private RectTransform[] UIChildren; //当下界面下的所有子物体

    // Start is called before the first frame update
    void Start()
    {
        SetChildrenHeight();
    }

    public void SetChildrenHeight()
    {
        UIChildren = this.gameObject.GetComponentsInChildren<RectTransform>();
        float Height = 0f; //用于记录该物体的总长度

        for (int i = 0; i < UIChildren.Length; i++)
        {          
            // Names, not references, are compared, so any RectTransform whose parent shares this
            // name counts; children of 100, 100 and 50 give 250 and a y of -250.
            if (UIChildren[i].parent.name == this.gameObject.name)
            { 
                Height += UIChildren[i].sizeDelta.y;
            }
        }

        this.gameObject.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Height);
        this.gameObject.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(0f, -1 * this.gameObject.GetComponent<RectTransform>().sizeDelta.y);
    }


    // Update is called once per frame
    void Update()
    {
    }


}
