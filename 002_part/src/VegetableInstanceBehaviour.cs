/*
 * Holds the inspector-set character type and unit score that Vegetable reads on pull-out.
 */
using UnityEngine;
using System;

[Serializable]
public class VegetableInstanceBehaviour : MonoBehaviour
{
    public CharacterType type;
    public int unitScore;

    public CharacterType GetCharacterType () {
        return type;
    }
	
    /// <summary>
    /// The checked cast throws OverflowException for a negative score.
    /// </summary>
    public uint GetUnitScore () {
        return checked((uint)unitScore);
    }
}
