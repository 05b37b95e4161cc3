/*
 * Runs the action behind a shared dialog window: callers store an EventID before opening it, and
 * OnButton picks the action from that ID and then clears it.
 */
using UnityEngine;

public class BoolWindowManager : MonoBehaviour
{
    public GameObject TextGameObject;
    public int EventID = 0;
    public GameObject TopBlackBg;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnButton(GameObject gameObject)
    {
        // Case 2 leaves the window open, case 4 closes it after Application.Quit, and an ID of 0
        // or any unlisted value does nothing.
        switch (EventID)
        {
            case 1:
                gameObject.GetComponent<StartTRP>().CleanProblemObject();
                TopBlackBg.GetComponent<TopBlackBg>().CloseWin();
                break;

            case 2:
                gameObject.GetComponent<StartTRP>().IsTrueAnswer();
                break;

            case 3:
                TopBlackBg.GetComponent<TopBlackBg>().CloseWin();
                break;

            case 4:
                Application.Quit();
                TopBlackBg.GetComponent<TopBlackBg>().CloseWin();
                break;
        }

        // Reset so that a second press without a new EventID does nothing.
        EventID = 0;

    }
}
