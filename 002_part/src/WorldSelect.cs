/*
 * Shows the world-select screen: Awake creates an empty screen, runs Build and fetches SE; OnGUI
 * draws at depth 10, behind panels at -10, and the back handler returns to the title.
 */
using UnityEngine;
using UnityScript.Lang;
using System;

[Serializable]
public class WorldSelect : MonoBehaviour
{
    public bool unlockAllStage;
    public UnityScript.Lang.Array stageSelectButtons;
    public TextureProvider textureProvider;
    public GameManager gameManager;
    public UIComponent screen;
    SE se;

    public void Awake()
    {
        screen = new UIComponent();
        Build();
        se = GetComponent(typeof(SE)) as SE;
    }

    public void Build()
    {
    }

    public void OnBackClicked()
    {
        se.Button2();
        gameManager.Title();
    }

    public void OnGUI()
    {
        GUI.depth = 10;
        screen.draw();
    }

    public void Main()
    {
    }
}
