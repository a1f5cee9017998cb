/*
 * Callback signatures for the token and tweet requests; success reports the outcome.
 */
namespace Twitter {
	public delegate void AccessTokenCallback(bool success, AccessTokenResponse response);
	public delegate void PostTweetCallback(bool success);
	public delegate void RequestTokenCallback(bool success, RequestTokenResponse response);
}
