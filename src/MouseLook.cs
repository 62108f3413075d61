using UnityEngine;

/// <summary>
/// The game's mouse look. The body ("p1") turns with MouseX, the camera ("GunCamera") tilts with
/// MouseY. addRoat is the gun's recoil: GunLoadToP1 takes a random amount off it each shot, it is
/// added to the pitch and eases back to 0. SetUI and NewGame set the sensitivities, p1 disables the
/// component while the player is frozen.
/// </summary>
public class MouseLook : MonoBehaviour {

	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	public float minimumX = -360F;
	public float maximumX = 360F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	public float addRoat;//后坐力：加到俯仰角上，慢慢回到0
	public float backSpeed = 5F;//后坐力回复速度
	float rotationX;
	float rotationY;

	void Update ()
	{
		if(axes == RotationAxes.MouseX)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY = Mathf.Clamp(rotationY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
			if(axes == RotationAxes.MouseXAndY)
				rotationX = Mathf.Clamp((rotationX + Input.GetAxis("Mouse X") * sensitivityX) % 360, minimumX, maximumX);
			transform.localRotation = Quaternion.Euler(-(rotationY + addRoat), rotationX, 0);
		}
		addRoat = Mathf.Lerp(addRoat, 0, Time.deltaTime * backSpeed);
	}
}
