/*
 * Spins two propeller transforms and shapes the engine sound from the throttle scrollbar. Each
 * frame, ClampSpeed first updates the public speed, with different rules for autopilot and manual
 * control. CalculatePitch then eases the audio pitch toward the throttle value. The root object
 * must carry an AirplaneController, and this object an AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;
public class Propeller : MonoBehaviour {
	[SerializeField]private Scrollbar mThrottle ;
	[SerializeField]private Transform m_Propeller1;
	[SerializeField]private Transform m_Propeller2;
	private AirplaneController m_AirplaneController ;
	private AudioSource mAudioSource ;
	private float mSpeed;
	private float pitchChange ;
	private float valueChange ;
	private float deltaChange = 0.001f ;
	private float mLimit = 40 ;
	public float speed ;
	public bool ready ;
	// Use this for initialization
	void Start () {
		this.pitchChange = 0 ;
		this.mAudioSource = this.GetComponent<AudioSource>();
		this.mAudioSource.mute = false ;
		this.m_AirplaneController = this.transform.root.GetComponent<AirplaneController>();
	}
	
	// Update is called once per frame
	void Update () {
		ClampSpeed(ref this.speed);
		this.CalculatePitch();
		// The two blades turn at fixed rates of 720 and 360 degrees per second in opposite
		// directions around the forward axis.
		m_Propeller1.RotateAround (transform.position,transform.forward * (this.speed+Time.deltaTime),Time.deltaTime*-720);
		m_Propeller2.RotateAround (transform.position,transform.forward * (this.speed+Time.deltaTime),Time.deltaTime*360);
	}
	private void ClampSpeed(ref float value)
	{
		if(this.m_AirplaneController.GetAutoPilot())
		{
			// Under autopilot, speed rises only at full throttle, by 1 per frame up to the limit,
			// e.g. 38, then 39, then 40, where it stops.
			if(this.mThrottle.value == 1)
			{
				this.mSpeed = value ;
				if(mSpeed < this.mLimit)
				{
					this.mSpeed += 1 ;
					value = this.mSpeed;
				}
			}
		}
		else 
		{
			// In manual mode the blend grows by 0.001 per frame up to 1, so speed approaches
			// throttle×40 slowly at first, e.g. 20 at half throttle.
			if(this.valueChange < 1)
				this.valueChange += this.deltaChange ;
			value = Mathf.Lerp(value,this.mThrottle.value*this.mLimit,this.valueChange);
		}
		// The result is clamped to the range 0 to 40 in every mode.
		if(value>this.mLimit)
			value = this.mLimit;
		if(value <= 0)
			value = 0 ;
	
		
	}
	public float GetSpeed()
	{
		return this.speed;
	}
	public void SetSpeed(float value)
	{
		this.speed = value ;
	}
	private void CalculatePitch()
	{
		// At zero throttle the pitch drops to 0.1 and the ready flag clears.
		if(this.mThrottle.value == 0)
		{
			this.mAudioSource.pitch = 0.1f ;
			this.ready = false ;
		}
		if(this.mAudioSource.pitch>1)
			this.mAudioSource.pitch = 1 ;
		// The pitch blend grows only while the throttle is full, so at lower throttle the pitch
		// moves no faster than the accumulated blend allows.
		if(this.pitchChange < 1 && this.mThrottle.value == 1)
		{
			this.pitchChange+=this.deltaChange  ;
			
		}
		this.mAudioSource.pitch = Mathf.Lerp(this.mAudioSource.pitch,this.mThrottle.value,this.pitchChange);
	
	}
	public float GetLimit()
	{
		return this.mLimit ;
	}
}
