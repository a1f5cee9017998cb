/*
 * Turns an unsigned number into a UINumberTexture whose children are one UITexture per decimal
 * digit, laid out left to right. Digits are taken off least significant first and then reversed.
 * Each digit's image comes from the texture provider for this factory's texture type, is sized to
 * the image, and is placed right after the previous digit. The shorter overloads use a scale of 1,
 * and one of them replaces the stored provider first.
 */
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

    public virtual UINumberTexture Build(uint number)
    {
        return Build(number , 1.0f);
    }

    public virtual UINumberTexture Build(uint number , TextureProvider textureProvider)
    {
        this.textureProvider = textureProvider;
        return Build(number , 1.0f);
    }
    public virtual UINumberTexture Build(uint number , float scale)
    {
        UINumberTexture numberTexture = new UINumberTexture(number);
        uint remaining = number;
        Array digits = new Array();
        short lowestDigit = 0;
        // A do-while always produces at least one digit, so 0 renders as "0"; 305 pushes 5, 0, 3,
        // which Reverse turns into 3, 0, 5.
        do{
            lowestDigit = (short)(remaining % 10);
            digits.Push(lowestDigit);
            remaining = remaining / 10;
        }while (remaining > 0);
        
        digits.Reverse();

        UITexture previous = null;
        foreach(short digit in digits)
        {
            var digitTexture = new UITexture();
            Texture image = textureProvider.GetNumberTexture(textureType , (ushort)digit);
            digitTexture.texture = image;
            digitTexture.size = new Vector2(image.width , image.height);
            digitTexture.snapFrom = SnapPoint.MiddleLeft;
            digitTexture.snapTo = SnapPoint.MiddleLeft;
            if (previous != null)
            {
                // x accumulates across digits: widths 20, 18, 20 give x = 0, 20, 38.
                digitTexture.pos.x = previous.pos.x + previous.size.x;
            }
            numberTexture.AddChild(digitTexture);
            previous = digitTexture;
        }
        // Scale is set before measuring, because GetSumWidth and GetMaxHeight multiply by this
        // node's world scale.
        numberTexture.scale.x = scale;
        numberTexture.scale.y = scale;
        numberTexture.size.x =	(float)numberTexture.GetSumWidth();
        numberTexture.size.y = (float)numberTexture.GetMaxHeight();
        return numberTexture;
    }
    public virtual void Main() {}
}
