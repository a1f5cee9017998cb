/*
 * Drives one vegetable through its growth stages on a timer. StartNaturalGeneration sets
 * WaitForSeed and starts the NaturalGeneration coroutine. That coroutine picks a growth time and
 * an adult type, waits out the penalty, and then swaps in a seed model. Update then adds frame
 * time to elapsedTimeSum, promotes Seed to Child at the random timeToGrowIn, and promotes Child to
 * Adult at timeToEvolute. Model swaps go through the sibling Vegetable and the tagged factory
 * object's VegetableFactory. The adult swap holds Evolving while Vegetable.PreEvolution runs,
 * until its callback fires.
 */
using UnityEngine;

using System.Collections;

[System.Serializable]
public class EvolutionManager : MonoBehaviour
{
	public float timeToEvolute; // in secs
	public float penaltyTime;
	
	private float currentPenaltyTime;
	private float timeToGrowIn;
	private float minSpanToEvolute;
	
	public float elapsedTimeSum; // in secs
	public CharacterType typeToBeAdult;
	
	public Vegetable vegetable;
	
	public EvolutionStatus status;
	
	private VegetableFactory factory;
	private VegetableAppearTypeManager appearTypeManager;
	
	public bool gamePaused;
	
	public EvolutionManager()
	{
		penaltyTime = 10.0f;
		minSpanToEvolute = 3.0f;
		status = EvolutionStatus.Nothing;
	}
	
	public virtual void Awake ()
	{
		vegetable = GetComponent(typeof(Vegetable)) as Vegetable;
		
		GameObject factoryObject = GameObject.FindWithTag("VegetableFactory");
		factory = factoryObject.GetComponent(typeof(VegetableFactory)) as VegetableFactory;
		appearTypeManager = factoryObject.GetComponent(typeof(VegetableAppearTypeManager)) as VegetableAppearTypeManager;
		
		currentPenaltyTime = penaltyTime;
	}

	public virtual void OnGamePlayPaused ()
	{
		gamePaused = true;
	}
	
	public virtual void OnGamePlayResumed ()
	{
		gamePaused = false;
	}

	public virtual void SetTimeToEvolute (float timeToEvolute)
	{
		this.timeToEvolute = timeToEvolute;
		// The child stage falls at a random point that leaves at least minSpanToEvolute before
		// adulthood; with timeToEvolute 20 it lands between 0 and 17 seconds.
		timeToGrowIn = Random.Range(0, this.timeToEvolute - minSpanToEvolute);
	}
	
	public virtual EvolutionStatus GetStatus ()
	{
		return status;
	}

	public virtual void StartNaturalGeneration ()
	{
		StartNaturalGeneration(false);
	}
	
	public virtual void StartNaturalGeneration (bool noPenalty)
	{
		// This guard keeps a second coroutine from starting while one already waits for the seed;
		// noPenalty makes that wait zero seconds.
		if(status != EvolutionStatus.WaitForSeed)
		{
			if(noPenalty)  currentPenaltyTime = 0;
			else currentPenaltyTime = penaltyTime;

			status = EvolutionStatus.WaitForSeed;
			StartCoroutine(NaturalGeneration());
		}
	}
	
	public virtual IEnumerator NaturalGeneration ()
	{
		// The cast drops any fraction, so 12.7 becomes 12 seconds.
		ushort timeToBeAdult = (ushort)VegetableParameters.GetTimeToBeAdult();
		
		SetTimeToEvolute(timeToBeAdult);
		typeToBeAdult = appearTypeManager.GetTypeToBeAdult();
		
		yield return new WaitForSeconds(currentPenaltyTime);
		
		// The status is checked again after the wait because it may have changed meanwhile, and
		// then no seed is made.
		if(status == EvolutionStatus.WaitForSeed)
			GenerateSeed();
	}

	public virtual void Update ()
	{
		if(gamePaused) return;
		
		// count elapsed time...
		if(status < EvolutionStatus.Adult
			&& status != EvolutionStatus.Evolving)
		{
			elapsedTimeSum += Time.deltaTime;
		}
	
		// check evolution eligibility...
		if(status == EvolutionStatus.Seed
			&& elapsedTimeSum >= timeToGrowIn
			&& status != EvolutionStatus.Evolving)
		{
			EvolveToChild();
		}
		
		if(status == EvolutionStatus.Child
			&& elapsedTimeSum >= timeToEvolute
			&& status != EvolutionStatus.Evolving)
		{
			EvolveToAdult();
		}
	}
	
	private void GenerateSeed ()
	{
		vegetable.DestroyInstance();
		// The timer is reset before the callback so the seed's growth time counts from zero.
		elapsedTimeSum = 0;
		vegetable.PreEvolution(new ActionCallable(GenerateSeedInner));
	}
	
	private void GenerateSeedInner ()
	{
		factory.GenerateInstance(vegetable.gameObject, CharacterType.Seed);
		status = EvolutionStatus.Seed;
	}
	
	private void EvolveToChild ()
	{
		vegetable.DestroyInstance();
		factory.GenerateInstance(vegetable.gameObject, CharacterType.Tane);
		vegetable.PostEvolution(null);
		
		status = EvolutionStatus.Child;
	}
	
	private void EvolveToAdult ()	
	{
		// Evolving stops both the time counting and the promotion checks in Update until
		// EvolveToAdultInner sets Adult.
		status = EvolutionStatus.Evolving;
		vegetable.PreEvolution(new ActionCallable(EvolveToAdultInner));
	}
	
	public virtual void ForceEvolveToAdult ()
	{
		if(status != EvolutionStatus.Adult && status != EvolutionStatus.Evolving)
		{
			status = EvolutionStatus.Child;
			// Setting the elapsed time to the threshold makes the next unpaused Update call
			// EvolveToAdult.
			elapsedTimeSum = timeToEvolute;
		}
	}
	
	private void EvolveToAdultInner ()
	{
		vegetable.DestroyInstance();
		
		factory.GenerateInstance(vegetable.gameObject, typeToBeAdult);
		vegetable.PostEvolution(null);
		
		status = EvolutionStatus.Adult;
	}


	public virtual CharacterType GetAdultVegetableType ()
	{
		return typeToBeAdult;
	}
	
	public virtual void Main ()
	{
	}
}
