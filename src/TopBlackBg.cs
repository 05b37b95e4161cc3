using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TopBlackBg : MonoBehaviour
{
    public List<GameObject> GameObjectBg;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
        
    }

    /// <summary>
    /// Hides the overlay and every window in GameObjectBg, whichever of them is currently open.
    /// </summary>
    public void CloseWin()
    {
        print("隐藏所有子窗口");
        gameObject.SetActive(false);
        for (int i = 0; i < GameObjectBg.Count; i++)
        {
            GameObjectBg[i].SetActive(false);
        }

    }

    /// <summary>
    /// Pass only windows listed in GameObjectBg, or CloseWin will leave them showing.
    /// </summary>
    public void OpenWin(GameObject OpenWinObject)
    {
        gameObject.SetActive(true);
        OpenWinObject.SetActive(true);
    }
}
