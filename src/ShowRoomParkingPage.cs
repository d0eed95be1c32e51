/*
 * A component that carries only a page number, as a public field set on its object.
 */
using UnityEngine;

public class ShowRoomParkingPage : MonoBehaviour
{
	public int page;
}
