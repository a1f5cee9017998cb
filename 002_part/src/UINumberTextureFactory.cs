using UnityEngine;
using System;
using Array = UnityScript.Lang.Array;

[Serializable]
public class UINumberTextureFactory {
    public TextureProvider textureProvider;
    private NumberTextureIDs textureType;

    public UINumberTextureFactory(NumberTextureIDs type)
    {
        textureType = type;
    }

    public virtual UINumberTexture Build(uint num)
    {
        return Build(num , 1.0f);
    }

    /// <summary>
    /// Replaces the provider stored on this factory for all later builds as well.
    /// </summary>
    public virtual UINumberTexture Build(uint num , TextureProvider textureProvider)
    {
        this.textureProvider = textureProvider;
        return Build(num , 1.0f);
    }
    /// <summary>
    /// Splits the number into decimal digits, lowest digit first, then reverses them. 0 still gives
    /// one digit because the loop is do-while; 305 becomes 3, 0, 5.
    /// </summary>
    public virtual UINumberTexture Build(uint num , float scale)
    {
        UINumberTexture numtex = new UINumberTexture(num);
        uint tmp = num;
        Array numberlist = new Array();
        short curnum = 0;
        do{
            curnum = (short)(tmp % 10);
            numberlist.Push(curnum);
            tmp = (uint)(tmp / 10);
        }while (tmp > 0);
        
        numberlist.Reverse();

        UITexture before = null;
        foreach(short one in numberlist)
        {
            var texHolder = new UITexture();
            Texture bg = textureProvider.GetNumberTexture(textureType , ((ushort)one));
            texHolder.texture = bg;
            texHolder.size = new Vector2(bg.width , bg.height);
            texHolder.snapFrom = SnapPoint.MiddleLeft;
            texHolder.snapTo = SnapPoint.MiddleLeft;
            // Each digit sits just right of the previous one, in unscaled units, so digits of
            // different widths pack tightly.
            if (before != null)
            {
                texHolder.pos.x = before.pos.x + before.size.x;
            }
            numtex.AddChild(texHolder);
            before = texHolder;
        }
        // The scale is set before size, so the stored size already includes it.
        numtex.scale.x = scale;
        numtex.scale.y = scale;
        numtex.size.x =	(float)numtex.GetSumWidth();
        numtex.size.y = (float)numtex.GetMaxHeight();
        return numtex;
    }
    public virtual void Main() {}
}
