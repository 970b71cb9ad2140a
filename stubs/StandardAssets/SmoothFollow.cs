// Stand-in for the camera-follow script of Unity's standard assets, written from its callers
// (WorldGenerator, cameraMappaController): after the frame's updates it puts the camera distance
// behind and height above the target and looks at it, turning with the target's heading at
// rotationDamping per second (0: it never turns).
using System;
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 10;
	public float rotationDamping;

	void LateUpdate () {
		if (!target)
			return;
		float angolo = Direzione(transform.rotation);
		// the shorter way round to the target's heading
		float scarto = ((Direzione(target.rotation) - angolo) % 360 + 540) % 360 - 180;
		angolo += scarto * Math.Min(1, rotationDamping * Time.deltaTime);
		Vector3 dietro = target.position - Quaternion.Euler(0, angolo, 0) * Vector3.forward * distance;
		transform.position = new Vector3(dietro.x, target.position.y + height, dietro.z);
		transform.LookAt(target);
	}

	static float Direzione (Quaternion rotazione) {
		Vector3 avanti = rotazione * Vector3.forward;
		return (float)(Math.Atan2(avanti.x, avanti.z) * 180 / Math.PI);
	}
}
