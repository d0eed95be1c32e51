/*
 * Describes one spot a car stands on: GetCarAnchor is the object's position plus anchor divided by
 * 100, and direction is an angle in degrees. Parking and LiveTile spots show their number in a
 * UILabel on the same object. GetParentPage climbs from the parent upward to the nearest
 * ShowRoomParkingPage, or returns null at the root.
 */
using UnityEngine;

public class ParkingSpot : MonoBehaviour
{
	public enum Location
	{
		Showroom,
		Dais,
		Parking,
		LiveTile
	}

	public int number;

	public Vector3 anchor;

	public float direction;

	public ParkingSpot.Location location;

	public bool carFrontFacing;

	public bool showroom
	{
		get
		{
			return this.location == ParkingSpot.Location.Dais || this.location == ParkingSpot.Location.Showroom;
		}
	}

	private void Start()
	{
		if (!this.showroom && base.GetComponent<UILabel>() != null)
		{
			base.GetComponent<UILabel>().text = this.number.ToString();
		}
	}

	private void OnDrawGizmos()
	{
		Gizmos.DrawWireSphere(base.transform.position + this.anchor / 100f, 0.01f);
		// Draws the anchor and a 0.2-unit line along direction, with 0 degrees pointing to +x in
		// the XY plane.
		Gizmos.DrawLine(base.transform.position + this.anchor / 100f, base.transform.position + this.anchor / 100f + new Vector3(Mathf.Cos(this.direction * Mathf.Deg2Rad), Mathf.Sin(this.direction * Mathf.Deg2Rad), 0f) * 0.2f);
	}

	public Vector3 GetCarAnchor()
	{
		return base.transform.position + this.anchor / 100f;
	}

	public float GetDirection()
	{
		return this.direction;
	}

	public ShowRoomParkingPage GetParentPage()
	{
		Transform ancestor = base.transform.parent;
		while (ancestor != null && ancestor.GetComponent<ShowRoomParkingPage>() == null)
		{
			ancestor = ancestor.parent;
		}
		return ancestor != null ? ancestor.GetComponent<ShowRoomParkingPage>() : null;
	}
}
