using UnityEngine;
using System.Collections;

namespace SWS {
/// <summary>
/// Emit the needed particles to show the path of the spline.
/// </summary>
public class PathIndicator : MonoBehaviour 
{
	public float modRotation = 0.0f;			//extra rotation (e.g. only rotate y-axis +90°)

	private ParticleSystem pSys;				//the child particle system


	private void Start () 
	{
		pSys = GetComponentInChildren<ParticleSystem>();
		StartCoroutine("EmitParticles");
	}
	
	
	//emit a single particle to avoid needing a particle emitter
	private IEnumerator EmitParticles()
	{
		// The first particle is emitted at the end of the first frame.
		yield return new WaitForEndOfFrame();
		
		while (true)
		{
			//match the spline rotation
			float rot = (transform.eulerAngles.y + modRotation)*Mathf.Deg2Rad;
			// startRotation takes radians, hence the conversion of yaw plus offset.
			pSys.startRotation = rot;

			//emit 1 single particle and wait
			pSys.Emit(1);
			// One particle every 0.2 seconds, which is five per second.
			yield return new WaitForSeconds(0.2f);										//wait between emit
		}
	}
}

}
