/*
 * While the game's time scale is effectively zero, each frame advances every particle system found
 * under this object at Awake by the real time elapsed, so effects keep animating during a pause.
 */
using UnityEngine;
using System.Collections.Generic;

public class RealTimeParticle : MonoBehaviour
{
	private List<ParticleSystem> _particle;
	private float _deltaTime;
	private float _timeAtLastFrame;
	
	void Awake()
	{
		_particle = new List<ParticleSystem>();
		_timeAtLastFrame = Time.realtimeSinceStartup;
		foreach(ParticleSystem particle in GetComponentsInChildren<ParticleSystem>())
		{
			_particle.Add(particle);
		}
	}
	
	void Update()
	{
		if(_particle == null) return;
		
		// Measured every frame, paused or not, so the first paused frame does not jump by a large
		// interval.
		_deltaTime = Time.realtimeSinceStartup - _timeAtLastFrame;
		_timeAtLastFrame = Time.realtimeSinceStartup;
		if(Mathf.Abs(Time.timeScale) < 0.000001)
		{
			foreach(ParticleSystem particle in _particle)
			{
				particle.Simulate(_deltaTime, false, false);
				particle.Play();
			}
		}
	}
}
