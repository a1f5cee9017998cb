/*
 * Builds and draws the stage-cleared panel: a dim layer and a centred, scaled result board
 * carrying the stage number, score, star row, optional item line, optional tweet button, and
 * Stage, Retry and Next buttons. The constructor creates the lasting child components, Awake
 * positions and attaches them, and the Set methods later refill single slots by clearing children,
 * adding new ones and re-applying. Enabling the panel pauses the game, and each button plays a
 * sound and hands control to GameManager. SetScore has to follow SetCurrentStage, because
 * SetCurrentStage resets the score display to zero.
 */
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

    /// <summary>
    /// Creates the components up front so Awake can place them and the Set methods can fill them;
    /// their textures are assigned only in Awake and the Set methods.
    /// </summary>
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

    /// <summary>
    /// Writes the Next button's own enabled flag; this is separate from the nextButtonEnabled field
    /// that SetCurrentStage sets.
    /// </summary>
    public void NextButtonEnabled(bool enable)
    {
        nextButton.enabled = enable;
    }

    /// <summary>
    /// Arms a one-shot flag: the next click on Next shows the bonus screen instead of advancing.
    /// </summary>
    public void NextStageAsBonusGot()
    {
        bonusGot = true;
    }

    void OnClickNext()
    {
        se.Button2();
        // A click after NextStageAsBonusGot shows the bonus and clears the flag, so the following
        // click advances to the next stage.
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
    /// Records the stage and rebuilds the stage-number image; the checked cast throws
    /// OverflowException for a world above 32767.
    /// </summary>
    public void SetCurrentStage(ushort world, ushort stage)
    {
        currentWorld = world;
        currentStage = stage;
        StageDataProvider.GetStageSize(checked((short)currentWorld));
        // True only while stages remain in the world: with 10 stages, stage 9 gives true and stage
        // 10 gives false.
        if (StageDataProvider.GetStageSize(checked((short)currentWorld)) > currentStage)
            nextButtonEnabled = true;
        else
            nextButtonEnabled = false;
        UINumberTextureFactory factory = numberTextureFactoryBuilder.Build(NumberTextureIDs.Stage, textureProvider);
        UIComponent cont = UIStageNumberBuilder.Build(world, stage, factory, textureProvider);
        stageNumber.ClearChilds();
        stageNumber.AddChild(cont);
        // Resets the score display to 0, so callers must call SetScore after this method.
        SetScore(0);
        stageNumber.Apply();
    }

    /// <summary>
    /// Rebuilds the score row: the score label followed by the digits at 60% scale, in a container
    /// centred on the 400-wide slot set in Awake. The checked cast throws OverflowException for a
    /// negative score.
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
        container.AddChild(scoreStrTexture);
        container.AddChild(scoretex);
        // Shifts the digits right by the label width divided by 0.6; a 120-wide label gives an
        // offset of 200.
        scoretex.pos.x = scoretex.pos.x + scoreStrTexture.size.x / 0.6f;
        container.size = scoretex.size;
        // Container width is the digits' width plus 60% of the label width, e.g. 300 + 120 × 0.6 =
        // 372.
        container.size.x = container.size.x + scoreStrTexture.size.x * 0.6f;
        container.snapFrom = SnapPoint.UpperMiddle;
        container.snapTo = SnapPoint.UpperMiddle;
        // Shrinks the row evenly to fit the slot: a 500-wide container in the 400-wide slot gets
        // scale 0.8; narrower rows keep their scale.
        if (container.size.x > scoreTexture.size.x)
        {
            float fitScale = scoreTexture.size.x / container.size.x;
            container.scale = new Vector2(fitScale, fitScale);
        }
        scoreTexture.AddChild(container);
        scoreTexture.Apply();
    }

    /// <summary>
    /// Shows three stars in the 260-wide slot, pinned left, middle and right; star = 2 lights the
    /// left and middle ones, 0 leaves all gray, and any value above 3 lights all three like 3.
    /// </summary>
    public void SetStars(ushort star)
    {
        starTexture.ClearChilds();
        UITexture leftStar = new UITexture();
        UITexture middleStar = new UITexture();
        UITexture rightStar = new UITexture();
        Texture activeTex = textureProvider.GetTexture(ResultTextureIDs.StarActive);
        Texture grayTex = textureProvider.GetTexture(ResultTextureIDs.StarGray);
        Texture leftTex = grayTex;
        Texture middleTex = grayTex;
        Texture rightTex = grayTex;
        if (star > 0)
            leftTex = activeTex;
        if (star > 1)
            middleTex = activeTex;
        if (star > 2)
            rightTex = activeTex;
        leftStar.texture = leftTex;
        leftStar.size = new Vector2(leftTex.width, leftTex.height);
        leftStar.snapFrom = SnapPoint.UpperLeft;
        leftStar.snapTo = SnapPoint.UpperLeft;
        middleStar.texture = middleTex;
        middleStar.size = new Vector2(middleTex.width, middleTex.height);
        middleStar.snapFrom = SnapPoint.UpperMiddle;
        middleStar.snapTo = SnapPoint.UpperMiddle;
        rightStar.texture = rightTex;
        rightStar.size = new Vector2(rightTex.width, rightTex.height);
        rightStar.snapFrom = SnapPoint.UpperRight;
        rightStar.snapTo = SnapPoint.UpperRight;
        starTexture.AddChild(leftStar);
        starTexture.AddChild(middleStar);
        starTexture.AddChild(rightStar);
        starTexture.Apply();
    }

    /// <summary>
    /// Clears both slots on each call; ItemType.None leaves them empty, and any other type adds the
    /// separator line plus the GET label and icon.
    /// </summary>
    public void SetResultItem(ItemType item)
    {
        lineContainer.ClearChilds();
        gotItemTexture.ClearChilds();
        if (item == ItemType.None)
        {
        }
        else
            SetGotItemTexture(item);
        lineContainer.Apply();
        gotItemTexture.Apply();
    }

    void SetGotItemTexture(ItemType type)
    {
        // Fills lineContainer and gotItemTexture; SetResultItem applies both once this returns.
        SetLineTexture();
        UITexture getLabel = new UITexture();
        Texture tex = textureProvider.GetTexture(ResultTextureIDs.Get);
        getLabel.texture = tex;
        getLabel.size = new Vector2(tex.width, tex.height);
        getLabel.snapTo = SnapPoint.UpperMiddle;
        UITexture itemIcon = new UITexture();
        // Only Grow and Time get an icon; any other type leaves itemIcon without a texture.
        if (type == ItemType.Grow)
        {
            tex = textureProvider.GetTexture(TextureIDs.GrowButton);
            itemIcon.texture = tex;
            itemIcon.size = new Vector2(tex.width, tex.height);
        }
        else if (type == ItemType.Time)
        {
            tex = textureProvider.GetTexture(TextureIDs.TimeButton);
            itemIcon.texture = tex;
            itemIcon.size = new Vector2(tex.width, tex.height);
        }
        itemIcon.snapFrom = SnapPoint.MiddleLeft;
        itemIcon.snapTo = SnapPoint.MiddleLeft;
        gotItemTexture.AddChild(getLabel);
        gotItemTexture.AddChild(itemIcon);
    }

    void SetLineTexture()
    {
        UITexture line = new UITexture();
        Texture tex = textureProvider.GetTexture(ResultTextureIDs.LineImage);
        line.texture = tex;
        line.size = new Vector2(tex.width, tex.height);
        line.snapFrom = SnapPoint.UpperMiddle;
        line.snapTo = SnapPoint.UpperMiddle;
        lineContainer.AddChild(line);
        lineContainer.Apply();
    }

    /// <summary>
    /// Replaces the tweet button on each call, using the Japanese texture when the system language
    /// is Japanese and the English one otherwise. With the button shown the board moves to y -40,
    /// without it back to 0, and the whole screen is re-applied because the board moved.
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
            tweetButton.size = new Vector2(tweetTex.width, tweetTex.height);
            tweetButton.snapFrom = SnapPoint.UpperMiddle;
            tweetButton.snapTo = SnapPoint.UpperMiddle;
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
        // Hides every screen, then posts through the TweetPoster on the object tagged
        // TwitterContainer, which must exist; the checked cast throws OverflowException for a
        // score outside 0 to 65535.
        gameManager.HideAll();
        GameObject container = GameObject.FindWithTag("TwitterContainer");
        TweetPoster tweetPoster = container.GetComponent(typeof(TweetPoster)) as TweetPoster;
        tweetPoster.PostTweet(currentWorld, currentStage, checked((ushort)currentScore));
    }

    /// <summary>
    /// Builds the tree: screen holds the full-screen dim texture and a centred container; the
    /// container holds the result board and the tweet slot. Slots on the board are positioned here
    /// and filled later by the Set methods.
    /// </summary>
    public void Awake()
    {
        se = GetComponent(typeof(SE)) as SE;
        screen = new UIComponent();
        Texture tex = textureProvider.GetTexture(TextureIDs.Black50);
        trans.texture = tex;
        trans.uiScaleMode = UIScaleMode.Absolute;
        trans.size = new Vector2(Screen.width, Screen.height);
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
        back.size = new Vector2(tex.width, tex.height);
        cont.AddChild(back);
        tweetButtonContainer.snapFrom = SnapPoint.UpperMiddle;
        tweetButtonContainer.snapTo = SnapPoint.Center;
        // Offsets the tweet slot from the container centre by half the board height minus 20, e.g.
        // 210 for a 460-high board.
        tweetButtonContainer.pos = new Vector2(0, back.size.y / 2 - 20);
        cont.AddChild(tweetButtonContainer);
        stageNumber = new UIComponent();
        stageNumber.pos = new Vector2(75, 35);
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
        gotItemTexture.size = new Vector2(270, 60);
        gotItemTexture.pos = new Vector2(0, 265);
        back.AddChild(gotItemTexture);
        tex = textureProvider.GetTexture(ResultTextureIDs.StageButton);
        stageButton.style.normal.background = (Texture2D)tex;
        stageButton.pos = new Vector2(90, 425);
        stageButton.size = new Vector2(tex.width, tex.height);
        stageButton.onClick = new ActionCallable(this.OnClickMenu);
        back.AddChild(stageButton);
        tex = textureProvider.GetTexture(ResultTextureIDs.RetryButton);
        retryButton.style.normal.background = (Texture2D)tex;
        retryButton.pos = new Vector2(185, 425);
        retryButton.size = new Vector2(tex.width, tex.height);
        retryButton.onClick = new ActionCallable(this.OnClickRetry);
        back.AddChild(retryButton);
        StageDataProvider.GetStageSize(checked((short)currentWorld));
        tex = textureProvider.GetTexture(ResultTextureIDs.NextButton);
        nextButton.style.normal.background = (Texture2D)tex;
        nextButton.pos = new Vector2(285, 425);
        nextButton.size = new Vector2(tex.width, tex.height);
        nextButton.OnClick(new ActionCallable(this.OnClickNext));
        back.AddChild(nextButton);
        UITexture cleared = new UITexture();
        tex = textureProvider.GetTexture(ResultTextureIDs.Cleared);
        cleared.texture = tex;
        cleared.size = new Vector2(tex.width, tex.height);
        cleared.snapFrom = SnapPoint.UpperMiddle;
        cleared.snapTo = SnapPoint.UpperMiddle;
        cleared.pos = new Vector2(0, 60);
        back.AddChild(cleared);
        // Container scale is the detected GUI scale times 1.2, e.g. 1.0 gives 1.2.
        cont.scale.x = GUIScaleDetector.GetAppropriateScale() * GuiScaleOffset;
        cont.scale.y = GUIScaleDetector.GetAppropriateScale() * GuiScaleOffset;
        screen.Apply();
    }

    public void OnGUI()
    {
        // Depth -10 draws this panel in front of GUI at higher depths, such as the world select at
        // 10.
        GUI.depth = -10;
        screen.draw();
    }

    public void OnEnable()
    {
        // Pauses the game whenever the panel is enabled.
        gameManager.Pause();
    }

    public void Main()
    {
    }
}
