using UnityEngine;

public class CarMain : MonoBehaviour
{
	// The index of the car being driven.
	public int CurrentCar;

	public void SwitchCar (int index)
	{
		CurrentCar = index;
	}
}
