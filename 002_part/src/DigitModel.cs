/*
 * Shows one decimal digit on this object's renderer by swapping the material's main texture among
 * ten textures assigned in the inspector. Awake switches the material to an unlit transparent
 * shader. setNumber turns the renderer on and picks a texture. killVisible clears the texture and
 * hides the renderer.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class DigitModel : MonoBehaviour
{
	public Texture text0;
	public Texture text1;
	public Texture text2;
	public Texture text3;
	public Texture text4;
	public Texture text5;
	public Texture text6;
	public Texture text7;
	public Texture text8;
	public Texture text9;
	
	public Array txtArr;
	
	public DigitModel ()
	{
		
	}
	
	public virtual void Awake ()
	{
		renderer.material.shader = Shader.Find ("Unlit/Transparent");
	}
	
	/// <summary>
	/// Values above 9 match no case, so the renderer is still enabled but keeps whatever texture it
	/// had before.
	/// </summary>
	public virtual void setNumber (ushort digit)
	{
		renderer.enabled = true; 
		switch (digit) {
		case 0:
			renderer.material.mainTexture = text0;
			break;
		case 1:
			renderer.material.mainTexture = text1;
			break;
		case 2:
			renderer.material.mainTexture = text2;
			break;
		case 3:
			renderer.material.mainTexture = text3;
			break;
		case 4:
			renderer.material.mainTexture = text4;
			break;
		case 5:
			renderer.material.mainTexture = text5;
			break;
		case 6:
			renderer.material.mainTexture = text6;
			break;
		case 7:
			renderer.material.mainTexture = text7;
			break;
		case 8:
			renderer.material.mainTexture = text8;
			break;
		case 9:
			renderer.material.mainTexture = text9;
			break;
		}
	}

	public virtual void killVisible ()
	{
		// Clearing the texture as well as disabling the renderer means a later setNumber call with
		// a value above 9 shows no stale digit.
		renderer.material.mainTexture = null;
		renderer.enabled = false;
	}
	
	public virtual void  Main ()
	{
	}
}
