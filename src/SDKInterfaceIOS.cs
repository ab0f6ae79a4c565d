/*
 * Declares an empty iOS counterpart to the Android SDK bridge.
 */
using UnityEngine;

public class SDKInterfaceIOS {
    
}
