using UnityEngine;

/// <summary>
/// Base for scripts that drive their own object's Collider and Animator.
/// </summary>
public class Me : MonoBehaviour
{
	protected Collider myCollider
	{
		get { return GetComponent<Collider>(); }
	}

	protected Animator myAnimator
	{
		get { return GetComponent<Animator>(); }
	}
}
