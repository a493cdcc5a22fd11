using UnityEngine;

/// <summary>
/// On the bus: passengers board at a trigger tagged "BusStop" until the bus is full, and leave at
/// one tagged "DropPoint". OnStop and OnDropPoint hold while the bus is inside.
/// </summary>
public class BusStopAction : MonoBehaviour
{
	public bool OnStop;
	public bool OnDropPoint;
	public GameController _GameController;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "BusStop") {
			OnStop = true;
			while (!_GameController.BusFull) {
				_GameController.PassengerIn ();
			}
		} else if (other.gameObject.tag == "DropPoint") {
			OnDropPoint = true;
			while (_GameController.BusFull) {
				_GameController.PassengerOut ();
			}
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "BusStop") {
			OnStop = false;
		} else if (other.gameObject.tag == "DropPoint") {
			OnDropPoint = false;
		}
	}
}
