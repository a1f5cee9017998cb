/*
 * Serves as the hub of the rotating cube. It holds the six face objects, finds the seeder, rainbow
 * and glow objects by tag on Awake, and answers face queries by reading each face's CubePlane.
 * Scene-wide actions go out through BroadcastMessage or by finding tagged objects. Item slots are
 * fixed nine-point tables per face, chosen by each face's default position.
 */
using UnityEngine;

[System.Serializable]
public class PlanetCore : MonoBehaviour
{
	public GameObject[] planes;
	
	public VegetableSeeder vegetableSeeder;
	private GameObject cube;
	private Rainbow rainbow;
	private GlowPlane glowPlane;
	
	public void Awake()
	{
		// Awake needs objects tagged VegetableFactory, Rainbow and GlowPlane; if one is missing,
		// its lookup is null and the GetComponent call on it throws.
		var seederObject = GameObject.FindWithTag ("VegetableFactory");
		vegetableSeeder = seederObject.GetComponent(typeof(VegetableSeeder)) as VegetableSeeder;	

		var rainbowObject = GameObject.FindWithTag ("Rainbow");
		rainbow = rainbowObject.GetComponent(typeof(Rainbow)) as Rainbow;

		var glowPlaneObject = GameObject.FindWithTag ("GlowPlane");
		glowPlane = glowPlaneObject.GetComponent(typeof(GlowPlane)) as GlowPlane;
	}
		
	public void ResetState ()
	{
		transform.localRotation = Quaternion.identity;
		var animationController = GetComponent(typeof(PlanetAnimationController)) as PlanetAnimationController;
		animationController.ResetState ();
	}

	public void ForceEvolveToAdultTop () {
		// DontRequireReceiver lets children without a VegetableForceEvolveToAdultTop handler
		// ignore the message instead of raising an error.
		BroadcastMessage ("VegetableForceEvolveToAdultTop", null, SendMessageOptions.DontRequireReceiver);
		rainbow.show ();
		
		glowPlane.show (gameObject);
	}

	public void DestroyAllVegitables () {
		// Searches the whole scene rather than only this object's children, so every object tagged
		// Vegetable or VegetableInstance is destroyed.
		GameObject[] vegetables = GameObject.FindGameObjectsWithTag ("Vegetable");
		foreach (GameObject go in vegetables) {
			Destroy (go);
		}
		var instances = GameObject.FindGameObjectsWithTag ("VegetableInstance");
		foreach (GameObject go in instances) {
			Destroy (go);
		}
	}

	public void SeedAllPositions () {
		// Defaults noPenalty to false.
		SeedAllPositions (false);
	}
	
	public void SeedAllPositions (bool noPenalty) {
		vegetableSeeder.PutVegetableSeedAtAllPositions (noPenalty);
	}

	public void BeInvisibleRecursively () {
		// Without options, BroadcastMessage requires a receiver, so Unity reports an error if no
		// child handles BeInvisible.
		BroadcastMessage ("BeInvisible");
	}

	public void BeVisibleRecursively () {
		BroadcastMessage ("BeVisible");
	}


	public void SetCube (GameObject cube) {
		// Only one cube is kept: a previously set cube is destroyed before the new one is parented
		// under this object.
		if (this.cube != null) {
			Destroy (this.cube);
		}
		this.cube = cube;
		cube.transform.parent = this.gameObject.transform;	
	}

	public GameObject GetUpperPlane () {
		// Returns the first face whose CubePlane reports Top as its current position, or null if
		// none does.
		for (var i = 0; i < planes.Length; i++) {
			var plane = planes[i].GetComponent(typeof(CubePlane)) as CubePlane;
			if(plane.IsUpper()) return planes[i];
		}
		return null;
	}

	public void EnableAllPlanes () {
		for (var i = 0; i < planes.Length; i++) {
			var plane = planes[i].GetComponent(typeof(CubePlane)) as CubePlane;
			// Enabling a CubePlane lets its Update run again, so its orientation state follows the
			// rotation.
			plane.enabled = true;
		}
	}

	public GameObject GetPlaneByDefaultPosition (PlanePosition defaultPosition) {
		for (var i = 0; i < planes.Length; i++) {
			var plane = planes[i].GetComponent(typeof(CubePlane)) as CubePlane;
			if(plane.defaultPosition == defaultPosition) return planes[i];
		}
		return null;
	}

	/// <summary>
	/// Each table is a 3x3 grid with spacing 2, lying 3 units out along the face's axis. Index 0 is
	/// the (-2, -2) corner, indices run row by row, and index 4 is the centre.
	/// </summary>
	public Vector3[] vegitablePositionPlaceholderTop = new Vector3[] {
		
		new Vector3( -2, 3,-2 ),new Vector3(  0, 3,-2 ),new Vector3(  2, 3,-2 ),
		new Vector3( -2, 3, 0 ),new Vector3(  0, 3,0)  ,new Vector3(  2, 3, 0 ),
		new Vector3( -2, 3, 2 ),new Vector3(  0, 3, 2 ),new Vector3(  2, 3, 2 ),
	};
	public Vector3[] vegitablePositionPlaceholderBottom = new Vector3[] {

		new Vector3( -2, -3, -2 ),new Vector3(  0, -3, -2 ),new Vector3(  2, -3, -2 ),
		new Vector3( -2, -3,  0 ),new Vector3(  0, -3,  0 ),new Vector3(  2, -3 , 0 ),
		new Vector3( -2, -3,  2 ),new Vector3(  0, -3,  2 ),new Vector3(  2, -3,  2 ),
	};
	/// <summary>
	/// Left lies on +x and Right on +z, matching the LEFT and RIGHT axes in PlaneContext.
	/// </summary>
	public Vector3[] vegitablePositionPlaceholderLeft = new Vector3[] {
		
		new Vector3( 3,  -2, -2 ),new Vector3( 3,   0, -2 ),new Vector3( 3,  2, -2 ),
		new Vector3( 3,  -2,  0 ),new Vector3( 3,   0,  0 ),new Vector3( 3,  2 , 0 ),
		new Vector3( 3,  -2,  2 ),new Vector3( 3,   0,  2 ),new Vector3( 3,  2,  2 ),
	};
	public Vector3[] vegitablePositionPlaceholderRightBack = new Vector3[] {

		new Vector3( -3, -2, -2 ),new Vector3( -3,  0, -2 ),new Vector3( -3,  2, -2 ),
		new Vector3( -3, -2,  0 ),new Vector3( -3,  0,  0 ),new Vector3( -3,  2 , 0 ),
		new Vector3( -3, -2,  2 ),new Vector3( -3,  0,  2 ),new Vector3( -3,  2,  2 ),
	};
	public Vector3[] vegitablePositionPlaceholderRight = new Vector3[] {
		
		new Vector3( -2, -2 , 3), new Vector3(  0, -2, 3),new Vector3( 2, -2, 3),
		new Vector3( -2 , 0 , 3), new Vector3(  0,  0, 3),new Vector3( 2,  0, 3),
		new Vector3( -2 , 2 , 3), new Vector3(  0,  2, 3),new Vector3( 2,  2, 3),
		};	
		public Vector3[] vegitablePositionPlaceholderLeftBack = new Vector3[] {

		//LeftBack space
		new Vector3( -2, -2,  -3), new Vector3(  0, -2, -3),new Vector3(  2, -2, -3),
		new Vector3( -2,  0,  -3), new Vector3(  0,  0, -3),new Vector3(  2,  0, -3),
		new Vector3( -2,  2,  -3), new Vector3(  0,  2, -3),new Vector3(  2,  2, -3),
	};
	
	public Vector3 GetPositionVectorByPlaneAndIndex (CubePlane plane, ushort pos) {

		var returnValue = Vector3.zero;
		var position = plane.defaultPosition;
		
		// The table follows the face's default position, not its current one, so a slot does not
		// move with rotation. pos must be 0 to 8 or the array access throws, and an unmatched
		// position yields Vector3.zero.
		switch (position) {
			case PlanePosition.Top : returnValue = vegitablePositionPlaceholderTop[pos];break;
			case PlanePosition.Bottom : returnValue = vegitablePositionPlaceholderBottom[pos];break;			
			case PlanePosition.Right : returnValue = vegitablePositionPlaceholderRight[pos];break;
			case PlanePosition.Left : returnValue = vegitablePositionPlaceholderLeft[pos];break;
			case PlanePosition.LeftBack : returnValue = vegitablePositionPlaceholderLeftBack[pos];break;
			case PlanePosition.RightBack : returnValue = vegitablePositionPlaceholderRightBack[pos];break;
			default:break;
		}
		return returnValue;
	}

	
}
