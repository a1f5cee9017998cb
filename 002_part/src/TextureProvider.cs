/*
 * Serves textures and their source sizes by enum ID from arrays filled in the inspector, casting
 * each ID to an array index. Icons go through a lookup table from character type to icon ID.
 * Number digit lookups clamp out-of-range indices instead of throwing.
 */
using UnityEngine;


[System.Serializable]
public class TextureProvider : MonoBehaviour
{
	public Texture[] textures;
	/// <summary>
	/// Parallel to textures: entry i holds the original size of textures[i]. The same pairing holds
	/// for the result arrays and the score number arrays.
	/// </summary>
	public Vector2[] originalSizes;
	
	public Texture[] vegeIconTextures;
	
	public Texture[] resultTextures;
	public Vector2[] resultOriginalSizes;
	
	public Texture[] scoreNumberTextures;
	public Vector2[] scoreNumberOriginalSizes;
	
	public Texture[] missionTextures;
	
	public Texture plusTimeTexture;
	public Texture minusTimeTexture;
	
	private UnityScript.Lang.Array numberTextures;
	private UnityScript.Lang.Array numberOriginalSizes;
	
	public static ushort HYPHEN = 10;
	public static ushort TIMES = 11;
	
	/// <summary>
	/// Indexed by the CharacterType number and holding 16 entries; the first three all map to the
	/// tomato icon, and a type of 16 or more throws.
	/// </summary>
	private static VegetableIconTextureIDs[] CharacterTypeTextureIdLUT = {VegetableIconTextureIDs.TomatoIcon,
		VegetableIconTextureIDs.TomatoIcon,
		VegetableIconTextureIDs.TomatoIcon,
		VegetableIconTextureIDs.HakusaiIcon,
		VegetableIconTextureIDs.OnionIcon,
		VegetableIconTextureIDs.EggplantIcon,
		VegetableIconTextureIDs.DaikonIcon,
		VegetableIconTextureIDs.CornIcon,
		VegetableIconTextureIDs.CarrotIcon,
		VegetableIconTextureIDs.CabbageIcon,
		VegetableIconTextureIDs.ImoIcon,
		VegetableIconTextureIDs.PapricaIcon,
		VegetableIconTextureIDs.BroccoliIcon,
		VegetableIconTextureIDs.ChiliIcon,
		VegetableIconTextureIDs.GreenChiliIcon,
		VegetableIconTextureIDs.GarlicIcon };
	
	public TextureProvider()
	{
		numberTextures = new UnityScript.Lang.Array();
		numberOriginalSizes = new UnityScript.Lang.Array();
	}
	
	/// <summary>
	/// The four slots, in the order labelled below, all receive the same score digit arrays.
	/// </summary>
	public virtual void Awake ()
	{
		// HP
		numberTextures.Add(scoreNumberTextures);
		numberOriginalSizes.Add(scoreNumberOriginalSizes);
		
		// Score
		numberTextures.Add(scoreNumberTextures);
		numberOriginalSizes.Add(scoreNumberOriginalSizes);
		
		// Quota
		numberTextures.Add(scoreNumberTextures);
		numberOriginalSizes.Add(scoreNumberOriginalSizes);
		
		// Time
		numberTextures.Add(scoreNumberTextures);
		numberOriginalSizes.Add(scoreNumberOriginalSizes);
	}
	public virtual Texture GetTexture (TextureIDs id)
	{
		return textures[(int)id];
	}

	public virtual Vector2 GetOriginalSize (TextureIDs id)
	{
		return originalSizes[(int)id];
	}

	public virtual Texture GetNumberTexture (NumberTextureIDs textureID, ushort id)
	{
		Texture[] digitTextures = null;
		// Quota and every other ID both resolve to the score digit set.
		if(textureID == NumberTextureIDs.Quota) digitTextures = scoreNumberTextures;
		else digitTextures = scoreNumberTextures;
			
		// An index past the end is clamped to the last entry with a warning; with 12 textures, 15
		// becomes 11.
		if(id >= digitTextures.Length)
		{
			id = (ushort)(digitTextures.Length - 1);
			Debug.LogWarning("Array index out of bounds.");
		}
		
		return digitTextures[id];
	}

	public virtual Vector2 GetNumberOriginalSize (NumberTextureIDs textureID, ushort id)
	{
		Vector2[] sizes = null;
		if(textureID == NumberTextureIDs.Quota) sizes = scoreNumberOriginalSizes;
		else sizes = scoreNumberOriginalSizes;
		
		if(id >= sizes.Length)
		{
			id = (ushort)(sizes.Length - 1);
			Debug.LogWarning("Array index out of bounds.");
		}
		
		return sizes[id];
	}

	public virtual Texture GetIconTexture (CharacterType type)
	{
		// Two lookups: the type goes to an icon ID through the table, then the icon ID goes to a
		// texture.
		return vegeIconTextures[(int)GetTextureIdFromCharacterType(type)];
	}
	
	public virtual VegetableIconTextureIDs GetTextureIdFromCharacterType (CharacterType type)
	{
		return CharacterTypeTextureIdLUT[(int)type];
	}
	
	public virtual Texture GetTexture (ResultTextureIDs id)
	{
		return resultTextures[(int)id];
	}

	public virtual Vector2 GetOriginalSize (ResultTextureIDs id)
	{
		return resultOriginalSizes[(int)id];
	}
	
	public virtual Texture GetTexture (MissionBoardTextureIDs id)
	{
		return missionTextures[(int)id];
	}

	public virtual Texture GetPlusTimeTexture ()
	{
		return plusTimeTexture;
	}
	
	public virtual Texture GetMinusTimeTexture ()
	{
		return minusTimeTexture;
	}

	public virtual void Main ()
	{
	}
}
