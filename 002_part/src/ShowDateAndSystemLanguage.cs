/*
 * Draws three labels, one below another, in 500x50 boxes from the top-left on each GUI pass: the
 * system language, whether it is Japanese, and the local time.
 */
using System;

[Serializable]
public class ShowDateAndSystemLanguage : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle textStyle;
    public ShowDateAndSystemLanguage()
    {
        textStyle = new UnityEngine.GUIStyle();
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, 0, 500, 50), UnityEngine.Application.systemLanguage.ToString(), textStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, 50, 500, 50), (UnityEngine.Application.systemLanguage == UnityEngine.SystemLanguage.Japanese).ToString(), textStyle);
        // The hh format is the 12-hour clock, and no AM/PM marker is added.
        UnityEngine.GUI.Label(new UnityEngine.Rect(0, 100, 500, 50), System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss"), textStyle);
    }

    public virtual void Main()
    {
    }
}
