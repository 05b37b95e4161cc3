/*
 * Controls one problem's marker and answer reveal: OnClick cycles three coloured ball objects, and
 * SetAnswerButton shows either the answer text or the player object, one at a time.
 */
using UnityEngine;

public class ProblemButton : MonoBehaviour
{
    public GameObject player;
    public GameObject text;

    public GameObject BuleBall;
    public GameObject RedBall;
    public GameObject GreenBall;

    public int OnAnswerNun = 5;

    int OnNum = 0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The cycle runs red to green to blue and back to red; if no ball is active, nothing changes.
    /// </summary>
    public void OnClick()
    {
        if (RedBall.activeInHierarchy)
        {
            RedBall.SetActive(false);
            GreenBall.SetActive(true);
            BuleBall.SetActive(false);
        }
        else if (GreenBall.activeInHierarchy)
        {
            RedBall.SetActive(false);
            GreenBall.SetActive(false);
            BuleBall.SetActive(true);
        }
        else if (BuleBall.activeInHierarchy)
        {
            RedBall.SetActive(true);
            GreenBall.SetActive(false);
            BuleBall.SetActive(false);
        }

        // With OnAnswerNun 5, clicks one to five raise OnNum to 5 and each hides the answer. The
        // sixth resets OnNum to 0 without hiding it, and the count starts over.
        if (OnNum >= OnAnswerNun)
        {
            OnNum = 0;
            return;
        }
        else
        {
            OnNum++;
            SetAnswerButton(false);
        }
    }

    public bool GetAnswerButton()
    {
        // True while the answer text is active in the hierarchy.
        return text.activeInHierarchy;
    }

    public void SetAnswerButton(bool isActive)
    {
        if (isActive)
        {
            player.SetActive(false);
            text.SetActive(true);
        }
        else
        {
            player.SetActive(true);
            text.SetActive(false);
        }
    }
}
