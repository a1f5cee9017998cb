/*
 * Builds and draws the title screen: a centred logo with a start button, and a lower-left row of
 * sound, info and inquiry buttons. Two screen trees share the centred group and the info and
 * inquiry buttons and differ only in the sound button; OnGUI draws the mute tree or the unmute
 * tree according to isMute. The mute handlers update GameManager and MuteDataService and re-read
 * the stored flag, so the next OnGUI switches trees. Enabling the component plays the title call
 * half a second later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class Title : MonoBehaviour
{
    public GameManager gameManager;
    public TextureProvider textureProvider;
    UIComponent screen;
    UIComponent muteScreen;
    public UIComponent centerComponent;
    public UITexture titleLogo;
    public UITextureButton startButton;
    public UIComponent lowerLeftUnmuteComponent;
    public UIComponent lowerLeftMuteComponent;
    public UITextureButton infoButton;
    public UITextureButton muteButton;
    public UITextureButton unmuteButton;
    public UITextureButton inqButton;
    float GuiScaleOffset;
    bool isMute;
    SE se;

    /// <summary>
    /// Creates each component up front so Awake can size and place them.
    /// </summary>
    public Title()
    {
        screen = new UIComponent();
        muteScreen = new UIComponent();
        centerComponent = new UIComponent();
        titleLogo = new UITexture();
        startButton = new UITextureButton();
        lowerLeftUnmuteComponent = new UIComponent();
        lowerLeftMuteComponent = new UIComponent();
        infoButton = new UITextureButton();
        muteButton = new UITextureButton();
        unmuteButton = new UITextureButton();
        inqButton = new UITextureButton();
        GuiScaleOffset = 1.2f;
    }

    public void Awake()
    {
        // Reads the stored mute state so the first frame draws the matching screen.
        isMute = MuteDataService.IsMute();
        se = GetComponent(typeof(SE)) as SE;
        float appropriateScale = GUIScaleDetector.GetAppropriateScale();
        titleLogo.Apply();
        startButton.Apply();
        float offset = 30;
        // Places the start button 30 below the logo's bottom edge: a logo at y 0 that is 200 high
        // puts it at 230.
        startButton.pos.y = titleLogo.pos.y + titleLogo.size.y + offset;
        startButton.OnClick(new ActionCallable(delegate
        {
            se.Button1();
            gameManager.WorldSelect();
        }));
        centerComponent.ClearChilds();
        centerComponent.AddChild(titleLogo);
        centerComponent.AddChild(startButton);
        centerComponent.size.x = titleLogo.size.x;
        // The group's height reaches the start button's bottom, e.g. 230 + 80 = 310, and its width
        // follows the logo.
        centerComponent.size.y = startButton.pos.y + startButton.size.y;
        centerComponent.scale = new Vector2(appropriateScale, appropriateScale);
        // The lower-left rows are filled before the two screens are built, so each screen applies
        // with its children already in place.
        BuildLowerLeftComponent();
        BuildUnmuteScreen();
        BuildMuteScreen();
    }

    public void BuildUnmuteScreen()
    {
        screen.ClearChilds();
        screen.AddChild(centerComponent);
        screen.AddChild(lowerLeftUnmuteComponent);
        screen.Apply();
    }

    public void BuildMuteScreen()
    {
        muteScreen.ClearChilds();
        muteScreen.AddChild(centerComponent);
        muteScreen.AddChild(lowerLeftMuteComponent);
        muteScreen.Apply();
    }

    /// <summary>
    /// Places the info and inquiry buttons to the right of the sound button with gaps of 20: a
    /// 60-wide sound button and a 60-wide info button put info at 80 and inquiry at 160. Both rows
    /// sit 20 in from the lower-left corner at 1.2 times the GUI scale.
    /// </summary>
    public void BuildLowerLeftComponent()
    {
        float appropriateScale = GUIScaleDetector.GetAppropriateScale();
        lowerLeftUnmuteComponent.ClearChilds();
        lowerLeftMuteComponent.ClearChilds();
        int spacing = 20;
        Vector2 soundButtonSize = Vector2.zero;
        unmuteButton.Apply();
        soundButtonSize = muteButton.size;
        // The button shown while muted unmutes, and the one shown while unmuted mutes.
        muteButton.OnClick(new ActionCallable(OnUnMute));
        lowerLeftMuteComponent.AddChild(muteButton);
        unmuteButton.Apply();
        soundButtonSize = unmuteButton.size;
        unmuteButton.OnClick(new ActionCallable(OnMute));
        lowerLeftUnmuteComponent.AddChild(unmuteButton);
        infoButton.pos.x = soundButtonSize.x;
        infoButton.pos.x = infoButton.pos.x + spacing;
        infoButton.OnClick(new ActionCallable(delegate
        {
            se.Button2();
            gameManager.OpenAppinfo();
        }));
        infoButton.Apply();
        inqButton.pos.x = infoButton.pos.x + infoButton.size.x + spacing;
        inqButton.OnClick(new ActionCallable(delegate
        {
            se.Button2();
            gameManager.OpenInquiry();
        }));
        inqButton.Apply();
        lowerLeftUnmuteComponent.AddChild(infoButton);
        lowerLeftUnmuteComponent.AddChild(inqButton);
        lowerLeftUnmuteComponent.pos = new Vector2(20, -20);
        lowerLeftUnmuteComponent.snapFrom = SnapPoint.LowerLeft;
        lowerLeftUnmuteComponent.snapTo = SnapPoint.LowerLeft;
        lowerLeftUnmuteComponent.size.x = inqButton.pos.x + inqButton.size.x;
        lowerLeftUnmuteComponent.size.y = infoButton.size.y;
        lowerLeftUnmuteComponent.scale = new Vector2(appropriateScale * 1.2f, appropriateScale * 1.2f);
        // The same info and inquiry button objects go into both rows, so their positions and
        // handlers are shared.
        lowerLeftMuteComponent.AddChild(infoButton);
        lowerLeftMuteComponent.AddChild(inqButton);
        lowerLeftMuteComponent.pos = new Vector2(20, -20);
        lowerLeftMuteComponent.snapFrom = SnapPoint.LowerLeft;
        lowerLeftMuteComponent.snapTo = SnapPoint.LowerLeft;
        lowerLeftMuteComponent.size.x = inqButton.pos.x + inqButton.size.x;
        lowerLeftMuteComponent.size.y = infoButton.size.y;
        lowerLeftMuteComponent.scale = new Vector2(appropriateScale * 1.2f, appropriateScale * 1.2f);
    }

    public void OnMute()
    {
        gameManager.Mute();
        MuteDataService.Mute();
        // Re-reads the stored flag rather than assigning true, so isMute reflects what
        // MuteDataService holds.
        isMute = MuteDataService.IsMute();
    }

    public void OnUnMute()
    {
        gameManager.Unmute();
        MuteDataService.UnMute();
        isMute = MuteDataService.IsMute();
    }

    public void OnGUI()
    {
        GUI.depth = -10;
        if (isMute)
            muteScreen.draw();
        else
            screen.draw();
    }

    public void OnEnable()
    {
        StartCoroutine(TitleCall());
    }

    /// <summary>
    /// Started on every enable, so each return to the title plays the call again after the same 0.5
    /// second delay.
    /// </summary>
    IEnumerator TitleCall()
    {
        yield return new WaitForSeconds(0.5f);
        se.TitleCall();
    }

    public void Main()
    {
    }
}
