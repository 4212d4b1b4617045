/*
 * IsAndroid always returns true, whatever platform the game runs on.
 */
namespace NS_MyGUI
{
using UnityEngine;

public class CheckPlatform
{
	public CheckPlatform()
	{ }

	public static bool IsAndroid {

		get {
			return true;
		}
	}

}
}
