/*
 * Stores, reads and clears the user's access credentials under four PlayerPrefs keys, and wraps
 * the Twitter.API requests with the app's consumer key and secret. GetAccessToken and
 * PostToTwitter only build enumerators: a MonoBehaviour has to run them with StartCoroutine, and
 * the result arrives later through the callback. LoadAuthInfo returns whatever SaveAuthInfo
 * stored, so a saved response with any empty field reads back as no login.
 */
using UnityEngine;
using System.Collections;

public class TwitterFeature {
	
	//////////////////////////////////////////////////////////////////////////
	// Constants
	
	// Customize these to your liking - Get them at: https://dev.twitter.com/apps
	private const string CONSUMER_KEY		= "YOUR_CONSUMER_KEY";
	private const string CONSUMER_SECRET 	= "YOUR_CONSUMER_SECRET";

	private const string PLAYER_PREFS_TWITTER_USER_ID 			= "TwitterUserID";
	private const string PLAYER_PREFS_TWITTER_USER_SCREEN_NAME 	= "TwitterUserScreenName";
	private const string PLAYER_PREFS_TWITTER_USER_TOKEN 		= "TwitterUserToken";
	private const string PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET = "TwitterUserTokenSecret";
	//////////////////////////////////////////////////////////////////////////


	public static void DeleteAuthInfo(){
		// Clearing any one of these keys is enough for LoadAuthInfo to return null; all four are
		// removed.
		PlayerPrefs.DeleteKey(PLAYER_PREFS_TWITTER_USER_ID);
		PlayerPrefs.DeleteKey(PLAYER_PREFS_TWITTER_USER_SCREEN_NAME);
		PlayerPrefs.DeleteKey(PLAYER_PREFS_TWITTER_USER_TOKEN);
		PlayerPrefs.DeleteKey(PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET);
	}

	public static void SaveAuthInfo(Twitter.AccessTokenResponse auth){
		PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_ID, auth.UserId);
		PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_SCREEN_NAME, auth.ScreenName);
		PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_TOKEN, auth.Token);
		PlayerPrefs.SetString(PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET, auth.TokenSecret);
	}

	public static Twitter.AccessTokenResponse LoadAuthInfo(){
		Twitter.AccessTokenResponse auth = new Twitter.AccessTokenResponse();
		auth.UserId 		= PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_ID);
		auth.ScreenName 	= PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_SCREEN_NAME);
		auth.Token 			= PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_TOKEN);
		auth.TokenSecret 	= PlayerPrefs.GetString(PLAYER_PREFS_TWITTER_USER_TOKEN_SECRET);

		// LoadAuthInfo returns null unless the user ID, screen name, token and token secret are all
		// non-empty.
		if(string.IsNullOrEmpty(auth.UserId) || string.IsNullOrEmpty(auth.ScreenName) || string.IsNullOrEmpty(auth.Token) || string.IsNullOrEmpty(auth.TokenSecret)){
			auth = null;
		}
		
		return auth;
	}

	/// <summary>
	/// Exchanges a username and password for an access token through xAuth; TwitterRegisterView
	/// runs it and saves the response on success.
	/// </summary>
	public static IEnumerator GetAccessToken(string username, string password, Twitter.AccessTokenCallback callback)
	{
		return Twitter.API.GetAccessTokenXAuth(CONSUMER_KEY, CONSUMER_SECRET, username, password, callback);
	}

	/// <summary>
	/// Returns null instead of an enumerator when auth is null; TwitterPostView starts it only
	/// after LoadAuthInfo has returned credentials.
	/// </summary>
	public static IEnumerator PostToTwitter(string tweet, Twitter.AccessTokenResponse auth, Twitter.PostTweetCallback callback)
	{
		if(auth != null){
			return Twitter.API.PostTweet(tweet, CONSUMER_KEY, CONSUMER_SECRET, auth, callback);
		}
		return null;
	}
}
