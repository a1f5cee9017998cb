/*
 * Shows one cell of a texture atlas. Awake sets the material's texture scale to one cell's share
 * of the texture. GetOffsetByIndex returns the UV offset of a cell, with cells numbered left to
 * right starting from the top row.
 */
using UnityEngine;


[System.Serializable]
public class TextureClipper : MonoBehaviour
{
	public Vector2 textureSize;
	public Vector2 unitSize;
	public Vector2 unitCount;
	public int totalCount;
	
	private Vector2 normalizedUnitSize;
	
	public TextureClipper()
	{
		textureSize = new Vector2(1024.0f, 1024.0f);
		unitSize = Vector2.zero;
		unitCount = Vector2.zero;
		normalizedUnitSize = Vector2.zero;
	}

	public virtual void Awake ()
	{
		normalizedUnitSize.x = unitSize.x / textureSize.x;
		normalizedUnitSize.y = unitSize.y / textureSize.y;
		
		if(renderer != null && renderer.material != null)
		{
			renderer.material.mainTextureScale = normalizedUnitSize;
		}
		else
		{
			Debug.Log("There is no renderer or no material. Disabled this behaviour.");
			enabled = false;
		}
	}

	public virtual Vector2 GetOffsetByIndex (ushort index)
	{
		if(index >= totalCount)
		{
			index = 0;
			Debug.Log("texture index out of bounds. set it to 0.");
		}
		
		ushort col = 0; // May no more over (2^16 - 1) columns and rows. :)
		ushort row = 0;
		
		if(index > 0)
		{
			col = (ushort)(index % unitCount.x);
			row = (ushort)(index / unitCount.x);
		}
		
		Vector2 offset = Vector2.zero;
		offset.x = normalizedUnitSize.x * col;
		// The UV origin is at the bottom left, so rows count down from 1: with 128-pixel cells on
		// a 1024 texture and 8 columns, index 10 gives col 2, row 1 and offset (0.25, 0.75).
		offset.y = 1.0f - normalizedUnitSize.y - (normalizedUnitSize.y * row);
		
		return offset;
	}
	
	public virtual void Main ()
	{
	}
}
