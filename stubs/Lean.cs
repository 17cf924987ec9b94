// Stand-in for the Lean Touch asset, not the real thing: turns the phone's touches into swipes.
using System.Collections.Generic;
using UnityEngine;

namespace Lean {
	public class LeanFinger {
		public Vector2 SwipeDelta;
	}

	// Placed in a scene: a finger that begins and then ends raises OnFingerSwipe.
	public class LeanTouch : MonoBehaviour {
		public static event System.Action<LeanFinger> OnFingerSwipe;

		readonly Dictionary<int, Vector2> starts = new Dictionary<int, Vector2>();

		void Update() {
			foreach (var touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) starts[touch.fingerId] = touch.position;
				else if (touch.phase == TouchPhase.Ended && starts.Remove(touch.fingerId, out var start))
					OnFingerSwipe?.Invoke(new LeanFinger { SwipeDelta = touch.position - start });
			}
		}
	}
}
