// Stand-in for the Prime31 Facebook and Twitter plug-ins: a login succeeds unless the user refuses; posts are printed and kept.
using System;
using UnityEngine;

public enum FacebookSessionLoginBehavior { SSOOnly }
public enum FacebookSessionDefaultAudience { Everyone }

public static class FacebookAndroid
{
	public static bool userRefusesLogin;
	static bool sessionValid;

	public static void init(bool printDebugOutput) { }
	public static void setSessionLoginBehavior(FacebookSessionLoginBehavior loginBehavior) { }
	public static string getAppLaunchUrl() { return ""; }
	public static void loginWithReadPermissions(string[] permissions) { sessionValid = !userRefusesLogin; }
	public static bool isSessionValid() { return sessionValid; }
	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience defaultAudience) { }
	public static string getAccessToken() { return sessionValid ? "session" : ""; }
}

public class Facebook
{
	public static Facebook instance = new Facebook();
	public string lastMessage;
	public byte[] lastImage;

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		Debug.Log("Facebook post: " + message + " (" + image.Length + " bytes)");
		lastMessage = message;
		lastImage = image;
		completionHandler(null, message);
	}
}

public static class TwitterAndroid
{
	public static string lastStatus;
	public static byte[] lastImage;
	static bool loggedIn, refuses;

	// The user's answer to the next login dialog; setting it ends the current session.
	public static bool userRefusesLogin
	{
		set { refuses = value; loggedIn = false; }
	}

	public static void init(string consumerKey, string consumerSecret) { }
	public static bool isLoggedIn() { return loggedIn; }
	public static void showLoginDialog() { loggedIn = !refuses; }

	public static void postStatusUpdate(string status, byte[] fileBytes)
	{
		Debug.Log("Twitter post: " + status + " (" + fileBytes.Length + " bytes)");
		lastStatus = status;
		lastImage = fileBytes;
	}
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			Debug.Log(obj);
		}
	}
}
