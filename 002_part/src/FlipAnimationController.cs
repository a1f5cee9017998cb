/*
 * Plays a sprite-sheet flip animation by turning elapsed time into a frame index and writing that
 * frame's texture offset, taken from the TextureClipper on the same object, onto the renderer's
 * material every Update. Play marks the animation as running. Update then accumulates time until
 * the index reaches the frame count, resets to Idle, calls every registered post-play callback,
 * and disables itself if GracefulStop was requested. Cancel takes effect on the next Update, which
 * resets and disables. PlayLoopRandomInterval starts a coroutine that replays after random waits
 * for as long as the play mode stays LoopRandomInterval.
 */
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;
using Array = UnityScript.Lang.Array;
	
[Serializable]
public class FlipAnimationController : MonoBehaviour{
	public float animationSpeed = 1;
	public Vector2 randomIntervalRange = Vector2.one;
	public FlipAnimationPlayMode playMode = FlipAnimationPlayMode.Normal;
	
	private ushort animationFrameLength;
	private ushort currentUnitIndex;
	private float sumTime;
    private FlipAnimationStatus currentStatus = FlipAnimationStatus.Idle;
    /// <summary>
    /// Callbacks run each time a play reaches its last frame; they stay registered until
    /// ClearPostAnimationPlayed.
    /// </summary>
    private Array postAnimationPlayeds = new Array();
    private bool graceful;
    
    private TextureClipper textureClipper;
    
    public bool gamePaused;

    public virtual void AddPostAnimationPlayed(ICallable func)
    {
        postAnimationPlayeds.Add(func);
    }

    public virtual void ClearPostAnimationPlayed()
    {
        postAnimationPlayeds.Clear();
    }


    public virtual void Awake()
    {
        textureClipper = gameObject.GetComponent(typeof(TextureClipper)) as TextureClipper;
        if (textureClipper == null)
        {
            Debug.Log("No TextureClipper Assigned!! disabled this behaviour.");
            enabled = false;
        }
        else
        {
            // Number of frames in one run; the frame index is compared against it to detect the
            // end of a run.
            animationFrameLength = (ushort) textureClipper.totalCount;
        }
    }

    public virtual void OnGamePlayPaused()
    {
        gamePaused = true;
    }

    public virtual void OnGamePlayResumed()
    {
        gamePaused = false;
    }

    public virtual IEnumerator PlayLoopRandomInterval()
    {
        // The mode check keeps a second loop coroutine from starting while one is already running.
        if (playMode != FlipAnimationPlayMode.LoopRandomInterval)
        {
            playMode = FlipAnimationPlayMode.LoopRandomInterval;
            yield return StartCoroutine(LoopRandomInterval());
        }
    }

    private IEnumerator LoopRandomInterval()
    {
        while (playMode == FlipAnimationPlayMode.LoopRandomInterval)
        {
            // Each wait is a fresh random value between x and y seconds; with the default (1,1)
            // every wait is 1 second.
            float interval = UnityEngine.Random.Range(randomIntervalRange.x , randomIntervalRange.y);
            yield return new WaitForSeconds(interval);
            // A play that is still running is not restarted; the loop just waits again.
            if (currentStatus == FlipAnimationStatus.Idle)
            {
                // Re-enabling is required because a graceful finish or a cancel disables the
                // behaviour, and Update would not run otherwise.
                enabled = true;
                Play();
            }
        }
    }

    public virtual void GracefulStop()
    {
        playMode = FlipAnimationPlayMode.Normal;
        graceful = true;
    }

    public virtual void Play()
    {
        currentStatus = FlipAnimationStatus.Playing;
    }

    public virtual void Cancel()
    {
        currentStatus = FlipAnimationStatus.Canceled;
    }
    public virtual void Pause()
    {

    }
	
	public virtual void Update () {
	
        if (currentStatus == FlipAnimationStatus.Playing)
        {
            // animationSpeed is the length of one run in seconds: with 8 frames and animationSpeed
            // 2, sumTime 1 gives progress 0.5 and index round(4) = 4.
            float progress = sumTime / animationSpeed;
            currentUnitIndex = (ushort)Mathf.Round(animationFrameLength * progress);
            // Because of rounding, the run ends slightly before animationSpeed: with 8 frames over
            // 2 seconds, sumTime 1.875 gives 7.5, which rounds to 8 and ends the run.
            if (currentUnitIndex >= animationFrameLength)
            {
                sumTime = 0;
                currentUnitIndex = 0;
                currentStatus = FlipAnimationStatus.Idle;
                if (postAnimationPlayeds != null)
                {
                    // Each stored entry is coerced to ICallable if needed and called with no
                    // arguments.
                    IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(postAnimationPlayeds);
                    while (enumerator.MoveNext())
                    {
                        object item = enumerator.Current;
                        if (!(item is ICallable)) item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(ICallable));
                        ICallable func = (ICallable)item;
                        func.Call(new object[] {});
                        UnityScript.Lang.UnityRuntimeServices.Update(enumerator, item);
                    }
                }

                // GracefulStop lets the current run finish, then disables once; the flag is
                // cleared so later plays are not affected.
                if (graceful)
                {
                    enabled = false;
                    graceful = false;
                }
            }
            // Time only accumulates while not paused, so pausing freezes the frame in place; a
            // finished run leaves it at zero for the next.
            else if (!gamePaused) sumTime += Time.deltaTime;  
        }
        else if (currentStatus == FlipAnimationStatus.Canceled)
        {
            // Cancel jumps straight back to frame 0 and disables, without firing the post-play
            // callbacks.
            sumTime = 0;
            currentUnitIndex = 0;
            currentStatus = FlipAnimationStatus.Idle;
            enabled = false;
        }
	
		// Runs in every state, so an idle animation keeps showing the frame at the current index,
		// which is 0 after a finished or cancelled run.
		Vector2 offset = textureClipper.GetOffsetByIndex(currentUnitIndex);

        // The material is written only when the offset actually changes.
        if (offset != renderer.material.mainTextureOffset)
        {
	        renderer.material.mainTextureOffset = offset;
        }
	}
    public virtual void Main()
    {
        
        
    }
}
