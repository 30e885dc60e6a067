using UnityEngine;

/// <summary>
/// Lets Fire1 add a wave to the renderer on the same object.
/// </summary>
public class TestWaveGenerator : MonoBehaviour {

	private WaveLineRenderer waveRenderer;

	// Use this for initialization
	void Awake () {
		waveRenderer = GetComponent<WaveLineRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButtonDown("Fire1"))
		{
			waveRenderer.GenerateWave();
		}
	}
}
