/*
 * Holds string constants that name events in five groups: a click, Facebook actions, GCM messages
 * and registration, AdMob banner and interstitial handling, and Android sharing. Nothing here
 * sends or handles an event; the values only give other code shared names to pass or compare.
 */
using UnityEngine;

public class BaseEvent {
	public const string CLICK = "click";
	public const string FACEBOOK_INITTIALIZE = "facebook_initialize";
	public const string FACEBOOK_LOGIN = "facebook_login";
	public const string FACEBOOK_LOGOUT = "facebook_logout";
	public const string FACEBOOK_ACTIVATE_APP = "facebook_activate_app";
	public const string FACEBOOK_APP_REQUEST = "facebook_app_request";
	public const string FACEBOOK_FEED = "facebook_feed";
	public const string FACEBOOK_CANVAS_PAY = "facebook_canvas_pay";
	public const string FACEBOOK_TAKESCREENSHOT = "facebook_takescreenshot";
	/// <summary>
	/// The GCM values are PascalCase names like OnError, unlike the lowercase snake_case values of
	/// the other groups, and each must match exactly wherever it is compared, so editing one
	/// renames that event.
	/// </summary>
	public const string GCM_ERROR = "OnError";
	public const string GCM_MESSAGE = "OnMessage";
	public const string GCM_REGISTERED = "OnRegistered";
	public const string GCM_UNREGISTERED = "OnUnregistered";
	public const string GCM_DELETE_MESSAGE = "OnDeleteMessages";
	public const string GCM_GETACCOUNT = "OnGetAccount";
	public const string GCM_REGISTERONSERVER = "OnRegisterOnSever";
	public const string GCM_INIT = "GCMInit";
	public const string GCM_REGISTER = "GCMRegister";
	/// <summary>
	/// Banners have request, show, hide and destroy events, while interstitials have no hide event.
	/// </summary>
	public const string ADMOB_REQUEST_BANNER = "admob_request_banner";
	public const string ADMOB_SHOW_BANNER = "admob_show_banner";
	public const string ADMOB_HIDE_BANNER = "admob_hide_banner";
	public const string ADMOB_DESTROY_BANNER = "admob_destroy_banner";
	public const string ADMOB_REQUEST_INTERSTITIAL = "admob_request_interstitial";
	public const string ADMOB_SHOW_INTERSTITIAL = "admob_show_interstitial";
	public const string ADMOB_DESTROY_INTERSTITIAL = "admob_destroy_interstitial";
	public const string ANDROID_SHARE_TEXT = "android_share_text";
	public const string ANDROID_SHARE_PICTURE = "android_share_picture";
	public const string ANDROID_SHARE_MAIL = "android_share_mail";
}
