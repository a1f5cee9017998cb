using UnityEngine;
using System;

[Serializable]
public class WorldDetailManerger : MonoBehaviour {

	public WorldDetailBtn btn1;
	public WorldDetailBtn btn2;
	public WorldDetailBtn btn3;
	public WorldDetailBtn btn4;
	public WorldDetailBtn btn5;
	public WorldDetailBtn btn6;
	public WorldDetailBtn btn7;
	public WorldDetailBtn btn8;
	public WorldDetailBtn btn9;
	public WorldDetailBtn btn10;
	public WorldDetailBtn btn11;
	public WorldDetailBtn btn12;
	

	public new virtual void Start(){
		// Buttons are numbered from 1, so index 0 shows stage 1 and index 11 shows stage 12.
		for(ushort i = 0 ; i < 12 ; ++i ){
			var j = (ushort)(i+1);
			getBtn(i).setNum(j);
		}
	}

	public new virtual void setWorldID(ushort id) {
		for(ushort i = 0 ; i < 12 ; ++i ){
			getBtn(i).setWorldID(id);
		}
	}
	
		public new virtual void @lock(ushort id) {
		getBtn(id).@lock();
	}
	
	public new virtual void unLock(ushort id) {
		getBtn(id).unLock();
	}
	
	public new virtual void setStar(ushort id, ushort star) {
		getBtn(id).setStar(star);
	}
	


	/// <summary>
	/// Any index above 11 matches no case and returns null, so the caller's next call on it throws.
	/// </summary>
	private WorldDetailBtn getBtn(ushort id) {
		
		WorldDetailBtn hoge = null;
		switch (id) {
	
			case 0: 			hoge = btn1; break;
		
			case 1: 			hoge = btn2; break;
		
			case 2: 			hoge = btn3; break;
		
			case 3: 			hoge = btn4; break;
		
			case 4: 			hoge = btn5; break;
		
			case 5: 			hoge = btn6; break;
		
			case 6: 			hoge = btn7; break;
		
			case 7: 			hoge = btn8; break;
		
			case 8: 			hoge = btn9; break;
		
			case 9: 			hoge = btn10; break;
		
			case 10: 			hoge = btn11; break;
		
			case 11: 			hoge = btn12; break;
		
		}
		return hoge;
	}
}
