using UnityEngine;
using System;

[Serializable]
public class ExButton : MonoBehaviour
{
    string btnStats;

    public ExButton()
    {
        btnStats = "default";
    }

    public void setBtn()
    {
        enabled = true;
    }

    public void clearBtn()
    {
        enabled = false;
    }

    public void downAction()
    {
    }

    public void upAction()
    {
    }

    public void outerUpAction()
    {
    }

    public void setDefault()
    {
        btnStats = "default";
    }

    public void Main()
    {
    }
}
