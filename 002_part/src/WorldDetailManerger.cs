/*
 * Routes commands to twelve WorldDetailBtn fields by a zero-based index. getBtn maps index 0–11 to
 * btn1–btn12. Start numbers the buttons 1 to 12. setWorldID sends one world id to all twelve,
 * while lock, unLock and setStar affect a single button.
 */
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
		// Index i maps to the label i + 1. For example, i = 4 selects btn5 and calls setNum(5).
		for(ushort i = 0 ; i < 12 ; ++i ){
			getBtn(i).setNum((ushort)(i+1));
		}
	}

	public new virtual void setWorldID(ushort id) {
		for(ushort i = 0 ; i < 12 ; ++i ){
			getBtn(i).setWorldID(id);
		}
	}
	
		/// <summary>
		/// id is a zero-based index and must be 0–11. Larger values make getBtn return null, so the
		/// call throws. The same rule holds for unLock and setStar.
		/// </summary>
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
	/// Each of btn1 to btn12 must be assigned in the Inspector, or its index yields null.
	/// </summary>
	private WorldDetailBtn getBtn(ushort index) {
		
		WorldDetailBtn button = null;
		switch (index) {
	
			case 0: 			button = btn1; break;
		
			case 1: 			button = btn2; break;
		
			case 2: 			button = btn3; break;
		
			case 3: 			button = btn4; break;
		
			case 4: 			button = btn5; break;
		
			case 5: 			button = btn6; break;
		
			case 6: 			button = btn7; break;
		
			case 7: 			button = btn8; break;
		
			case 8: 			button = btn9; break;
		
			case 9: 			button = btn10; break;
		
			case 10: 			button = btn11; break;
		
			case 11: 			button = btn12; break;
		
		}
		// Returns null for any index of 12 or above, because no case matches it.
		return button;
	}
}
