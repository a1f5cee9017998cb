/*
 * Bundles the tweet text with the hooks the Twitter views call on success, cancel and error, and
 * before and after a request. It is passed by reference, so reassigning a hook changes it for
 * every holder.
 */
using UnityEngine;

public delegate void OnSuccess(TwitterModuleInfo info);
public delegate void OnCanceled(TwitterModuleInfo info);
public delegate void OnChange();

public class TwitterModuleInfo {

	public TwitterModuleInfo(string tweet, OnSuccess success, OnCanceled canceled, OnCanceled error, OnChange prePost, OnChange postPost){
		this.tweet 		= tweet;
		this.success 	= success;
		this.canceled 	= canceled;
		this.error 		= error;
		this.prePost 	= prePost;
		this.postPost 	= postPost;
	}

	/// <summary>
	/// Leaves prePost and postPost null; the views check for null before calling them.
	/// </summary>
	public TwitterModuleInfo(string tweet, OnSuccess success, OnCanceled canceled, OnCanceled error){
		this.tweet 		= tweet;
		this.success 	= success;
		this.canceled 	= canceled;
		this.error 		= error;
	}

	public TwitterModuleInfo(){
	}

	public string tweet { get; set; }
	public OnSuccess success { get; set; }
	public OnCanceled canceled { get; set; }
	public OnCanceled error { get; set; }
	public OnChange prePost { get; set; }
	public OnChange postPost { get; set; }

	/// <summary>
	/// Shallow copy: a new object that shares the same delegates, so later reassignments on the
	/// original do not reach it.
	/// </summary>
	public TwitterModuleInfo Clone(){
		return new TwitterModuleInfo() { tweet = tweet,
										success = success, 
										canceled = canceled,
										error = error,
										prePost = prePost,
										postPost = postPost
		};
	}
}
