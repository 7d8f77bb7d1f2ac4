/*
 * Holds references to the help panels' objects and has no behaviour of its own.
 */
using UnityEngine;

public class HelpController : MonoBehaviour
{
	public GameObject RaceHelp;
	public GameObject ExcavatorModeSwitchHelp;
	public GameObject ExGearBoxHelp;
	public GameObject TruckGearBoxHelp;
	public GameObject AboutDirtHelp;
	public GameObject craneMod;
}
