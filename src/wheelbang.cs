/*
 * Moves and spins a visual wheel each frame to follow its WheelCollider, using a downward raycast
 * for ground contact.
 */
using UnityEngine;

public class wheelbang : MonoBehaviour{
	private float rotationValue;
	public WheelCollider CorrespondingCollider; // 轮碰撞器


	void Start ()
	{
	}
	void Update (){
		// Get the Wheel collider's world pose values and use them to set the wheel's position and rotation
		RaycastHit hit;
		
		Vector3 wheelCenter =CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		if(PhysicsCast.Raycast(wheelCenter,-CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius,PhysicsCast.ColliderType.OnlyCollider))
		{
			// On a hit the wheel sits one radius above the contact point; otherwise it hangs at
			// full suspension.
			transform.position = hit.point + CorrespondingCollider.transform.up * CorrespondingCollider.radius;
		}else{
			transform.position = wheelCenter-CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance;
		}
		
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(rotationValue,CorrespondingCollider.steerAngle,90f);
		
		// Times 6 turns rpm into degrees per second (360/60), so 100 rpm adds 600 degrees per
		// second.
		rotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
	}
}
