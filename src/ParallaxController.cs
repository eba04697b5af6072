using UnityEngine;

public class ParallaxController : MonoBehaviour {

	public Transform[] backgrounds; //Array von SpriteMaps

	private float[] parallaxScales;
	public float smoothing; //smooth and slow down the parallax-effect for each layer
	private Vector3 previousCameraPosition;


	void Start()
	{
		//store the previous frame position
		previousCameraPosition = transform.position;

		//assigning corresponding parallaxScales
		parallaxScales = new float[backgrounds.Length];
		for (int i = 0; i < parallaxScales.Length; i++)
		{
			// Depth becomes the scale: a layer at z = -5 gets 5, at z = 0 gets 0 and never moves,
			// and positive z moves with the camera.
			parallaxScales[i] = backgrounds[i].position.z*-1;
		}
	}

	/// <summary>
	/// Runs after the camera has moved this frame, so the delta is read from its final position.
	/// </summary>
	void LateUpdate () { //der LateUpdate wird aufgerufen, nachdem alle Objekte BESCHEUNIGT wurden.

		if ( parallaxScales != null ) 
		{
			for (int i = 0; i < backgrounds.Length; i++) {
				//the parallax is the opposite of the camera movement because the previous frame multiplied by the scale
				Vector3 parallax = (previousCameraPosition - transform.position) * (parallaxScales [i] / smoothing);

				//set the the position of the parallax background
				backgrounds [i].position = new Vector3 (backgrounds [i].position.x + parallax.x, backgrounds [i].position.y + parallax.y, backgrounds [i].position.z); //Position verschieben, +...parallax, da background in die gleiche Richtung
			}
			//set the previousCameraPosition to the cameras position at the end of the frame
			previousCameraPosition = transform.position;
		}


		
	}
}
