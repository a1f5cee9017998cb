/*
 * Picks a texture by id, with 0 for the locked image and 1 to 8 for the backgrounds, and puts it
 * on this object's renderer material.
 */
using UnityEngine;

public class WorldDetailBg : MonoBehaviour {
	
	public	Texture	@lock;
	public	Texture bg1;
	public	Texture bg2;
	public	Texture bg3;
	public	Texture bg4;
	public	Texture bg5;
	public	Texture bg6;
	public	Texture bg7;
	public	Texture bg8;
	
	public	virtual Texture getBg(ushort id){
		Texture returnBg=null;
		switch(id){
				case 0:
					returnBg = @lock;
					break;
				case 1: 
					returnBg = bg1;
					break;
				case 2:
					returnBg = bg2;
					break;
				case 3:
					returnBg = bg3;
					break;
				case 4:
					returnBg = bg4;
					break;
				case 5:
					returnBg = bg5;
					break;
				case 6:
					returnBg = bg6;
					break;
				case 7:
					returnBg = bg7;
					break;
				case 8:
					returnBg = bg8;
					break;
		}
		// Ids above 8 match no case and return null.
		return returnBg;
	}
	
	public virtual void setBg( ushort id ){
		renderer.material.mainTexture = getBg( id );
	}
}
