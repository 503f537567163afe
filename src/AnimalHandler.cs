/*
 * Drives one animal's idle animation and its run. Start records the local pose and begins a MEC
 * coroutine that reschedules itself to pick a random idle animation every few seconds. A collider
 * tagged Player makes zOnTriggerEnter set animator State 2 and start a second coroutine that steps
 * the animal forward while isRunning holds. FncReset restores the recorded pose, clears isRunning
 * and re-enables the collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MEC;

public class AnimalHandler : Me
{
	public float DelayUpdate = 0.5f;
	/// <summary>
	/// Lower (x) and upper (y) bound in seconds between idle changes. The float Random.Range can
	/// return any value between them, for example 2.4 with (1,3).
	/// </summary>
	public Vector2 RandomAnimationChangeDelay = new Vector2(1,3);
	public float WalkSpeed = 2;
	public float RunSpeed = 7;
	private Vector3 startLocalPosition;
	private Quaternion startLocalRotation;
	private int randomAnimation;
	private bool isRunning;

	void Start()
	{
		startLocalPosition = transform.localPosition;
		startLocalRotation = transform.localRotation;
		Timing.RunCoroutine(ChangeRandomAnimationDelay());
	}

	void zOnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player"))
		{
			RunAfterVehicle();
			// Disabling the collider stops a second entry from starting another movement
			// coroutine. FncReset turns it back on.
			myCollider.enabled = false;
		}
	}
	void SelectRandomIdleAnimation()
	{
		// Integer Random.Range excludes its upper bound, so RandAnim is 0 to 5.
		randomAnimation = Random.Range(0, 6);
		myAnimator.SetInteger("RandAnim", randomAnimation);
	}

	void RunAfterVehicle()
	{
		myAnimator.SetInteger("State", 2);
		isRunning = true;
		Timing.RunCoroutine(DelayedUpdate());
	}

	public void FncReset()
	{
		transform.localPosition = startLocalPosition;
		transform.localRotation = startLocalRotation;
		isRunning = false;
		myCollider.enabled = true;
		myAnimator.SetInteger("State", 0);
		myAnimator.SetInteger("RandAnim", 0);
	}

	IEnumerator<float> DelayedUpdate()
	{
		while(isRunning)
		{
			yield return Timing.WaitForSeconds(DelayUpdate);
			// Each step covers the DelayUpdate it waited, along the animal's own forward. Example:
			// 7 × 0.5 = 3.5 units every 0.5 s.
			this.transform.Translate(Vector3.forward * RunSpeed * DelayUpdate);
		}
	}

	IEnumerator<float> ChangeRandomAnimationDelay()
	{
		float randomWait = Random.Range(RandomAnimationChangeDelay.x, RandomAnimationChangeDelay.y);
		yield return Timing.WaitForSeconds(randomWait);
		// Unity's destroyed-object test ends the chain of coroutines once this component is gone.
		if(this)
		{
			Timing.RunCoroutine(ChangeRandomAnimationDelay());
			SelectRandomIdleAnimation();
		}
	}


	private float timerTest;
	void CustomTimer()
	{
		if (timerTest > 0)
		{
			timerTest -= Time.deltaTime;
			if (timerTest <= 0)
			{
				timerTest = 0;
			}
		}
	}
}
