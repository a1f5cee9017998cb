/*
 * A component that ties a vegetable slot to its swappable instance: it wires attitude, evolution
 * and player-status callbacks, and turns clicks and stretches into picking, flying and scoring.
 * Awake registers the callbacks and creates a hidden smoke child, and SetInstance rebinds the
 * per-instance components. Each frame, Update starts a stretch when the top instance is clicked
 * while the planet isn't rotating. It also clears the drag status on release and requests
 * regeneration while no instance exists. The stretch callbacks then take over: over-scale flies
 * the piece away and shows the score, disable restarts the spring, and cancel resumes the idle
 * animation. PreEvolution and PostEvolution wrap evolution with scale and smoke effects.
 */
using UnityEngine;
using System;

[Serializable]
public class Vegetable : MonoBehaviour
{
    public VegetableStatus status = VegetableStatus.idle;
    private GameObject instance;

    private VegetableAttitude attitude;
    private Stretchable stretchable;
    private Springable springable;
    private EvolutionManager evolutionManager;
    private ScaleAnimation scaleAnimation;
    private CapsuleCollider capsuleCollider;
    public VegetableFactory factory;
    private PlayerStatusManager playerStatus;
    private FlipAnimationController flipAnimation;

    public GameObject smokePrefab;
    private GameObject smoke;
    private FlipAnimationController smokeAnimation;
    
    private VegetablePosition vegetablePosition;
    private ShowFuki showFuki;
    private VegetableVoice voice;
    private DisappearPoint disappearPoint;
    public bool gamePaused;

    /// <summary>
    /// Requires objects tagged VegetableFactory and DisappearPoint, an object at /PlayerStatus, and
    /// VegetableAttitude and EvolutionManager components on this object, since each lookup is
    /// dereferenced at once. The final BeIdle resets the shared player status every time a
    /// vegetable wakes.
    /// </summary>
    public void Awake() {
        GameObject factoryObject = GameObject.FindWithTag("VegetableFactory");
        factory = factoryObject.GetComponent (typeof(VegetableFactory)) as VegetableFactory;

        attitude = gameObject.GetComponent (typeof(VegetableAttitude)) as VegetableAttitude;
        attitude.SetOnPositionChanged (new CallableDelegate(new Action<VegetablePosition, VegetablePosition>(OnVegetablePositionChanged)));
        attitude.SetPreBeFront(new CallableDelegate(new Action(PreBeFront)));
        attitude.SetPostBeBack (new CallableDelegate(new Action(PostBeBack)));

        evolutionManager = gameObject.GetComponent (typeof(EvolutionManager)) as EvolutionManager;

        playerStatus = GameObject.Find("/PlayerStatus").GetComponent(typeof(PlayerStatusManager)) as PlayerStatusManager;
        playerStatus.AddOnStatusChanged (new CallableDelegate(new Action<PlayerStatus>(OnPlayerStatusChanged)));

        // The smoke is parented first, so Translate moves it along its own axes, 0.6 down and 0.75
        // forward. It stays hidden until Smoke shows it, and PostSmoke hides it once the animation
        // finishes.
        smoke = (GameObject)Instantiate (smokePrefab);
        smokeAnimation = smoke.GetComponent(typeof(FlipAnimationController)) as FlipAnimationController;
        smoke.transform.parent = transform;
        smoke.transform.Translate (0, -0.6f, 0.75f);
        smoke.renderer.enabled = false;
        smokeAnimation.AddPostAnimationPlayed(new CallableDelegate(new Action(PostSmoke)));
        disappearPoint = GameObject.FindWithTag ("DisappearPoint").GetComponent (typeof(DisappearPoint)) as DisappearPoint;

        playerStatus.BeIdle ();
    }

    public void OnDestroy() {
        // A new wrapper of the same method equals the registered one, so this detaches it.
        playerStatus.RemoveOnStatusChanged (new CallableDelegate(new Action<PlayerStatus>(OnPlayerStatusChanged)));
    }

    public void PostSmoke() {
        smoke.renderer.enabled = false;
    }

    public void OnGamePlayPaused() {
        gamePaused = true;
    }
    
    public void OnGamePlayResumed() {
        gamePaused = false;
    }

    /// <summary>
    /// Does nothing unless this vegetable faces the top.
    /// </summary>
    public void VegetableForceEvolveToAdultTop() {
        if (vegetablePosition == VegetablePosition.Top)
            evolutionManager.ForceEvolveToAdult ();
    }

    public void Smoke() {
        if (smokeAnimation != null) {
            smoke.renderer.enabled = true;
            smokeAnimation.Play();
        }
    }

    /// <summary>
    /// VegetableAttitude calls this when the position goes from Back to Front or Top. The idle flip
    /// loop restarts only on the top face.
    /// </summary>
    public void PreBeFront() {
        if (instance != null && instance.renderer != null)
            instance.gameObject.renderer.enabled = true;
        if (flipAnimation != null && vegetablePosition == VegetablePosition.Top) {
            flipAnimation.enabled = true;
            flipAnimation.StartCoroutine(flipAnimation.PlayLoopRandomInterval());
        }
        
    }

    public void PostBeBack() {
        if (instance != null && instance.renderer != null)
            instance.gameObject.renderer.enabled = false;
        if(flipAnimation!=null)
            flipAnimation.GracefulStop();
    }

    /// <summary>
    /// vegetablePosition is stored here because PreBeFront and VegetableForceEvolveToAdultTop check
    /// it. Off the top the manager is turned off unless the vegetable is a Child, so a Child keeps
    /// evolving while hidden.
    /// </summary>
    public void OnVegetablePositionChanged(VegetablePosition prev, VegetablePosition curr) {
        vegetablePosition = curr;
        if (curr == VegetablePosition.Top) {
            if(evolutionManager.GetStatus () != EvolutionStatus.Adult)
                evolutionManager.enabled = true;
        } else {
            if (evolutionManager.GetStatus () != EvolutionStatus.Child)
                evolutionManager.enabled = false;
            
            if(flipAnimation!=null)
                flipAnimation.GracefulStop();
        }
    }

    public void OnPlayerStatusChanged(PlayerStatus newStatus) {
        if (newStatus == PlayerStatus.PlanetRotating && attitude != null)
            attitude.enabled = true;
    }

    /// <summary>
    /// The previous instance is destroyed before the new one is adopted. Every per-instance
    /// reference is replaced, and any missing component leaves null. The stretch callbacks are
    /// registered only when a Stretchable exists.
    /// </summary>
    public void SetInstance(GameObject instance) {
        Destroy (this.instance);

        this.instance = instance;
        
		capsuleCollider = instance.GetComponent (typeof(CapsuleCollider)) as CapsuleCollider;
        stretchable = instance.GetComponent (typeof(Stretchable)) as Stretchable;
        if(stretchable != null) {
			stretchable.SetOverScaleCallback(new CallableDelegate(new Action(WhenOverScale)));
            stretchable.SetDisabledCallback(new CallableDelegate(new Action(WhenStretchDisabled)));
			stretchable.SetCanceledCallback(new CallableDelegate(new Action(OnStretchCanceled)));
		}
        springable = instance.GetComponent (typeof(Springable)) as Springable;
        flipAnimation = instance.GetComponent(typeof(FlipAnimationController)) as FlipAnimationController;
        scaleAnimation = instance.GetComponent(typeof(ScaleAnimation)) as ScaleAnimation;
        showFuki = instance.GetComponent(typeof(ShowFuki)) as ShowFuki;
        voice = instance.GetComponent(typeof(VegetableVoice)) as VegetableVoice;
	}
    
    /// <summary>
    /// With a scale animation, callback runs after the scale-down and Smoke is handed to ScaleDown.
    /// Without one, callback is invoked at once with no arguments.
    /// </summary>
    public void PreEvolution(Boo.Lang.ICallable callback) {
        if (scaleAnimation != null) {
            scaleAnimation.AddPostScaleDown(callback);
            scaleAnimation.ScaleDown(new CallableDelegate(new Action(Smoke)));
        } else if (callback != null)
			callback.Call(new object[0]);
	}
    
    /// <summary>
    /// While the manager reports Evolving, the grow uses VegeScaleUp plus smoke; otherwise it uses
    /// the plain ScaleUp. The callback is queued for after the scale-up, or called directly when
    /// there is no scale animation.
    /// </summary>
    public void PostEvolution(Boo.Lang.ICallable callback) {
        if (flipAnimation != null)
			flipAnimation.StartCoroutine(flipAnimation.PlayLoopRandomInterval());
        if (scaleAnimation != null) {
            if (callback != null)
                scaleAnimation.AddPostScaleUp(callback);
            if (evolutionManager.GetStatus () != EvolutionStatus.Evolving)
                scaleAnimation.ScaleUp();
            else {
                scaleAnimation.VegeScaleUp ();
                Smoke ();
            }
		} else if (callback != null)
			callback.Call(new object[0]);
	}
    
    public void DestroyInstance() {
		Destroy (instance);
	}
    
    /// <summary>
    /// Only the instance's capsule collider is tested, up to 100 units from the camera. The result
    /// is false when the instance has no collider.
    /// </summary>
    public bool IsHitMouse() {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit ();
		return capsuleCollider != null ? capsuleCollider.Raycast (ray, out hit, 100f) : false;
	}
    
    public bool IsHitTouch(Touch touch) {
        Ray ray = Camera.main.ScreenPointToRay (touch.position);
        RaycastHit hit = new RaycastHit ();
		return capsuleCollider != null ? capsuleCollider.Raycast (ray, out hit, 100f) : false;
	}

    public bool IsTop() {
		return attitude.GetPos() == VegetablePosition.Top;
	}

    public void SetReferencePlane(VegetableAttitudeDetector plane) {
		attitude.SetReferencePlane (plane);
	}

    public void StartNaturalGeneration() { StartNaturalGeneration (false); }
    public void StartNaturalGeneration(bool noPenalty) {
		evolutionManager.StartNaturalGeneration (noPenalty);
	}
    
    public bool IsRotating() {
        return playerStatus.IsRotating ();
    }
    
    /// <summary>
    /// The order is pick check, then release check, then regeneration check. Nothing runs while
    /// paused.
    /// </summary>
    public void Update() {
        if (gamePaused)
            return;
        // A pick needs all six conditions, so an instance lacking Stretchable or Springable can
        // never be picked.
        if (IsTop ()
            && !playerStatus.IsRotating ()
            && Input.GetMouseButtonDown (0)
            && IsHitMouse ()
            && stretchable != null
            && springable != null) {
            if (showFuki != null)
                showFuki.Show ();
            stretchable.StartStretch ();
            springable.StopSpring ();
            if(flipAnimation!=null)
                flipAnimation.GracefulStop();
            if (voice != null)
                voice.OnTouched ();
            playerStatus.BePicking();
        }
		// On release, status returns to idle unless it is flying. For example, dragged becomes
		// idle, but flying is kept until the instance disappears and the check below resets it.
		if (status != VegetableStatus.idle || !playerStatus.IsIdle ())
			if (Input.GetMouseButtonUp (0)
			    && status != VegetableStatus.flying) {
				status = VegetableStatus.idle;
                if(showFuki != null)
                    showFuki.Hide ();
			}
		// Once the instance is gone, for example after flying away, a new one is generated after the
		// penalty wait.
		if (instance == null) {
			// This repeats every frame until SetInstance supplies a new instance.
			evolutionManager.StartNaturalGeneration (false);
			status = VegetableStatus.idle;
		}
    }

    /// <summary>
    /// Reached when a stretch passes its limit. The piece flies away and its character type goes to
    /// the disappear point, whose result picks the score display: NG shows no score, a combo count
    /// of 0 shows only the unit score, and any other count shows both. For example, unitScore 100
    /// with combo 0 calls showScoreEffect(gameObject, 100). The checked casts throw
    /// OverflowException above 65535.
    /// </summary>
    public void WhenOverScale() {
        status = VegetableStatus.flying;
        Flyable flyable = instance.GetComponent (typeof(Flyable)) as Flyable;
        flyable.FlyAway ();
        VegetableInstanceBehaviour behaviour = instance.GetComponent(typeof(VegetableInstanceBehaviour)) as VegetableInstanceBehaviour;
        VegetableGetResultData result = disappearPoint.VegetablePulledOut (behaviour.GetCharacterType ());
        uint comboCount = result.comboCount;
        bool isNG = result.isNG;
        uint unitScore = behaviour.GetUnitScore ();
        ScoreViewManerger scoreView = GameObject.Find ("/ScoreViewManerger").GetComponent (typeof(ScoreViewManerger)) as ScoreViewManerger;
        if (isNG)
                scoreView.showScoreEffect (gameObject);
        else if (comboCount == 0)
            scoreView.showScoreEffect (gameObject, checked((ushort)unitScore));
        else
            scoreView.showScoreEffect (gameObject, checked((ushort)unitScore), checked((ushort)comboCount));
        playerStatus.BeIdle ();
        if (showFuki != null)
            showFuki.Hide ();
        if (voice != null)
            voice.OnPulled ();
    }

    /// <summary>
    /// The player returns to idle only when a spring exists to take over.
    /// </summary>
    public void WhenStretchDisabled() {
        if (springable != null) {
			springable.StartSpring();
            playerStatus.BeIdle();
		}
    }

	public CharacterType GetAdultType() {
		return evolutionManager.GetAdultVegetableType ();
	}

	/// <summary>
	/// Undoes the pick: the idle flip loop resumes, the player becomes idle again and the speech
	/// balloon hides.
	/// </summary>
	public void OnStretchCanceled() {
		if(flipAnimation!=null)
			flipAnimation.StartCoroutine(flipAnimation.PlayLoopRandomInterval());
		playerStatus.BeIdle();
		if(showFuki!=null)
			showFuki.Hide ();
	}
}
