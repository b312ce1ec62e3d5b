/*
 * Destroys its own GameObject once Delay seconds have passed since it was last enabled, adding
 * frame time in Update.
 */
using UnityEngine;

namespace CoverShooter
{
	public class DelayedDestroy : MonoBehaviour
	{
		[Tooltip("Time to disable in seconds.")]
		public float Delay = 1;

		public float _timer;

		void OnEnable()
		{
			_timer = 0;
		}

		void Update()
		{
			_timer += Time.deltaTime;

			if (_timer >= Delay) {
				Destroy(gameObject);
			}
		}

		void OnValidate()
		{
			Delay = Mathf.Max(0, Delay);
		}
	}
}
