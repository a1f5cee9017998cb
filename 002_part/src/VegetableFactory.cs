/*
 * Builds vegetable objects from prefabs assigned in the inspector and keyed by CharacterType.
 * Awake fills the lookup table, so every generate call needs Awake to have run first. Each call
 * clones the prefab, gives the clone to a vegetableRoot container's Vegetable component, parents
 * it under that container and returns the container. An unknown type logs a message and returns
 * null.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using Boo.Lang;


[System.Serializable]
public class VegetableFactory : MonoBehaviour
{
	/// <summary>
	/// Added to each prefab's own position to give the clone's local position inside its container.
	/// </summary>
	public Vector3 baseOffset;
	
	// grow objects
	public GameObject vegetableRoot;
	public GameObject seed;
	public GameObject tane;
	public GameObject tomato;
	public GameObject hakusai;
	public GameObject onion;
	public GameObject nasu;
	public GameObject daikon;
	public GameObject corn;
	public GameObject carrot;
	public GameObject imo;
	public GameObject cabbage;
	public GameObject paprica;
	public GameObject broccoli;
	public GameObject chili;
	public GameObject greenChili;
	public GameObject garlic;
	
	// hashtable of vegetable archetypes
	private Hash vegetableArchetypes;

	public VegetableFactory()
	{
		this.baseOffset = Vector3.zero;
	}

	/// <summary>
	/// Rebuilt on each Awake. A type missing from this table is reported as not found by Generate,
	/// GenerateSeed and the public GenerateInstance.
	/// </summary>
	private  void  initVegetableArchetypes()
	{
		// fill in hashtable
		Hash hash = new Hash();
		hash.Add(CharacterType.Seed, this.seed);
		hash.Add(CharacterType.Tane, this.tane);
		hash.Add(CharacterType.Tomato, this.tomato);
		hash.Add(CharacterType.Hakusai, this.hakusai);
		hash.Add(CharacterType.Onion, this.onion);
		hash.Add(CharacterType.Nasu, this.nasu);
		hash.Add(CharacterType.Daikon, this.daikon);
		hash.Add(CharacterType.Corn, this.corn);
		hash.Add(CharacterType.Carrot, this.carrot);
		hash.Add(CharacterType.Imo, this.imo);
		hash.Add(CharacterType.Cabbage, this.cabbage);
		hash.Add(CharacterType.Paprica, this.paprica);
		hash.Add(CharacterType.Broccoli, this.broccoli);
		hash.Add(CharacterType.Chili, this.chili);
		hash.Add(CharacterType.GreenChili, this.greenChili);
		hash.Add(CharacterType.Garlic, this.garlic);
		
		this.vegetableArchetypes = hash;
	}

	public virtual  void  Awake()
	{
		this.initVegetableArchetypes();
	}

	public virtual GameObject  Generate(CharacterType type)
	{
		GameObject result;
		
		if (this.vegetableArchetypes.Contains(type))
		{
			GameObject instance = this.GenerateInstance(type);
			GameObject placeholder = this.GeneratePlaceholder();
			result = this.SetupInstance(placeholder, instance, type);
		}
		else
		{
			Debug.Log("type [" + type + "] not found.");
			result = null;
		}
		
		return result;
	}

	/// <summary>
	/// Returns null for an unknown type. Its callers check the key before calling it.
	/// </summary>
	private GameObject GenerateInstance(CharacterType type)
	{
		GameObject result;
		
		if (this.vegetableArchetypes.Contains(type))
		{
			GameObject archetype = ((GameObject)this.vegetableArchetypes[type]);
			result = ((GameObject) Instantiate(archetype, Vector3.zero, Quaternion.identity));
		}
		else
		{
			result = null;		
		}
		
		return result;
	}

	/// <summary>
	/// Returns the placeholder rather than the clone, so callers always get the container object.
	/// </summary>
	private GameObject SetupInstance(GameObject placeholder, GameObject instance, CharacterType type)
	{
		// attach instance to placeholder
		Vegetable vegetable = (Vegetable)placeholder.GetComponent(typeof(Vegetable));
		vegetable.SetInstance(instance);
		
		GameObject archetype = ((GameObject)this.vegetableArchetypes[type]);
		// Read from the prefab, not the clone, because the clone was instantiated at the origin.
		Vector3 finalPosition = this.baseOffset + archetype.transform.position;
		instance.transform.parent = placeholder.transform;
		
		// The clone's scale is saved and set to one while rotation and position are applied, then
		// restored, so parenting doesn't change its size.
		Vector3 scale = instance.transform.localScale;
		instance.transform.localScale = Vector3.one;
		instance.transform.rotation = placeholder.transform.rotation;
		instance.transform.localPosition = Vector3.zero;
		instance.transform.localPosition = new Vector3(finalPosition.x, finalPosition.y, finalPosition.z);
		instance.transform.localScale = scale;
		
		return placeholder;
	}

	/// <summary>
	/// Follows the same path as Generate with the Seed type, but logs its own message.
	/// </summary>
	public virtual GameObject  GenerateSeed()
	{
		GameObject result;
		
		if (this.vegetableArchetypes.Contains(CharacterType.Seed))
		{		
			GameObject instance = this.GenerateInstance(CharacterType.Seed);
			GameObject placeholder = this.GeneratePlaceholder();
			result = this.SetupInstance(placeholder, instance, CharacterType.Seed);
		}
		else
		{
			Debug.Log("CharacterType.seed not found!!");
			result = null;
		}
		
		return result;
	}

	private GameObject GeneratePlaceholder()
	{
		// SetupInstance reads the Vegetable component from this clone, so the vegetableRoot prefab
		// needs to carry one.
		return (GameObject) Instantiate(this.vegetableRoot, Vector3.zero, Quaternion.identity);
	}

	/// <summary>
	/// Unlike Generate, this reuses a container the caller passes in, attaches a new clone to it
	/// and returns that same container.
	/// </summary>
	public virtual GameObject  GenerateInstance(GameObject vegetable, CharacterType type)
	{
		GameObject result;

		if (this.vegetableArchetypes.Contains(type))
		{
			GameObject archetype = (this.vegetableArchetypes[type] as GameObject);
			GameObject instance = (GameObject) Instantiate(archetype, Vector3.zero, Quaternion.identity);
			result = this.SetupInstance(vegetable, instance, type);
		}
		else
		{
			Debug.Log("type [" + type + "] not found.");
			result = null;
		}
		
		return result;
	}

	public virtual void  Main()
	{
	}
}
