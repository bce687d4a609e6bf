/*
 * Registers a OneSignal notification handler at start and records data from notifications that are
 * handled while isActive is false. A "discount" value is parsed as a coin count and stored in the
 * FreeCoin preference, which Start resets to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class PushNotificationManager : MonoBehaviour {

	// Use this for initialization
    public static bool gotFreeCoins = false;
	void Start () 
    {
        gotFreeCoins = false;
        extraMessage = null;
        PlayerPrefs.SetInt("FreeCoin",0);
        OneSignal.Init("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);
	}

    private static string extraMessage = null;

    private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) 
    {
        print("GameControllerExample:HandleNotification");
        print(message);
        
        if (!isActive && additionalData != null) {
            if (additionalData.ContainsKey("discount")) {
                extraMessage = (string)additionalData["discount"];
                // A value that is not an integer string makes int.Parse throw, and no coins are
                // stored.
                int coins = int.Parse((string)additionalData["discount"]);
                PlayerPrefs.SetInt("FreeCoin", coins);
            } else if (additionalData.ContainsKey("actionSelected")) {
                extraMessage = "Pressed ButtonId: " + additionalData["actionSelected"];
            }
        }
    }
}
