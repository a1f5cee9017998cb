/*
 * Container for one number's digit textures. It keeps the value, and its drawing and measuring all
 * go through the base behaviour, so the digit children do the visible rendering.
 */
using UnityEngine;
using System;

[Serializable]
public class UINumberTexture : UIComponent{

    private uint number;

    public UINumberTexture(uint number)
    {
        this.number = number;
    }

    public override void draw()
    {

        base.draw();
    }

    public override double GetSumWidth()
    {
        return base.GetSumWidth();
    }
    public override double GetMaxHeight()
    {
        return base.GetMaxHeight();
    }

	public override void Main() {}
}
