// Plain stand-in for the ad service the menu finds in its scene: it prints that a popup was
// shown, and asks no network.
using System;
using UnityEngine;

public class GoogleAdsOBRAZO : MonoBehaviour {
	public void ShowPopUp() {
		Console.WriteLine("ad popup shown");
	}
}
