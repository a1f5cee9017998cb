/*
 * Clickable texture button drawn with GUI.Button at the world rectangle from the last Apply. A
 * click invokes the single stored ICallable with no arguments; calling OnClick again replaces it.
 * When textureSizeForSize is set, the size comes from the style's normal background instead of the
 * texture.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class UITextureButton : UIComponent {
    public GUIStyle style = new GUIStyle();
    public ICallable onClick;

    public virtual void OnClick(ICallable func)
    {
        onClick = func;
    }

    protected override void SetSizeIfNeeded()
    {
        if (textureSizeForSize && style.normal.background != null)
        {
            size = new Vector2(style.normal.background.width , style.normal.background.height);
        }
    }

    public override void draw(){
        if (enabled)
        {
            Rect rectangle = GetWorldRect();
            // Fixing the style to the rectangle's size keeps the style from resizing the button.
            style.fixedWidth = rectangle.width;
            style.fixedHeight = rectangle.height;
            if (GUI.Button(rectangle, texture , style))
            {
                // With no handler set, a click does nothing.
                if (onClick != null)onClick.Call(new object[0]);
            }

            base.draw();
        }

    }
    public override void Main() {}

}
