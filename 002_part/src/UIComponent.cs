/*
 * Base node of a tree of immediate-mode GUI elements: each node has a position, a size, a scale,
 * snap points, and child nodes linked back to their parent. Apply must run before drawing. It
 * resizes the node from its texture if requested, caches the node's on-screen upper-left corner,
 * and recurses into the children; GetWorldRect combines that cached corner with the current world
 * scale. In Relative mode the world scale multiplies down the parent chain; in Absolute mode it is
 * the node's own scale. draw recurses into children only when enabled, and subclasses draw
 * themselves before calling base.
 */
using UnityEngine;
using System;
using Array = UnityScript.Lang.Array;

[Serializable]
public class UIComponent{
    public bool enabled = true;
    public Vector2 pos = new Vector2(0 , 0);
    /// <summary>
    /// The default size is the full screen as measured when the node is constructed.
    /// </summary>
    public Vector2 size = new Vector2(Screen.width , Screen.height);
    public Texture texture;
    public Vector2 scale = Vector2.one;
    public UIScaleMode uiScaleMode = UIScaleMode.Relative;
    public SnapPoint snapFrom = SnapPoint.UpperLeft;
    public SnapPoint snapTo = SnapPoint.UpperLeft;
	
    protected Array _childs = new Array();
    protected UIComponent parent;
    
    private float scaleForThisScreen = GUIScaleDetector.GetAppropriateScale();
    /// <summary>
    /// Stays zero until Apply runs, so drawing before Apply places the node at the top-left corner.
    /// </summary>
    protected Vector2 cachedUpperLeft = Vector2.zero;
    public bool textureSizeForSize = false;



    public virtual void AddChild(UIComponent elem) 
    {
        _childs.Push(elem);
        // The parent link drives scale inheritance and relative positioning.
        elem.parent = this;
    }

    [Boo.Lang.DuckTyped]
    public virtual object PopChild() {
        UIComponent elem = _childs.Pop() as UIComponent;
        elem.parent = null;
        return elem;
    }

    public virtual void ClearChilds()
    {
        // Removed children keep their parent reference.
        _childs.Clear();
    }
    
    public virtual void draw() {

        if (enabled)
        {
            foreach (UIComponent element in _childs)
            {
                element.draw();
            }
        }
    }

    public virtual void Apply() {
        // Size is settled first because the cached position depends on size through the snap
        // points.
        SetSizeIfNeeded();
        cachedUpperLeft = GetWorldUpperLeftPosition();
        foreach (UIComponent element in _childs)
        {
            element.Apply();
        }
    }

    protected virtual void SetSizeIfNeeded()
    {
        if (textureSizeForSize && texture != null)
        {
            size = new Vector2(texture.width , texture.height);

        }
    }

    protected virtual Rect GetWorldRect()
    {
        Vector2 scale = GetWorldScale();
        Vector2 pos = cachedUpperLeft;
        // Position comes from the last Apply, but scale is recomputed on every call.
        return new Rect(pos.x , pos.y , size.x * scale.x , size.y * scale.y);
    }

    protected virtual Vector2 GetWorldScale(){
        Vector2 parentScale;
        if (parent == null) parentScale = Vector2.one;
        else parentScale = parent.GetWorldScale();
        Vector2 calculateScale = Vector2.one;
        // Any mode other than Relative or Absolute leaves the scale at (1,1).
        if (uiScaleMode == UIScaleMode.Relative)
        {
            calculateScale = new Vector2(parentScale.x * scale.x , parentScale.y * scale.y);

        }
        else if (uiScaleMode == UIScaleMode.Absolute)
        {
            calculateScale = scale;
        }
        return calculateScale;
    }

    protected virtual Vector2 GetWorldUpperLeftPosition()
    {
        Vector2 thisScale = GetWorldScale();
        // Both position and size are scaled by the x scale alone, on both axes.
        Vector2 currentPos = GetUpperLeftPoint( pos *  thisScale.x, size * thisScale.x, snapFrom, snapTo);
        
        if ( parent != null  )
        {
            // Recursion adds up every ancestor's corner, so a child is placed relative to its
            // parent's computed corner.
            Vector2 parentPos = parent.GetWorldUpperLeftPosition();
            currentPos += parentPos;
        }
        return currentPos;
    }

    protected virtual Vector2 GetUpperLeftPoint(Vector2 pos , Vector2 size , SnapPoint from, SnapPoint to)
    {
        Vector2 resultPoint = Vector2.zero;
        if (parent == null)
        {
            // A root anchors to the screen: snapping Center to Center with size 100x50 and pos 0
            // on a 640x960 screen gives (320,480)-(50,25) = (270,455).
            resultPoint = GetLocalPoint(to , new Vector2(Screen.width , Screen.height)) - GetLocalPoint(from , size) + pos;
        }
        else
        {
            // A child anchors within its parent's size, scaled by the parent's world x scale.
            resultPoint = GetLocalPoint(to , ( parent.size * parent.GetWorldScale().x)) - GetLocalPoint(from , size) + pos;
        }
        return resultPoint;
    }

    protected virtual Vector2 GetLocalPoint(SnapPoint point , Vector2 _size)
    {
        Vector2 localPos = Vector2.zero;
        // Returns the offset of the given anchor inside a box of _size, measured from its
        // upper-left corner; zero-size axes give 0 for midpoints.
        switch (point){
            case SnapPoint.UpperLeft:
                localPos = new Vector2(0 , 0);
                break;
            case SnapPoint.UpperRight:
                localPos = new Vector2(_size.x , 0);
                break;
            case SnapPoint.UpperMiddle:
                 if (_size.x == 0)
                 {
                     localPos = new Vector2(0 , 0);
                 }
                 else
                 {
                	localPos = new Vector2(_size.x / 2 , 0);
                 }
                break;
            case SnapPoint.LowerLeft:
                localPos = new Vector2(0 , _size.y);
                break;
            case SnapPoint.LowerRight:
                localPos = new Vector2(_size.x , _size.y);
                break;
            case SnapPoint.LowerMiddle:
                 if (_size.x == 0)
                 {
                     localPos = new Vector2(0 , _size.y);
                 }
                 else
                 {
                	localPos = new Vector2(_size.x / 2 , _size.y);
                 }
                break;
            case SnapPoint.MiddleLeft:
                 if (_size.y == 0)
                 {
                     localPos = new Vector2(0 , 0);
                 }
                 else
                 {
                	localPos = new Vector2(0 , _size.y / 2);
                 }
            
                break;
            case SnapPoint.MiddleRight:
                 if (_size.y == 0)
                 {
                     localPos = new Vector2(_size.x , 0);
                 }
                 else
                 {
                 	localPos = new Vector2(_size.x , _size.y / 2);
                 }

                break;
            case SnapPoint.Center:
                float halfWidth , halfHeight;
                if (_size.x == 0)
                {
                	halfWidth = 0;
                }
                else
                {
                	halfWidth = (_size.x / 2);
                }
                if (_size.y == 0)
                {
                	halfHeight = 0;
                }
                else
                {
                	halfHeight = (_size.y / 2);
                }
                localPos = new Vector2(halfWidth , halfHeight);
                break;
        }
        return localPos;
    }
    public virtual double GetSumWidth()
    {
        double total = 0;
        Vector2 scale = GetWorldScale();
        foreach (UIComponent child in _childs)
        {
            // Adds up the children's own widths times this node's scale, ignoring child scale and
            // position: widths 20 and 30 at scale 2 give 100.
            total += child.size.x * scale.x;
        }
        return total;
    }
    public virtual double GetMaxHeight()
    {
        double maxheight = 0;
        Vector2 scale = GetWorldScale();
        foreach (UIComponent child in _childs)
        {
            // Largest child height times this node's y scale; 0 when there are no children.
            if (maxheight < child.size.y * scale.y)
            {
                maxheight = child.size.y * scale.y;
            }
        }
        return maxheight;
    }
    
    public virtual void Main() {}

}
