using UnityEngine;
using UnityEngine.UI;

public class TishiWinManager : MonoBehaviour
{
    public Text WinText;
    public Event YesEvent;

    public delegate void Event();

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartTishi(string text, Event yesEvent)
    {
        gameObject.SetActive(true);
        WinText.text = text;
        YesEvent = yesEvent;
    }
    public void StartOkButton()
    {
        // Runs the stored callback, then hides the dialog; StartTishi must have set YesEvent
        // first, since calling a null delegate throws.
        YesEvent();
        gameObject.SetActive(false);
    }

}
