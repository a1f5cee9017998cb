/*
 * Enumerations shared by the game's scripts. The vegetable code uses several of them directly:
 * VegetableStatus and VegetablePosition track a vegetable's drag state and which side it faces,
 * EvolutionStatus gates its growth, PlayerStatus says what the player is doing, and CharacterType
 * is the identity reported when a vegetable is pulled out. Unity serializes enum fields by their
 * integer value, so the order of members matters.
 */
using UnityEngine;
using System;

[Serializable]
public enum BackType
{
    Play, Full
}

/// <summary>
/// Vegetable reads this from VegetableInstanceBehaviour.type and passes it to the disappear point
/// when a piece is pulled out. Inserting a member in the middle shifts the saved value of every
/// later member.
/// </summary>
[Serializable]
public enum CharacterType {
	Seed, Tane, Tomato, Hakusai, Onion, Nasu, Daikon, 
    Corn, Carrot, Cabbage, Imo, Paprica, Broccoli, Chili, GreenChili, Garlic
}

[Serializable]
public enum CubeType {
    Normal
}

[Serializable]
public enum EvolutionStatus {
    Nothing, WaitForSeed, Seed, Child, Adult, Evolving
}

[Serializable]
public enum GUIStyleIDs
{
	Score
}

[Serializable]
public enum HelpPageMode
{
    All,
    Tutorial1, 
    Tutorial2, 
    Tutorial3,
    Tutorial4, 
    Tutorial5,
    Tutorial6,
}

[Serializable]
public enum ItemType
{
    None,
    Grow,
    Time,
}

[Serializable]
public enum MissionBoardTextureIDs
{
	MissionBack,
	MissionNGBack
}

[Serializable]
public enum NumberTextureIDs
{
	Quota,
	Time,
	Score,
	Stage,
    ItemAmount,
}

[Serializable]
public enum PlanePosition {
	Top, Left, Right, LeftBack, RightBack, Bottom
}

[Serializable]
public enum PlanetAnimationState
{
	Idle, Detecting, Playing, Locked
}

/// <summary>
/// Vegetable sets this through BeIdle and BePicking, and switches its attitude back on when the
/// status becomes PlanetRotating.
/// </summary>
[Serializable]
public enum PlayerStatus { 
    Idle, 
    BeginningPickup, 
    PickingUp,
    BeginningPlanetRotation, 
    PlanetRotating
}

[Serializable]
public enum ResultTextureIDs
{
    ResultBack,
    NextButton,
    RetryButton,
    StageButton,
    HelpButton,
    StarActive,
    StarGray,
    Cleared,
    Failed,
    Get,
    Paused,
    NasuImage, 
    TaneImage, 
    LineImage, 
    TweetButtonEn,
    TweetButtonJa
}

[Serializable]
public enum RotationColliderPosition { 
	UpperLeft, LowerLeft, UpperRight, LowerRight
}

[Serializable]
public enum RotationState {
	Idle,
	LeftTop,
	TopLeft,
	RightTop,
	TopRight,
	LeftRight,
	RightLeft
}

[Serializable]
public enum SnapPoint {
	UpperLeft, UpperRight, UpperMiddle,
	LowerLeft, LowerRight, LowerMiddle,
	MiddleLeft, MiddleRight, Center
}

[Serializable]
public enum SwipeDirectionForLower {
	Upper, Lower, Left, Right, NotMoved
}

[Serializable]
public enum SwipeDirectionForUpper {
	Upper, UpperLeft, UpperRight, Lower, LowerLeft, LowerRight, NotMoved
}

[Serializable]
public enum TextureIDs
{
    Dummy,
    Background,
    Black50,
    MissionBack,
    MissionNGBack,
    PauseButton,
    GrowButton,
    GrowButtonPressed,
    TimeButton,
    TimeButtonPressed,
    ItemAmountBack,
    BackButton,
    StarButton,
}

[Serializable]
public enum TimeStopperStatus
{
	Idle, Using
}

[Serializable]
public enum TitleTextureIDs
{
    Title, Start, Info, UnMute, Mute, Contact, Twitter, Facebook
}

[Serializable]
public enum UIScaleMode
{
	Relative, Absolute
}

[Serializable]
public enum VegetableIconTextureIDs
{
	TomatoIcon, 
    HakusaiIcon, 
    OnionIcon, 
    DaikonIcon, 
    EggplantIcon, 
    CornIcon, 
    CarrotIcon, 
    ImoIcon, 
    CabbageIcon, 
    PapricaIcon, 
    BroccoliIcon, 
    ChiliIcon,
    GreenChiliIcon, 
    GarlicIcon
}

/// <summary>
/// Top is member 0, so it is the starting position of a fresh VegetableAttitude. Front and Top
/// count as visible and Back as hidden when the visibility callbacks are chosen.
/// </summary>
[Serializable]
public enum VegetablePosition { Top, Front, Back }

/// <summary>
/// Vegetable sets flying when a stretch passes its limit. A mouse release returns any other status
/// to idle.
/// </summary>
[Serializable]
public enum VegetableStatus {
    idle, dragged, flying, WaitingForIdle
}
