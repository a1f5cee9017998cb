// Stand-in for the Twitter sign-in and posting service (no network here): it answers a frame later, like a web request, from local rules.
using System;
using System.Collections;

namespace Twitter {
	public class AccessTokenResponse {
		public string Token;
		public string TokenSecret;
		public string UserId;
		public string ScreenName;
	}

	public class RequestTokenResponse { }

	public static class API {
		// Any non-empty user name and password sign in; the id and token pair are derived from the name.
		public static IEnumerator GetAccessTokenXAuth(string consumerKey, string consumerSecret, string userName, string password, AccessTokenCallback callback) {
			yield return null;
			if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password)) {
				callback(false, null);
				yield break;
			}
			uint hash = 2166136261;
			foreach (char c in userName) hash = (hash ^ c) * 16777619;
			AccessTokenResponse response = new AccessTokenResponse();
			response.ScreenName = userName;
			response.UserId = hash.ToString();
			response.Token = "token-" + userName;
			response.TokenSecret = "secret-" + userName;
			callback(true, response);
		}

		public static IEnumerator PostTweet(string text, string consumerKey, string consumerSecret, AccessTokenResponse response, PostTweetCallback callback) {
			yield return null;
			bool ok = response != null && !string.IsNullOrEmpty(response.Token) && !string.IsNullOrEmpty(response.TokenSecret)
				&& !string.IsNullOrEmpty(text) && text.Length <= 140;
			if (ok) Console.Out.WriteLine("Tweet posted: " + text);
			callback(ok);
		}
	}
}
