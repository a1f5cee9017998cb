using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Builds vegetables and seeds by cloning prefabs looked up by character type.
/// </summary>
[System.Serializable]
public class VegetableAppearTypeManager : MonoBehaviour
{
	public CharacterType[] ignores;
	public CharacterType[] shownVegetables;

	public VegetableAppearTypeManager()
	{
		this.ignores = new CharacterType[]{};
		this.shownVegetables = new CharacterType[]{};
	}

	public virtual void  Awake()
	{
		SetIgnoreVegetables(new CharacterType[]{});
	}

	/// <summary>
	/// Rebuilds shownVegetables as every known type not listed in ignores, keeping the order of the
	/// full type array.
	/// </summary>
	public virtual void  SetIgnoreVegetables(CharacterType[] ignores)
	{
		this.ignores = ignores;
		Array elementsToBeShown = new Array();
		CharacterType[] all = VegetableParameters.CharacterTypeArray;
		
		for (int[] i = new int[]{0}; i[0] < all.Length; i[0]++)
		{
			bool isInIgnoreArray = System.Boolean.Parse("false");
			
			for (int[] j = new int[]{0}; j[0] < ignores.Length; j[0]++)
			{
				// Duplicates in ignores only set the flag again, so they remove a type once.
				if (all[i[0]] == ignores[j[0]])
				{
					isInIgnoreArray = System.Boolean.Parse("true");
				}
			}
			
			if (!isInIgnoreArray)
			{
				elementsToBeShown.Push(all[i[0]]);
			}
		}
		
		this.shownVegetables = (CharacterType[]) elementsToBeShown.ToBuiltin(typeof(CharacterType));
	}

	public virtual void  ClearIgnoreVegetables()
	{
		this.ignores = new CharacterType[]{};
		// Shares the parameter array itself rather than a copy.
		this.shownVegetables = VegetableParameters.CharacterTypeArray;
	}

	/// <summary>
	/// Picks one shown type by weight: with rates 3 and 5 the sum is 8, a roll of 4 passes 3 and
	/// lands on the second type.
	/// </summary>
	public virtual CharacterType GetTypeToBeAdult()
	{
		// Returned as is when shownVegetables is empty or no entry is reached.
		CharacterType result= default(CharacterType);
		System.UInt16 sum = System.UInt16.Parse("0");
		
		for (int[] i = new int[]{0}; i[0] < shownVegetables.Length; i[0]++)
		{
			// Checked cast throws once the summed rates exceed 65535 rather than wrapping.
			sum = checked((System.UInt16)(sum + VegetableParameters.EvolutionTypeRate[(int)shownVegetables[i[0]]]));
		}
		
		// Integer Range excludes its upper bound, so the roll is 1 to sum.
		System.Single select = UnityEngine.Random.Range(1, (int)sum + 1);
		System.UInt16 index = System.UInt16.Parse("0");
		
		for (int[] i = new int[]{0}; i[0] < shownVegetables.Length; i[0]++)
		{
			index = checked((System.UInt16)(index + VegetableParameters.EvolutionTypeRate[(int)shownVegetables[i[0]]]));
			
			if (index >= Mathf.Round(select))
			{
				result = shownVegetables[i[0]];
				break;
			}
		}
		
		return result;
	}

	public virtual void  Main()
	{
	}
}
