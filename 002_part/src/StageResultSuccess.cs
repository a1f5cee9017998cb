using UnityEngine;
using System;

[Serializable]
public class StageResultSuccess : MonoBehaviour
{
    public GameManager gameManager;
    public TextureProvider textureProvider;
    public UINumberTextureFactoryBuilder numberTextureFactoryBuilder;
    UIComponent screen;
    UITexture trans;
    UITexture back;
    UITextureButton stageButton;
    UITextureButton retryButton;
    UITextureButton nextButton;
    UILabel clearLabel;
    UIComponent scoreTexture;
    public UITexture scoreStrTexture;
    UIComponent starTexture;
    UIComponent lineContainer;
    UIComponent gotItemTexture;
    UIComponent tweetButtonContainer;
    UITextureButton tweetButton;
    ushort currentWorld;
    ushort currentStage;
    int currentScore;
    UIComponent stageNumber;
    UIComponent componentToAddButton;
    float GuiScaleOffset;
    SE se;
    bool bonusGot;
    bool nextButtonEnabled;

    public StageResultSuccess()
    {
        trans = new UITexture();
        back = new UITexture();
        stageButton = new UITextureButton();
        retryButton = new UITextureButton();
        nextButton = new UITextureButton();
        clearLabel = new UILabel();
        scoreTexture = new UIComponent();
        scoreStrTexture = new UITexture();
        starTexture = new UIComponent();
        lineContainer = new UIComponent();
        gotItemTexture = new UIComponent();
        tweetButtonContainer = new UIComponent();
        tweetButton = new UITextureButton();
        GuiScaleOffset = 1.2f;
    }

    public void NextButtonEnabled(bool enable)
    {
        nextButton.enabled = enable;
    }

    /// <summary>
    /// Marks that the next press of Next should show the bonus screen and not advance.
    /// </summary>
    public void NextStageAsBonusGot()
    {
        bonusGot = true;
    }

    void OnClickNext()
    {
        se.Button2();
        // The flag is consumed here, so only the first press after a bonus goes to
        // ShowBonusProvided.
        if (bonusGot)
        {
            gameManager.ShowBonusProvided();
            bonusGot = false;
        }
        else
            gameManager.NextStageAction();
    }

    void OnClickMenu()
    {
        se.Button2();
        gameManager.StageSelect();
    }

    void OnClickRetry()
    {
        se.Button2();
        gameManager.Retry();
    }

    /// <summary>
    /// nextButtonEnabled is true only while stage is below the world's stage count. For example,
    /// with a size of 10, stage 9 gives true and stage 10 gives false. The cast is checked, so a
    /// world above 32767 throws.
    /// </summary>
    public void SetCurrentStage(ushort world, ushort stage)
    {
        currentWorld = world;
        currentStage = stage;
        StageDataProvider.GetStageSize(checked((short)currentWorld));
        if (StageDataProvider.GetStageSize(checked((short)currentWorld)) > currentStage)
            nextButtonEnabled = true;
        else
            nextButtonEnabled = false;
        UINumberTextureFactory factory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Stage, textureProvider);
        UIComponent cont = UIStageNumberBuilder.Build(world, stage, factory, textureProvider);
        stageNumber.ClearChilds();
        stageNumber.AddChild(cont);
        // The score is reset to 0 every time the stage changes, so SetScore must be called after
        // this.
        SetScore(0);
        stageNumber.Apply();
    }

    /// <summary>
    /// A negative score throws OverflowException on the checked uint cast.
    /// </summary>
    public void SetScore(int score)
    {
        currentScore = score;
        scoreTexture.ClearChilds();
        UINumberTextureFactory factory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Score, textureProvider);
        UINumberTexture scoretex = factory.Build(checked((uint)score));
        scoretex.scale.x = scoretex.scale.x * 0.6f;
        scoretex.scale.y = scoretex.scale.y * 0.6f;
        UIComponent container = new UIComponent();
        // scoreStrTexture is shared and is re-parented on every call, because
        // scoreTexture.ClearChilds discards the old container first.
        container.AddChild(scoreStrTexture);
        container.AddChild(scoretex);
        // Dividing by 0.6 offsets the number in its own space, which is scaled by 0.6, so it lands
        // just past the label.
        scoretex.pos.x = scoretex.pos.x + scoreStrTexture.size.x / 0.6f;
        container.size = scoretex.size;
        container.size.x = container.size.x + scoreStrTexture.size.x * 0.6f;
        container.snapFrom = SnapPoint.UpperMiddle;
        container.snapTo = SnapPoint.UpperMiddle;
        // Shrinks the whole row evenly to fit the 400 px slot set in Awake. For example, a 500 px
        // row is scaled by 400 / 500 = 0.8.
        if (container.size.x > scoreTexture.size.x)
        {
            float xy = scoreTexture.size.x / container.size.x;
            container.scale = new Vector2(xy, xy);
        }
        scoreTexture.AddChild(container);
        scoreTexture.Apply();
    }

    /// <summary>
    /// Lights the first 'star' of the three slots; 0 shows all grey, and 3 or more shows all lit.
    /// </summary>
    public void SetStars(ushort star)
    {
        starTexture.ClearChilds();
        UITexture t1 = new UITexture();
        UITexture t2 = new UITexture();
        UITexture t3 = new UITexture();
        Texture s = textureProvider.GetTexture(ResultTextureIDs.StarActive);
        Texture g = textureProvider.GetTexture(ResultTextureIDs.StarGray);
        Texture s1 = g;
        Texture s2 = g;
        Texture s3 = g;
        if (star > 0)
            s1 = s;
        if (star > 1)
            s2 = s;
        if (star > 2)
            s3 = s;
        t1.texture = s1;
        t1.size = new Vector2((float)s1.width, (float)s1.height);
        t1.snapFrom = SnapPoint.UpperLeft;
        t1.snapTo = SnapPoint.UpperLeft;
        t2.texture = s2;
        t2.size = new Vector2((float)s2.width, (float)s2.height);
        t2.snapFrom = SnapPoint.UpperMiddle;
        t2.snapTo = SnapPoint.UpperMiddle;
        t3.texture = s3;
        t3.size = new Vector2((float)s3.width, (float)s3.height);
        t3.snapFrom = SnapPoint.UpperRight;
        t3.snapTo = SnapPoint.UpperRight;
        starTexture.AddChild(t1);
        starTexture.AddChild(t2);
        starTexture.AddChild(t3);
        starTexture.Apply();
    }

    public void SetResultItem(ItemType item)
    {
        StageResultSuccess sr = this;
        lineContainer.ClearChilds();
        gotItemTexture.ClearChilds();
        // With None, both containers stay empty, so no line and no item are shown.
        if (item == ItemType.None)
        {
        }
        else
            sr.SetGotItemTexture(item);
        lineContainer.Apply();
        gotItemTexture.Apply();
    }

    void SetGotItemTexture(ItemType type)
    {
        StageResultSuccess sr = this;
        sr.SetLineTexture();
        UITexture text1 = new UITexture();
        Texture getTex = textureProvider.GetTexture(ResultTextureIDs.Get);
        text1.texture = getTex;
        text1.size = new Vector2((float)getTex.width, (float)getTex.height);
        text1.snapTo = SnapPoint.UpperMiddle;
        UITexture text2 = new UITexture();
        // Only Grow and Time get an icon; any other type leaves text2 without a texture.
        if (type == ItemType.Grow)
        {
            getTex = textureProvider.GetTexture(TextureIDs.GrowButton);
            text2.texture = getTex;
            text2.size = new Vector2((float)getTex.width, (float)getTex.height);
        }
        else if (type == ItemType.Time)
        {
            getTex = textureProvider.GetTexture(TextureIDs.TimeButton);
            text2.texture = getTex;
            text2.size = new Vector2((float)getTex.width, (float)getTex.height);
        }
        text2.snapFrom = SnapPoint.MiddleLeft;
        text2.snapTo = SnapPoint.MiddleLeft;
        gotItemTexture.AddChild(text1);
        gotItemTexture.AddChild(text2);
    }

    void SetLineTexture()
    {
        UITexture line = new UITexture();
        Texture tex = textureProvider.GetTexture(ResultTextureIDs.LineImage);
        line.texture = tex;
        line.size = new Vector2((float)tex.width, (float)tex.height);
        line.snapFrom = SnapPoint.UpperMiddle;
        line.snapTo = SnapPoint.UpperMiddle;
        lineContainer.AddChild(line);
        lineContainer.Apply();
    }

    /// <summary>
    /// With the tweet button showing, the panel moves up 40 px to make room for it below.
    /// </summary>
    public void SetTweetable(bool tweetable)
    {
        tweetButtonContainer.ClearChilds();
        if (tweetable)
        {
            tweetButton = new UITextureButton();
            Texture tweetTex = null;
            if (Application.systemLanguage == SystemLanguage.Japanese)
                tweetTex = textureProvider.GetTexture(ResultTextureIDs.TweetButtonJa);
            else
                tweetTex = textureProvider.GetTexture(ResultTextureIDs.TweetButtonEn);
            tweetButton.style.normal.background = (Texture2D)tweetTex;
            tweetButton.size = new Vector2((float)tweetTex.width, (float)tweetTex.height);
            tweetButton.snapFrom = SnapPoint.UpperMiddle;
            tweetButton.snapTo = SnapPoint.UpperMiddle;
            // Each call makes a new button, so only the latest handler is attached.
            tweetButton.OnClick(new ActionCallable(this.OnTweetButtonClicked));
            tweetButtonContainer.AddChild(tweetButton);
            back.pos.y = -40;
        }
        else
            back.pos.y = 0;
        screen.Apply();
    }

    public void OnTweetButtonClicked()
    {
        gameManager.HideAll();
        GameObject container = GameObject.FindWithTag("TwitterContainer");
        v twi = container.GetComponent(typeof(v)) as v;
        // The checked cast throws if the score is above 65535 or below 0.
        twi.PostTweet(currentWorld, currentStage, checked((ushort)currentScore));
    }

    /// <summary>
    /// currentWorld is still 0 here unless SetCurrentStage ran before Awake.
    /// </summary>
    public void Awake()
    {
        se = GetComponent(typeof(SE)) as SE;
        screen = new UIComponent();
        Texture tex = textureProvider.GetTexture(TextureIDs.Black50);
        trans.texture = tex;
        trans.uiScaleMode = UIScaleMode.Absolute;
        trans.size = new Vector2((float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height);
        screen.AddChild(trans);
        UIComponent cont = new UIComponent();
        cont.snapFrom = SnapPoint.Center;
        cont.snapTo = SnapPoint.Center;
        screen.AddChild(cont);
        componentToAddButton = back;
        tex = textureProvider.GetTexture(ResultTextureIDs.ResultBack);
        back.texture = tex;
        back.snapFrom = SnapPoint.Center;
        back.snapTo = SnapPoint.Center;
        back.size = new Vector2((float)tex.width, (float)tex.height);
        cont.AddChild(back);
        tweetButtonContainer.snapFrom = SnapPoint.UpperMiddle;
        // The container's top edge is pinned to the centre plus half the panel height minus 20,
        // which is just above the panel's bottom edge.
        tweetButtonContainer.snapTo = SnapPoint.Center;
        tweetButtonContainer.pos = new Vector2((float)0, back.size.y / 2 - 20);
        cont.AddChild(tweetButtonContainer);
        stageNumber = new UIComponent();
        stageNumber.pos = new Vector2((float)75, (float)35);
        stageNumber.scale.x = stageNumber.scale.x * 0.85f;
        stageNumber.scale.y = stageNumber.scale.y * 0.85f;
        back.AddChild(stageNumber);
        scoreTexture.snapFrom = SnapPoint.UpperMiddle;
        scoreTexture.snapTo = SnapPoint.UpperMiddle;
        scoreTexture.pos.y = 115;
        scoreTexture.size.x = 400;
        back.AddChild(scoreTexture);
        starTexture.snapFrom = SnapPoint.UpperMiddle;
        starTexture.snapTo = SnapPoint.UpperMiddle;
        starTexture.pos.y = 155;
        starTexture.size.x = 260;
        back.AddChild(starTexture);
        lineContainer.snapFrom = SnapPoint.UpperMiddle;
        lineContainer.snapTo = SnapPoint.UpperMiddle;
        lineContainer.pos.y = 242;
        back.AddChild(lineContainer);
        gotItemTexture.snapFrom = SnapPoint.UpperMiddle;
        gotItemTexture.snapTo = SnapPoint.UpperMiddle;
        gotItemTexture.size = new Vector2((float)270, (float)60);
        gotItemTexture.pos = new Vector2((float)0, (float)265);
        back.AddChild(gotItemTexture);
        tex = textureProvider.GetTexture(ResultTextureIDs.StageButton);
        stageButton.style.normal.background = (Texture2D)tex;
        stageButton.pos = new Vector2((float)90, (float)425);
        stageButton.size = new Vector2((float)tex.width, (float)tex.height);
        stageButton.onClick = new ActionCallable(this.OnClickMenu);
        back.AddChild(stageButton);
        tex = textureProvider.GetTexture(ResultTextureIDs.RetryButton);
        retryButton.style.normal.background = (Texture2D)tex;
        retryButton.pos = new Vector2((float)185, (float)425);
        retryButton.size = new Vector2((float)tex.width, (float)tex.height);
        retryButton.onClick = new ActionCallable(this.OnClickRetry);
        back.AddChild(retryButton);
        StageDataProvider.GetStageSize(checked((short)currentWorld));
        tex = textureProvider.GetTexture(ResultTextureIDs.NextButton);
        nextButton.style.normal.background = (Texture2D)tex;
        nextButton.pos = new Vector2((float)285, (float)425);
        nextButton.size = new Vector2((float)tex.width, (float)tex.height);
        nextButton.OnClick(new ActionCallable(this.OnClickNext));
        back.AddChild(nextButton);
        UITexture cleared = new UITexture();
        tex = textureProvider.GetTexture(ResultTextureIDs.Cleared);
        cleared.texture = tex;
        cleared.size = new Vector2((float)tex.width, (float)tex.height);
        cleared.snapFrom = SnapPoint.UpperMiddle;
        cleared.snapTo = SnapPoint.UpperMiddle;
        cleared.pos = new Vector2((float)0, (float)60);
        back.AddChild(cleared);
        cont.scale.x = GUIScaleDetector.GetAppropriateScale() * GuiScaleOffset;
        cont.scale.y = GUIScaleDetector.GetAppropriateScale() * GuiScaleOffset;
        screen.Apply();
    }

    public void OnGUI()
    {
        GUI.depth = -10;
        screen.draw();
    }

    public void OnEnable()
    {
        gameManager.Pause();
    }

    public void Main()
    {
    }
}
