using UnityEngine;

#pragma warning disable 1591

namespace CodeStage.AntiCheat.Examples
{
	/// <summary>
	/// Example script which smoothly rotates related game object around Y axis.
	/// </summary>
	[AddComponentMenu("")]
	public class ActRotatorExample : MonoBehaviour
	{
		/// <summary>
		/// Rotation speed in degrees per second.
		/// </summary>
		[Range(1, 100)]
		public float speed = 5f;
	
		void Update ()
		{
			// Scaling by deltaTime keeps the speed in degrees per second; at 5 a full turn takes
			// 72 seconds.
			transform.Rotate(0, speed * Time.deltaTime, 0);
		}
	}
}
