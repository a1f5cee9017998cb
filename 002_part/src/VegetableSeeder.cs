/*
 * Places vegetables on the faces of the planet core. Awake finds the object tagged PlanetCore and
 * the VegetableFactory on this same object, so both must exist before any put call.
 * PutVegetableSeedAtAllPositions plants a seed in slots 0 to 8 of each of six default planes, 54
 * seeds in total, and starts their growth. The other two methods place one vegetable in one slot,
 * on the current upper plane or on a named default plane, already set to adult.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class VegetableSeeder : MonoBehaviour
{
	public GameObject vegetableRoot;
	
	// Earth structure
	private Transform planetCoreTransform;
	private PlanetCore planetCore;
	
	private VegetableFactory vegetableFactory;
	
	// initial positions
	private int[] positions = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8};

	/// <summary>
	/// The six default plane positions filled by PutVegetableSeedAtAllPositions.
	/// </summary>
	private PlanePosition[] planePositions = new PlanePosition[]{PlanePosition.Top, PlanePosition.Bottom, PlanePosition.Left, PlanePosition.Right, PlanePosition.LeftBack, PlanePosition.RightBack};


	public virtual void  Awake()
	{
		GameObject earth = GameObject.FindWithTag("PlanetCore");
		this.planetCore = (PlanetCore)earth.GetComponent(typeof(PlanetCore));
		this.planetCoreTransform = earth.transform;
		
		this.vegetableFactory = (VegetableFactory)GetComponent(typeof(VegetableFactory));
	}

	public virtual
	void  PutVegetableSeedAtAllPositions(bool noPenalty)
	{
		foreach (PlanePosition planePosition in this.planePositions)
		{
			foreach (int pos in this.positions)
			{
				// Each seed is a new container from the factory. GenerateSeed returns null if the
				// factory has no Seed entry, and GetComponent on that null would then throw.
				GameObject seed = this.vegetableFactory.GenerateSeed();
				Vegetable seedScript = (Vegetable)seed.GetComponent(typeof(Vegetable));
		
				GameObject plane = this.planetCore.GetPlaneByDefaultPosition(planePosition);
				CubePlane planeScript = (CubePlane)plane.GetComponent(typeof(CubePlane));
				VegetableAttitudeDetector vadScript = (VegetableAttitudeDetector)plane.GetComponent(typeof(VegetableAttitudeDetector));
		
				seedScript.SetReferencePlane(vadScript);
				// The position is set as localPosition after parenting, so the slot vector is
				// applied relative to the core.
				seed.transform.parent = this.planetCoreTransform;
	
				Vector3 position = planeScript.GetPositionVectorByIndex((ushort)pos);
				seed.transform.localPosition = position;
				seed.transform.localScale = Vector3.one;
		
				// Growth starts only after the seed has its reference plane, parent, position and
				// scale.
				seedScript.StartNaturalGeneration(noPenalty);
			}
		}
	}

	public virtual
	void  PutVegitableOnTopPlaneAt(CharacterType type, ushort pos)
	{
		// Generate returns null for an unknown type, and GetComponent on that null would then
		// throw.
		GameObject vegetable = this.vegetableFactory.Generate(type);
		Vegetable vegetableScript = (Vegetable)vegetable.GetComponent(typeof(Vegetable));
		EvolutionManager evolutionScript = (EvolutionManager)vegetable.GetComponent(typeof(EvolutionManager));
		
		// Uses whichever plane the core currently reports as upper, not a fixed default position.
		GameObject topPlane = this.planetCore.GetUpperPlane();
		CubePlane planeScript = (CubePlane)topPlane.GetComponent(typeof(CubePlane));
		VegetableAttitudeDetector vadScript = (VegetableAttitudeDetector)topPlane.GetComponent(typeof(VegetableAttitudeDetector));
		
		vegetableScript.SetReferencePlane(vadScript);
		vegetable.transform.parent = this.planetCoreTransform;
	
		Vector3 position = planeScript.GetPositionVectorByIndex(pos);
		vegetable.transform.localPosition = position;
		vegetable.transform.localScale = Vector3.one;
		
		// Marks the vegetable as adult directly, unlike the seeds above, which call
		// StartNaturalGeneration.
		evolutionScript.status = EvolutionStatus.Adult;
	}

	public virtual void  PutVegetableOnDefaultPlaneAt(CharacterType type, PlanePosition defaultPlanePosition, ushort pos)
	{
		GameObject vegetable = this.vegetableFactory.Generate(type);
		Vegetable vegetableScript = (Vegetable)vegetable.GetComponent(typeof(Vegetable));
		EvolutionManager evolutionScript = (EvolutionManager)vegetable.GetComponent(typeof(EvolutionManager));
		
		// The plane is looked up by its default position, as in the seeding loop, rather than by
		// its current orientation.
		GameObject plane = this.planetCore.GetPlaneByDefaultPosition(defaultPlanePosition);
		CubePlane planeScript = (CubePlane)plane.GetComponent(typeof(CubePlane));
		VegetableAttitudeDetector vadScript = (VegetableAttitudeDetector)plane.GetComponent(typeof(VegetableAttitudeDetector));
		
		vegetableScript.SetReferencePlane(vadScript);
		vegetable.transform.parent = this.planetCoreTransform;
	
		Vector3 position = planeScript.GetPositionVectorByIndex(pos);
		vegetable.transform.localPosition = position;
		vegetable.transform.localScale = Vector3.one;
		
		evolutionScript.status = EvolutionStatus.Adult;
	}

	public virtual void  Main()
	{
		
	}
}
