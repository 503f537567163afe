using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace talrarel.randomPrefabPlacer
{ 
    public class SimpleRotation : MonoBehaviour
	{
		public float rotSpeed = 100.0f;
		public bool doRotate = true;

		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		private void Update()
		{
			if(doRotate)
            {
				// Scaled by deltaTime, rotSpeed is degrees per second about Y, independent of
				// frame rate.
				transform.Rotate(new Vector3(0, Time.deltaTime * rotSpeed, 0));
			}
		}
	}
}
