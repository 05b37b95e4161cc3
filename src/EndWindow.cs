using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Result panel that shows the correct-answer count and the level.
/// </summary>
public class EndWindow : MonoBehaviour
{

    public GameObject TrueNum;
    public GameObject TextLV;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// text1 goes to the correct-count label and text2 to the level label.
    /// </summary>
    public void SetEndText(string text1,string text2)
    {
        TrueNum.GetComponent<Text>().text = text1;
        TextLV.GetComponent<Text>().text = text2;
    }
}
