/*
 * Draws its text with its style at the world rectangle from the last Apply, whatever enabled is,
 * then draws the children.
 */
using UnityEngine;
using System;

[Serializable]
public class UILabel : UIComponent {

    public string text;
	public GUIStyle style = new GUIStyle();
	
    public override void draw(){
		GUI.Label(GetWorldRect(), text, style);
        base.draw();
	}
    public override void Main() {}

}
