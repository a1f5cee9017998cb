/*
 * Base for clickable objects: while enabled, Update follows a press on this object's collider with
 * a small state string and calls the virtual press, release and outside-release hooks, which
 * subclasses override along with the show, hide and stage-select hooks that are empty here.
 */
using UnityEngine;
using System;

[Serializable]
public class ExButton : MonoBehaviour
{
    string buttonState;

    public ExButton()
    {
        buttonState = "default";
    }

    /// <summary>
    /// Toggling enabled starts or stops Unity calling Update, so a cleared button ignores input.
    /// </summary>
    public void setBtn()
    {
        enabled = true;
    }

    public void clearBtn()
    {
        enabled = false;
    }

    public virtual void Awake()
    {
    }

    /// <summary>
    /// While enabled, a press on the collider calls downAction; its release calls upAction over
    /// the button, else outerUpAction.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetMouseButtonDown(0) && IsUnderPointer())
        {
            buttonState = "down";
            downAction();
        }
        else if (Input.GetMouseButtonUp(0) && buttonState == "down")
        {
            buttonState = "default";
            if (IsUnderPointer()) upAction(); else outerUpAction();
        }
    }

    /// <summary>
    /// Casts a ray from the main camera through the mouse position against this collider alone, up
    /// to 1000 units; false when there is no collider or no main camera.
    /// </summary>
    bool IsUnderPointer()
    {
        RaycastHit hit;
        return collider != null && Camera.main != null
            && collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1000f);
    }

    public virtual void downAction()
    {
    }

    public virtual void upAction()
    {
    }

    public virtual void outerUpAction()
    {
    }

    public virtual void show()
    {
    }

    public virtual void hide()
    {
    }

    public virtual void showDirect()
    {
    }

    public virtual void hideDirect()
    {
    }

    public virtual void OnStageSelectDisabled()
    {
    }

    public virtual void OnStageSelectEnabled()
    {
    }

    public void setDefault()
    {
        buttonState = "default";
    }

    public void Main()
    {
    }
}
