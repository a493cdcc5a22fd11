// Stand-in for SWS's spline mover (a waypoint package): it only pauses and resumes; no path is
// followed here.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour
	{
		public bool paused { get; private set; }

		// 0 pauses until Resume; more resumes after that many seconds of game time.
		public void Pause (float seconds)
		{
			paused = true;
			if (seconds > 0)
				Invoke ("Resume", seconds);
		}

		public void Resume ()
		{
			paused = false;
		}
	}
}
