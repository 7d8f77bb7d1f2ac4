using UnityEngine;

// On the levels from 3 on, which bring their own player; levels 0-2 have none.
public class LevelsInfoNew : MonoBehaviour
{
	public GameObject levelPlayer;
	public Transform playerPosition;
	public bool isCraneLoadLevel;
	public GameObject CraneCamPosition;
}
