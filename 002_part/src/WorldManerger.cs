/*
 * Lays out one button per world in a horizontal strip and scrolls it so the current world sits at
 * the parent's origin. Start instantiates the buttons 15 units apart. Pointer drags on the world
 * screen move the strip and, past one unit, step to the neighbouring world, while the arrow
 * buttons call rightAction and leftAction. Every step clamps the world to 1..maxWorld, shows or
 * hides the arrows, tweens the strip and refreshes the detail panel's lock and star data for that
 * world's stages.
 */
using UnityEngine;

[System.Serializable]
public class WorldManerger : MonoBehaviour {
	
	public GameObject spring;
	public GameObject summer;
	public GameObject autumn;
	public GameObject winter;
	public GameObject curry;
	public GameObject salad;
	public GameObject autumnK;
	public GameObject winterK;
	public GameObject comming;
	public WorldDetailManerger worldDetail;
	public LeftBtn leftBtn;
	public RightBtn rightBtn;
	
	public int maxWorld;
	
	private UIStageManerger stageManerger;
	
	private ushort currentWorld = 1;
	
	private UnityScript.Lang.Array worldBtnArr = new UnityScript.Lang.Array(); /// list<WorldBtn>
	private UnityScript.Lang.Array worldDetailArr = new UnityScript.Lang.Array(); // list<WorldDetailManerger>
	
	private bool dragging = false;
	
	private string depthStats = "world";
	
	private double startLocalX;
	private double startX;
	
	public virtual void Awake () {
		
		stageManerger = GameObject.Find("UIStageManerger").GetComponent(typeof(UIStageManerger)) as UIStageManerger;
	}
	
	public virtual void Start () {
		for(ushort i=0; i<maxWorld; ++i){
			GameObject worldBtnObj;
			
			// The last slot takes the comming prefab, so with maxWorld 9, slots 0–7 come from
			// worldBtn and slot 8 from comming.
			if(i != maxWorld-1) worldBtnObj = Instantiate(worldBtn(i)) as GameObject;
			else worldBtnObj = Instantiate(comming) as GameObject;
			
			worldBtnObj.transform.parent = gameObject.transform;
			
			Quaternion rotation = worldBtnObj.transform.localRotation;
			rotation.x = 0;
			rotation.y = 0;
			rotation.z = 0;
			worldBtnObj.transform.localRotation = rotation;
			worldBtnObj.transform.localPosition = Vector3.zero;
			Vector3 position = worldBtnObj.transform.localPosition;
			// Buttons sit at i*15 while the strip moves to (currentWorld-1)*-15, so world 3's
			// button at 30 lands on 0 when the strip is at -30.
			position.x = i*15;
			worldBtnObj.transform.localPosition = position;
			
			/// ##### set worldBtn component
			worldBtnArr[i] = worldBtnObj.GetComponent(typeof(WorldBtn)) as WorldBtn;
			(worldBtnArr[i] as WorldBtn).SetWorldManerger(this);
		}
	}
	
	public virtual GameObject worldBtn(ushort id){
		GameObject btnObj = null;
		
		switch(id){
			case 0:		btnObj = spring; break;
			case 1:		btnObj = summer; break;
			case 2:		btnObj = autumn; break;
			case 3:		btnObj = winter; break;
			case 4:		btnObj = curry; break;
			case 5:		btnObj = salad; break;
			case 6:		btnObj = autumnK; break;
			case 7:		btnObj = winterK; break;
			default:	break;
		}
		
		return btnObj;
	}
	
	public virtual void setStageLock() {
		for(ushort i=0; i < maxWorld; ++i){
			var worldBtn = worldBtnArr[i] as WorldBtn;
		    // Lock checks take 1-based world numbers, hence i+1.
		    if(StageUnlockLogic.IsWorldLocked((uint)(i+1)))
		    {
		    	worldBtn.@lock();
		    }
		    else
		    {
		        worldBtn.unLock();
		    }
		}
		setStageDetail();
	}
	
	public virtual void setStageDetail() {
		
		worldDetail.setWorldID(currentWorld);
		
		// Stage indices are 0-based for the detail panel and 1-based for the unlock and star
		// lookups.
		for(ushort i=0; i < StageDataProvider.GetStageSize((short)currentWorld); ++i) {
		    if (StageUnlockLogic.IsStageLocked(currentWorld, (uint)(i + 1))) {
		        worldDetail.@lock(i);
		    } else {
		        worldDetail.unLock(i);
		    }
			var maxStar = StageMaxStarDataService.GetMaxStar(currentWorld, (ushort)(i + 1));
		    worldDetail.setStar(i, (ushort)maxStar);
		}
	}
	
	public virtual void Update () {
		
		// Any release snaps the strip back to the current world, so a drag shorter than the
		// threshold springs back.
		if(Input.GetMouseButtonUp(0)){
			dragging = false;
			iTween.MoveTo(gameObject,iTween.Hash("x",(currentWorld-1) * -15,
									"islocal",true,"time",0.4f,"EaseType","easeOutExpo"));
			
		}
		
		if(stageManerger.getCurrentScreen() == "world"){
			if(Input.GetMouseButtonDown(0)){
				startDrag();
			}
			
			if(dragging){
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
				Vector3 position = transform.localPosition;
				// The drag coordinate is ray x minus z; moving it by d shifts the strip by -d from
				// where it was grabbed.
				position.x = (float)(startLocalX + (startX - ray.origin.x + ray.origin.z));
				transform.localPosition = position;
				
				// A drag of more than one unit ends the drag and steps one world, but only while a
				// neighbour exists in that direction.
				if(startX+1 < ray.origin.x - ray.origin.z){
					stopDrag();
					if(currentWorld < maxWorld) rightAction();
				}
				if(startX-1 > ray.origin.x - ray.origin.z){
					stopDrag();
					if(currentWorld > 1) leftAction();
				}
			}	
		}
	}
	
	public virtual void startDrag(){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			startX = ray.origin.x - ray.origin.z;
			startLocalX = transform.localPosition.x;
			
			dragging = true;
	}
	
	public virtual void stopDrag(){
			dragging = false;
			
			currentPosition();
	}
	
	public virtual void setCurrent(){
		// This block runs whenever either bound is not reached; the two clamps below then hide the
		// arrow that points past the first or last world.
		if(currentWorld < maxWorld || currentWorld > 1){
			rightBtn.show();
			leftBtn.show();
			stageManerger.ButtonSound();
		}
		
		if(currentWorld <= 1) {
			currentWorld = 1;
			rightBtn.show();
			leftBtn.hide();
		}
		if(currentWorld >= maxWorld) {
			currentWorld = (ushort)maxWorld;
			rightBtn.hide();
			leftBtn.show();
		}
		

		currentPosition();
	}
	
	public virtual void currentPosition(){
		iTween.MoveTo(gameObject,iTween.Hash("x",(currentWorld-1) * -15,
									"islocal",true,"time",0.4f,"EaseType","easeOutExpo"));
		
		setStageDetail();
		
		/// #### reset all btn
		for(ushort i=0;i < maxWorld; ++i) (worldBtnArr[i] as WorldBtn).setDefault();
	}
	
	public virtual void rightAction () {
		++currentWorld;
		setCurrent();
	}
	
	public virtual void leftAction () {
		--currentWorld;
		setCurrent();
	}
	
	/// <summary>
	/// Only stores the value; unlike setDirectStage, it neither clamps nor moves the strip.
	/// </summary>
	public virtual void setCurrentWorld( int id ){
		currentWorld = (ushort)id;
	}
	
	
	public virtual void setDirectStage (ushort id) {
		currentWorld = id;
		
		// Uses the same clamping as setCurrent but without tweens or the button sound, so the
		// strip jumps straight to the given world.
		if(currentWorld < maxWorld || currentWorld > 1){
			rightBtn.showDirect();
			leftBtn.showDirect();
		}
		
		if(currentWorld <= 1) {
			currentWorld = 1;
			rightBtn.showDirect();
			leftBtn.hideDirect();
		}
		if(currentWorld >= maxWorld) {
			currentWorld = (ushort)maxWorld;
			rightBtn.hideDirect();
			leftBtn.showDirect();
		}
		
		setStageDetail();
		// A snap started by the same release would pull the strip back to the old world.
		iTween.Stop(gameObject);
		Vector3 position = gameObject.transform.localPosition;
		position.x = (currentWorld-1) * -15;
		gameObject.transform.localPosition = position;
	}
	
	public virtual ushort getCurrentWorld () {
		return currentWorld;
	}
}
