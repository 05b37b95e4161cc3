/*
 * Shows a chat bubble for a limited time: StartChat sets the text and a countdown and activates
 * the object, and Update counts down and deactivates it once the time reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChatWinManager : MonoBehaviour
{
    public float MaxLookTime;
    float LookTime = 0f;
    public Text ChatTextUI;
    public List<string> ListChatText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Update stops running while the object is inactive, so only StartChat brings it back;
        // CloseChatWin hides it on the next frame.
        if (LookTime <= 0f)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            LookTime -= Time.deltaTime;
            this.gameObject.SetActive(true);
        }
    }

    public void OpenChatWin()
    {
        // The upper bound is exclusive, so any entry can be picked; the list needs at least one
        // entry or the index fails.
        StartChat(ListChatText[Random.Range(0, ListChatText.Count)]);
    }

    public void CloseChatWin()
    {
        LookTime = 0;
    }

    public void StartChat(string chatText)
    {
        ChatTextUI.text = chatText;
        LookTime = MaxLookTime;
        this.gameObject.SetActive(true);
    }

    public void StartChat(string chatText,float time)
    {
        ChatTextUI.text = chatText;
        LookTime = time;
        this.gameObject.SetActive(true);
    }

}
