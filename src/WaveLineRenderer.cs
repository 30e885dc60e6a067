/*
 * Draws a scrolling wave as a LineRenderer of density points spread over lineLength units. Each
 * frame every point takes the height of the point speedStep places ahead, so shapes move toward
 * the start and the last speedStep points go flat. GenerateWave writes one sine cycle over the
 * tail of the line. HighlightWave widens and recolours the line for highlightFramesDuration
 * frames.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class WaveLineRenderer : MonoBehaviour {

	public Color c1 = Color.yellow;
	public Color c2 = Color.white;

	public int lineLength = 50;
	public int density = 200;
	public int speedStep = 2;
	public float bigWaveAmplitude = 1.0f;
	public int maxWavesOnScreen = 15;
	
	public int highlightFramesDuration = 20;
	public float startDefaultWidth = 0.1f;
	public float endDefaultWidth = 0.1f;
	public Color highlightColor = Color.yellow;
	public float highlightWidth = 0.3f;

	private LineRenderer lineRenderer;

	private List<Vector3> points;
	private List<Vector3> history;
	private int curveXOrigin = -20;

	private float waveLength = 0;
	private float waveDensity = 0;
	private float waveAmplitude = 0;

	private Color defaultColor;
	private bool isHighlighted = false;
	private int highlightFrames = 0;

	// Use this for initialization
	void Start () 
	{
		// With the defaults, each wave spans 50/15 ≈ 3.33 units and holds 200/15 ≈ 13.3 points.
		this.waveLength = (float)lineLength / maxWavesOnScreen;
		this.waveDensity = (float)density / maxWavesOnScreen;
		this.waveAmplitude = bigWaveAmplitude;

		print (this.waveLength);
		print (this.waveDensity);
		print (this.waveAmplitude);

		lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.startColor = c1;
		lineRenderer.endColor = c2;
		lineRenderer.startWidth = this.startDefaultWidth;
        lineRenderer.endWidth = this.endDefaultWidth;
		lineRenderer.useWorldSpace = false;
		
		InitializePoints ();
		lineRenderer.numPositions = density;
		lineRenderer.SetPositions(points.ToArray());
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateHighlight ();
		SlidePoints (speedStep);
		lineRenderer.SetPositions(points.ToArray());
	}
	
	void UpdateHighlight()
	{
		if (this.isHighlighted) {
			// The highlight counts frames, not time, so 20 frames last about a third of a second
			// at 60 fps.
			highlightFrames = Mathf.Max(highlightFrames - 1, 0);
			
			if(highlightFrames == 0){
				ResetHighlight();
			}
		}
	}

	public void GenerateWave()
	{
		// With the defaults the angle step is 27°, giving 14 points (angles 0 to 351). This puts
		// removeIndex at 200 − 14 = 186.
		List<Vector3> pointsToAdd = CreateSineWave(waveDensity, waveLength, lineLength, waveAmplitude);
		int removeIndex = Mathf.Max(points.Count - pointsToAdd.Count, 0);

		// Each new point keeps the x of the tail point it replaces, so the line keeps its length.
		for (int i = 0; i < pointsToAdd.Count; i++)
		{
			pointsToAdd[i] = new Vector3(points[removeIndex + i].x, 0, pointsToAdd[i].z);
		}
		
		// Assumes the burst is no longer than the line; more points than the list holds would
		// throw in the loop above.
		points.RemoveRange(removeIndex, pointsToAdd.Count);
		// The burst goes where the removed tail was, so it enters at the far end and slides toward
		// the start.
		points = points.Concat(pointsToAdd).ToList();
	}

	public void HighlightWave()
	{
		// Calling this while already highlighted only restarts the countdown, so defaultColor is
		// never overwritten with the highlight colour.
		this.highlightFrames = this.highlightFramesDuration;
		
		if(this.isHighlighted){
			return;
		} 
		
		this.isHighlighted = true;
		this.defaultColor = lineRenderer.startColor;
		
		lineRenderer.startColor = this.highlightColor;
		lineRenderer.startWidth = this.highlightWidth;
		lineRenderer.endWidth = this.highlightWidth;
	}

	void ResetHighlight()
	{
		this.isHighlighted = false;
		lineRenderer.startColor = this.defaultColor;
		lineRenderer.startWidth = this.startDefaultWidth;
		lineRenderer.endWidth = this.endDefaultWidth;
	}

	void InitializePoints()
	{
		var xPosToAdd = (float)lineLength / density;
		points = new List<Vector3>();
		
		// Points start at curveXOrigin and lie lineLength/density apart. With the defaults they
		// are 0.25 units apart and run from -20 to 29.75.
		for (float x = 0; x < density; x++)
		{
			points.Add(new Vector3(x * xPosToAdd + curveXOrigin, 0, 0));
		}
	}

	void SlidePoints(int offset)
	{
		for (int i = 0; i < points.Count; i++)
		{
			Vector3 point = points[i];
			
			// The loop runs upward, so points[i + offset] is still unchanged when it is read and
			// each point takes the old height ahead of it.
			points[i] = new Vector3(point.x,0, i + offset >= points.Count ? 0 : points[i + offset].z); 
		}
	}

	List<Vector3> CreateSineWave(float density, float length, float startingX = 0, float amplitude = 1)
	{
		List<Vector3> sines = new List<Vector3>();
		// Steps the angle by 360/density, so one full sine cycle of about density points is spread
		// over length.
		float anglesRange = 360 / density;
		float xToAdd = length / density;
		
		float newX = startingX;
		
		for (float angle = 0; angle < 360; angle += anglesRange)
		{
			sines.Add(new Vector3(newX, 0, Mathf.Sin(angle * Mathf.Deg2Rad) * amplitude));
			newX += xToAdd;
		}
		
		return sines;
	}
	
	List<Vector3> CreateTriangleWave(float density, float length)
	{
		return null;
	}
}
