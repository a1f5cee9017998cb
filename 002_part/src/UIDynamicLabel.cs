/*
 * Label that draws a string composed by UpdateValue as prefix + value + suffix, using its style,
 * at the world rectangle from the last Apply. The text field is not used for drawing, so the label
 * stays blank until UpdateValue is called.
 */
using UnityEngine;
using System;

[Serializable]
public class UIDynamicLabel : UIComponent {
    public string text = string.Empty;
    public GUIStyle style = new GUIStyle();
    public string prefix = string.Empty;
    public string suffix = string.Empty;
    private string display = string.Empty;

    public virtual void UpdateValue(string value)
    {
        display = prefix + value + suffix;
    }

    public virtual void UpdateValue(ushort value)
    {
        // The number is converted by string concatenation: prefix "x" with 12 gives "x12".
        display = prefix + value + suffix;
    }


    public override void draw(){
		if (enabled) GUI.Label(GetWorldRect(), display, style);
        base.draw();
    }
    public override void Main() {}

}
