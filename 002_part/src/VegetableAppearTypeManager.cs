/*
 * Keeps the list of vegetable types allowed to appear and makes a weighted random pick among them.
 * SetIgnoreVegetables rebuilds shownVegetables from VegetableParameters.CharacterTypeArray,
 * leaving out each ignored type. Awake starts with nothing ignored. GetTypeToBeAdult weights each
 * shown type by its VegetableParameters.EvolutionTypeRate entry.
 */
using UnityEngine;
using UnityScript.Lang;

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

	public virtual void  SetIgnoreVegetables(CharacterType[] ignores)
	{
		this.ignores = ignores;
		// The order of CharacterTypeArray is kept, and that order decides which weight band each
		// type occupies in GetTypeToBeAdult.
		Array elementsToBeShown = new Array();
		CharacterType[] all = VegetableParameters.CharacterTypeArray;
		
		for (int i = 0; i < all.Length; i++)
		{
			bool isInIgnoreArray = false;
			
			for (int j = 0; j < ignores.Length; j++)
			{
				if (all[i] == ignores[j])
				{
					isInIgnoreArray = true;
				}
			}
			
			if (!isInIgnoreArray)
			{
				elementsToBeShown.Push(all[i]);
			}
		}
		
		this.shownVegetables = (CharacterType[]) elementsToBeShown.ToBuiltin(typeof(CharacterType));
	}

	public virtual void  ClearIgnoreVegetables()
	{
		this.ignores = new CharacterType[]{};
		// Assigns the parameter array itself, so no filtering pass runs here.
		this.shownVegetables = VegetableParameters.CharacterTypeArray;
	}

	public virtual CharacterType GetTypeToBeAdult()
	{
		// Returned as is when shownVegetables is empty, because the selection loop then never
		// runs.
		CharacterType result= default(CharacterType);
		ushort sum = 0;
		
		for (int i = 0; i < shownVegetables.Length; i++)
		{
			// The checked cast throws OverflowException if the weights add up to more than 65535.
			sum = checked((ushort)(sum + VegetableParameters.EvolutionTypeRate[(int)shownVegetables[i]]));
		}
		
		// Integer Range excludes its upper bound, so the roll is 1 to sum.
		float roll = UnityEngine.Random.Range(1, sum + 1);
		ushort cumulativeRate = 0;
		
		// With weights 3, 5 and 2 the sum is 10. A roll of 6 passes the first band at 3 and stops
		// at 8, so the second type is picked.
		for (int i = 0; i < shownVegetables.Length; i++)
		{
			cumulativeRate = checked((ushort)(cumulativeRate + VegetableParameters.EvolutionTypeRate[(int)shownVegetables[i]]));
			
			if (cumulativeRate >= Mathf.Round(roll))
			{
				result = shownVegetables[i];
				break;
			}
		}
		
		return result;
	}

	public virtual void  Main()
	{
	}
}
