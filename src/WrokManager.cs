/*
 * Renders one achievement entry. SettingWork fills the name and number texts, then sets IsActive,
 * whose setter recolours all four UI parts. When asked, the entry destroys itself after CloseTime
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class WrokManager : MonoBehaviour
{
    public Text WorkTitleText;
    public Text WorkName;
    public Image WorkBg;
    public Image WorkTitleBg;
    public float CloseTime = 0;

    /// <summary>
    /// Backing field for IsActive, changed only through the property so the colours stay in step
    /// with the state.
    /// </summary>
    private bool isActive;

    private float FalseActiveRGB = 0.5f;

    // Start is called before the first frame update
    void Start()
    {

    }




    // Update is called once per frame
    void Update()
    {

    }
    public bool IsActive
    {
        get
        {
            return isActive;
        }
        set
        {
            isActive = value;
            // Unlocked entries keep full colour; locked ones are tinted to FalseActiveRGB (0.5),
            // half brightness, while staying fully opaque.
            if (isActive)
            {
        
                WorkBg.color = Color.white;
                WorkTitleBg.color = Color.white;
                WorkTitleText.color = Color.white;
                WorkName.color = Color.white;
            }
            else
            {
                WorkBg.color = new Color(FalseActiveRGB, FalseActiveRGB, FalseActiveRGB, 1);
                WorkTitleBg.color = new Color(FalseActiveRGB, FalseActiveRGB, FalseActiveRGB, 1);
                WorkTitleText.color = new Color(FalseActiveRGB, FalseActiveRGB, FalseActiveRGB, 1);
                WorkName.color = new Color(FalseActiveRGB, FalseActiveRGB, FalseActiveRGB, 1);
            }
        }
    }


    /// <summary>
    /// Assigns IsActive through the property rather than the field, so the tint is applied together
    /// with the state.
    /// </summary>
    public void SettingWork(string workName, int workNum,bool _isActive,bool isClose)
    {

        WorkName.text = workName;
        WorkTitleText.text = workNum.ToString();
        IsActive = _isActive;

        if (isClose)
        {
            // With CloseTime at its default of zero, the object is removed at the end of the
            // current frame.
            Destroy(gameObject, CloseTime);
        }

    }
}
