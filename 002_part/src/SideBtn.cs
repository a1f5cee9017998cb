using UnityEngine;

[System.Serializable]
public class SideBtn : MonoBehaviour {
	
	public SideBtn(){
		
	}
	
	public virtual void show (int	p) {
		
		iTween.MoveTo(gameObject,iTween.Hash("x",p * 3.5f,"islocal",true,
									"time",0.3f,"EaseType","easeOutCubic"));
	}
	
	public virtual void hide(int	p){
		iTween.MoveTo(gameObject,iTween.Hash("x",p * 15,"islocal",true,
									"time",0.2f,"EaseType","easeOutCubic"));
	}
	
	public virtual void showDirect	(int	p) {
		Vector3 position = gameObject.transform.localPosition;
		position.x = p * 3.5f;
		gameObject.transform.localPosition = position;
	}
	
	public virtual void hideDirect	(int p){
		Vector3 position = gameObject.transform.localPosition;
		position.x = p * 15;
		gameObject.transform.localPosition = position;
	}
	
}
