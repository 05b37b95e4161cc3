/*
 * Fills one problem's UI: SetProblem writes the question, the four option texts and the answer
 * letter into the assigned Text objects.
 */
using UnityEngine;
using UnityEngine.UI;
public class ProblemManager : MonoBehaviour
{
    public GameObject problemText;
    public GameObject[] ArrAnswerText = new GameObject[4];
    public GameObject AnswerText;

    public GameObject ProblemBg;
    public GameObject problemButton;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetProblem(string Problem,string[] ArrAnswer ,int Answer)
    {
        problemText.GetComponent<Text>().text = Problem;
        // ArrAnswer needs at least four entries, which map by position to the option slots A to D.
        ArrAnswerText[0].GetComponent<Text>().text = ArrAnswer[0];
        ArrAnswerText[1].GetComponent<Text>().text = ArrAnswer[1];
        ArrAnswerText[2].GetComponent<Text>().text = ArrAnswer[2];
        ArrAnswerText[3].GetComponent<Text>().text = ArrAnswer[3];

        // Answer is 1-based; a value outside 1–4 leaves AnswerText showing whatever it held
        // before.
        switch (Answer)
        {
            case 1:
                AnswerText.GetComponent<Text>().text = "A";
                break;
            case 2:
                AnswerText.GetComponent<Text>().text = "B";
                break;

            case 3:
                AnswerText.GetComponent<Text>().text = "C";
                break;

            case 4:
                AnswerText.GetComponent<Text>().text = "D";
                break;
        }
    }
}
