/*
 * Draws its texture into the world rectangle from the last Apply, stretched to fill and
 * alpha-blended by default, then draws any children.
 */
using UnityEngine;
using System;

[Serializable]
public class UITexture : UIComponent {
    public ScaleMode scaleMode = ScaleMode.StretchToFill;
    public bool alphaBlend = true;
    public float imageAspect;


    public override void draw()
    {
        GUI.DrawTexture(GetWorldRect() , texture , scaleMode , alphaBlend , imageAspect);
        base.draw();
    }

	public override void Main() {}

}
