/*
 * Endlessly spins the object about its local X axis, rotation degrees per duration seconds.
 */
using UnityEngine;
using DG.Tweening;

public class RotationHelper : MonoBehaviour 
{
	public float duration;
	public int rotation;

	private void Start () 
	{
		transform.DORotate(new Vector3(rotation, 0, 0), duration, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1);
	}
}
