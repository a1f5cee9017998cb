/*
 * Places vegetables on the planet core's cube planes. Each method gets an object from
 * VegetableFactory and binds it to a plane's VegetableAttitudeDetector. It then parents the object
 * under planetCoreTransform at a slot position from that plane's CubePlane and resets its scale.
 * The two single-placement methods mark the vegetable Adult directly, skipping growth. The bulk
 * method plants seeds and starts their natural generation.
 */
using UnityEngine;


[System.Serializable]
public class LifeCycleManager : MonoBehaviour
{
	public Transform planetCoreTransform;
	public PlanetCore planetCore;
	public VegetableFactory vegetableFactory;
	
	/// <summary>
	/// Slot indices passed to CubePlane.GetPositionVectorByIndex, nine per plane.
	/// </summary>
	private int[] positions = {0, 1, 2, 3, 4, 5, 6, 7, 8};
	
	/// <summary>
	/// The six planes covered by bulk seeding; with nine slots each, it plants 54 seeds.
	/// </summary>
	PlanePosition[] planePositions = {
		PlanePosition.Top,
		PlanePosition.Bottom,
		PlanePosition.Left,
		PlanePosition.Right,
		PlanePosition.LeftBack,
		PlanePosition.RightBack};
	
	public virtual void PutVegitableOnTopPlaneAt (CharacterType type, ushort pos)
	{
		GameObject vegetableObject = vegetableFactory.Generate(type);
		Vegetable vege = vegetableObject.GetComponent(typeof(Vegetable)) as Vegetable;
		EvolutionManager evolutionManager = vegetableObject.GetComponent(typeof(EvolutionManager)) as EvolutionManager;
		
		GameObject upperPlaneGO = planetCore.GetUpperPlane();
		CubePlane plane = upperPlaneGO.GetComponent(typeof(CubePlane)) as CubePlane;
		VegetableAttitudeDetector attitudeDetector = upperPlaneGO.GetComponent(typeof(VegetableAttitudeDetector)) as VegetableAttitudeDetector;
		
		vege.SetReferencePlane(attitudeDetector);
		
		// The object is parented before its position is set, so the slot vector is taken relative
		// to the planet core.
		vege.transform.parent = planetCoreTransform;
		
		Vector3 position = plane.GetPositionVectorByIndex(pos);

		vege.transform.localPosition = position;
		vege.transform.localScale = Vector3.one;
		
		// Writing Adult straight into the status means EvolutionManager's Seed and Child
		// promotions never fire for this vegetable.
		evolutionManager.status = EvolutionStatus.Adult;
	}

	public virtual void PutVegetableOnDefaultPlaneAt (CharacterType type, PlanePosition defaultPlanePosition, ushort pos)
	{
		GameObject vegetableObject = vegetableFactory.Generate(type);
		Vegetable vege = vegetableObject.GetComponent(typeof(Vegetable)) as Vegetable;
		EvolutionManager evolutionManager = vegetableObject.GetComponent(typeof(EvolutionManager)) as EvolutionManager;
		
		GameObject planeObject = planetCore.GetPlaneByDefaultPosition(defaultPlanePosition);
		CubePlane plane = planeObject.GetComponent(typeof(CubePlane)) as CubePlane;
		VegetableAttitudeDetector attitudeDetector = planeObject.GetComponent(typeof(VegetableAttitudeDetector)) as VegetableAttitudeDetector;
		
		vege.SetReferencePlane(attitudeDetector);
		
		vege.transform.parent = planetCoreTransform;
		
		Vector3 position = plane.GetPositionVectorByIndex(pos);

		vege.transform.localPosition = position;
		vege.transform.localScale = Vector3.one;
		
		evolutionManager.status = EvolutionStatus.Adult;
	}

	public virtual void PutVegetableSeedAtAllPositions (bool noPenalty)
	{
		foreach(PlanePosition planePos in planePositions)
		{
			foreach(int pos in positions)
			{
				GameObject vegetableObject = vegetableFactory.GenerateSeed();
				Vegetable vege = vegetableObject.GetComponent(typeof(Vegetable)) as Vegetable;
				
				GameObject planeObject = planetCore.GetPlaneByDefaultPosition(planePos);
				CubePlane plane = planeObject.GetComponent(typeof(CubePlane)) as CubePlane;
				VegetableAttitudeDetector attitudeDetector = planeObject.GetComponent(typeof(VegetableAttitudeDetector)) as VegetableAttitudeDetector;
				
				vege.SetReferencePlane(attitudeDetector);
				
				vege.transform.parent = planetCoreTransform;
				
				Vector3 position = plane.GetPositionVectorByIndex((ushort)pos);
				
				vege.transform.localPosition = position;
				vege.transform.localScale = Vector3.one;
				
				// Every seed gets the same noPenalty flag.
				vege.StartNaturalGeneration(noPenalty);
			}
		}
	}
	
	public virtual void Main ()
	{
	}
}
