/*
 * Holds fixed settings: the GCM registration endpoint address and an AdMob ad unit id.
 */
using UnityEngine;

public class Variables {
	
	public const string URL_REGISTER_GCM = "http://games.example/pinocchioadventure/register.php";
	public const string ADMOB_ID = "YOUR_ADMOB_AD_UNIT_ID";

}
