/*
 * Two static integers shared across the game, zero until assigned.
 */
using UnityEngine;

public class MyGameConstants {
	public static int ads;
	public static int pauseAds;
}
