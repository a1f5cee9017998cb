/*
 * Stage-select button made of a background texture button with stage-number, star and splendor
 * children. A click calls gameManager.StartStage with the stored world and stage. World 0 gets no
 * click handler and no star. The button's size is copied from the background, and draw renders the
 * children whatever enabled is.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class UIStageSelectButton : UIComponent {
    
    
    private ushort world;
    private ushort stage;
    private UITextureButton back;
    private UIComponent stageNumber;
    private UITexture star;
    private UITexture splendor;
    private GameManager gameManager;

    public UIStageSelectButton(ushort world , ushort stage , UITextureButton back , UIComponent stageNumber
                               ,UITexture star , UITexture splendor , GameManager gameManager,Texture dummy)
    {
        this.world = world;
        this.stage = stage;
        this.back = back;
        this.stageNumber = stageNumber;
        this.star = star;
        this.splendor = splendor;
        this.gameManager = gameManager;

        size = back.size;

        Init();
    }

    private void OnClickF()
    {
        if (gameManager != null)gameManager.StartStage(world , stage);
    }

    private void Init()
    {
        // With world 0 no handler is attached, so UITextureButton ignores clicks.
        if (world != 0)back.OnClick(new ClickHandler(this));
        this.AddChild(back);
        back.AddChild(stageNumber);
        if (world != 0)back.AddChild(star);
        back.AddChild(splendor);
        // The stage number is centred horizontally, 30 units below the top of the background.
        stageNumber.snapFrom = SnapPoint.UpperMiddle;
        stageNumber.snapTo = SnapPoint.UpperMiddle;
        stageNumber.pos = new Vector2(0 , 30);
        // The star is centred 80 units down; it is configured even when world 0 keeps it off the
        // button.
        star.snapFrom = SnapPoint.UpperMiddle;
        star.snapTo = SnapPoint.UpperMiddle;
        star.pos = new Vector2(0 , 80);
    }

    public override void draw()
    {
        foreach(UIComponent component in _childs)
        {
            component.draw();
        }
    }

    public override void Main() {}

    /// <summary>
    /// Adapts OnClickF to the ICallable interface that UITextureButton invokes.
    /// </summary>
    private class ClickHandler : ICallable
    {
        private UIStageSelectButton owner;

        public ClickHandler(UIStageSelectButton owner)
        {
            this.owner = owner;
        }

        public object Call(object[] args)
        {
            owner.OnClickF();
            return null;
        }
    }

}
