/*
 * Builds and draws the stage-failed panel: a full-screen dim texture with a centred, scaled result
 * board that shows the stage number, an image, the failed caption, and Stage and Retry buttons.
 * Awake builds the whole tree once, and SetCurrentStage later fills the stage-number slot.
 * Enabling the panel pauses the game, and each button plays a sound before handing control to
 * GameManager.
 */
using UnityEngine;
using System;

[Serializable]
public class StageResultFailure : MonoBehaviour
{
    public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
    public GameManager gameManager;
    public TextureProvider textureProvider;
    UIComponent screen;
    UIComponent stageNumber;
    float GuiScaleOffset;
    ushort currentWorld;
    ushort currentStage;
    SE se;

    public StageResultFailure()
    {
        // The board is drawn at 1.2 times the detected GUI scale; world and stage read 1 until
        // SetCurrentStage sets them.
        GuiScaleOffset = 1.2f;
        currentWorld = 1;
        currentStage = 1;
    }

    public void Awake()
    {
        se = GetComponent(typeof(SE)) as SE;
        screen = new UIComponent();
        UITexture trans = new UITexture();
        Texture tex = textureProvider.GetTexture(TextureIDs.Black50);
        trans.texture = tex;
        trans.pos = Vector2.zero;
        // The dim layer uses absolute scaling at screen size, so it covers the whole screen
        // whatever scale the board has.
        trans.size = new Vector2(Screen.width, Screen.height);
        trans.uiScaleMode = UIScaleMode.Absolute;
        screen.AddChild(trans);
        UIComponent cont = new UIComponent();
        cont.snapFrom = SnapPoint.Center;
        cont.snapTo = SnapPoint.Center;
        screen.AddChild(cont);
        UITexture back = new UITexture();
        tex = textureProvider.GetTexture(ResultTextureIDs.ResultBack);
        back.texture = tex;
        back.pos = Vector2.zero;
        back.snapFrom = SnapPoint.Center;
        back.snapTo = SnapPoint.Center;
        back.size = new Vector2(tex.width, tex.height);
        cont.AddChild(back);
        // Empty slot at (75, 35) on the board, shrunk to 85%, that SetCurrentStage fills later.
        stageNumber = new UIComponent();
        stageNumber.pos = new Vector2(75, 35);
        stageNumber.scale.x = stageNumber.scale.x * 0.85f;
        stageNumber.scale.y = stageNumber.scale.y * 0.85f;
        back.AddChild(stageNumber);
        UITexture tane = new UITexture();
        tane.texture = textureProvider.GetTexture(ResultTextureIDs.TaneImage);
        tane.size = new Vector2(tane.texture.width, tane.texture.height);
        tane.snapFrom = SnapPoint.UpperMiddle;
        tane.snapTo = SnapPoint.UpperMiddle;
        tane.pos = new Vector2(0, 115);
        back.AddChild(tane);
        UITextureButton stageButton = new UITextureButton();
        tex = textureProvider.GetTexture(ResultTextureIDs.StageButton);
        stageButton.style.normal.background = (Texture2D)tex;
        stageButton.pos = new Vector2(90, 425);
        stageButton.size = new Vector2(tex.width, tex.height);
        stageButton.onClick = new ActionCallable(this.OnClickMenu);
        back.AddChild(stageButton);
        UITextureButton retryButton = new UITextureButton();
        tex = textureProvider.GetTexture(ResultTextureIDs.RetryButton);
        retryButton.style.normal.background = (Texture2D)tex;
        retryButton.pos = new Vector2(185, 425);
        retryButton.size = new Vector2(tex.width, tex.height);
        retryButton.onClick = new ActionCallable(this.OnClickRetry);
        back.AddChild(retryButton);
        UITexture failed = new UITexture();
        failed.texture = textureProvider.GetTexture(ResultTextureIDs.Failed);
        failed.size = new Vector2(failed.texture.width, failed.texture.height);
        failed.snapFrom = SnapPoint.UpperMiddle;
        failed.snapTo = SnapPoint.UpperMiddle;
        failed.pos = new Vector2(0, 75);
        back.AddChild(failed);
        // A detected scale of 1.0 gives the container a scale of 1.2.
        float appropriateScale = GUIScaleDetector.GetAppropriateScale();
        cont.scale.x = appropriateScale * GuiScaleOffset;
        cont.scale.y = appropriateScale * GuiScaleOffset;
        screen.Apply();
    }

    /// <summary>
    /// Pauses the game each time the panel is enabled.
    /// </summary>
    public void OnEnable()
    {
        gameManager.Pause();
    }

    public void OnGUI()
    {
        // Depth -10 draws this panel in front of GUI drawn at higher depths.
        GUI.depth = -10;
        screen.draw();
    }

    /// <summary>
    /// Takes boxed values and unboxes them to ushort through the Boo runtime, then replaces the
    /// stage-number slot's content with a freshly built image and re-applies only that slot.
    /// </summary>
    public void SetCurrentStage(object world, object stage)
    {
        currentWorld = Boo.Lang.Runtime.RuntimeServices.UnboxUInt16(world);
        currentStage = Boo.Lang.Runtime.RuntimeServices.UnboxUInt16(stage);
        UINumberTextureFactory factory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Stage, textureProvider);
        UIComponent cont = UIStageNumberBuilder.Build(currentWorld, currentStage, factory, textureProvider);
        stageNumber.ClearChilds();
        stageNumber.AddChild(cont);
        stageNumber.Apply();
    }

    public void OnClickMenu()
    {
        // Both buttons play the same click sound before GameManager changes the screen.
        se.Button2();
        gameManager.StageSelect();
    }

    public void OnClickRetry()
    {
        se.Button2();
        gameManager.Retry();
    }

    public void Main()
    {
    }
}
