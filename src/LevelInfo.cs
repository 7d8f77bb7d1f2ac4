using UnityEngine;
using UnityEngine.UI;

// On each level object: the level's rules and the markers its pieces are placed at.
public class LevelInfo : MonoBehaviour
{
	public float LevelTime;
	public int NOOFDIGING;
	public bool JustDiging;
	public Text LevelObjectiveText;
	public GameObject ExcavatorInfo;
	public GameObject TruckInfo;
	public GameObject DirtAreaInfo;
	public GameObject ExitPointInfo;
	public GameObject Destination;
	public GameObject Dummy;
	public GameObject AnimPosition;
}
