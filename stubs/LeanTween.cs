// A small working replacement for the LeanTween tweening library (not served by any registry):
// LTRect, and LeanTween.move(…).setEase(…) moving an LTRect over time with linear or bounce easing.
// Written from its callers; a hidden object's Update advances the tweens each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class LTRect
	{
		public Rect rect;
		public LTRect () { }
		public LTRect (float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
	}

	public enum LeanTweenType { linear, easeOutBounce }

	public class LTDescr
	{
		internal LTRect target;
		internal Vector2 from, to;
		internal float time, passed;
		internal LeanTweenType ease;

		public LTDescr setEase (LeanTweenType easeType) { ease = easeType; return this; }

		/// <summary>Robert Penner's out-bounce curve: f(0) = 0, f(1) = 1, with three falling bounces.</summary>
		static float Bounce (float t)
		{
			const float k = 7.5625f, d = 2.75f;
			if (t < 1 / d) return k * t * t;
			if (t < 2 / d) { t -= 1.5f / d; return k * t * t + 0.75f; }
			if (t < 2.5f / d) { t -= 2.25f / d; return k * t * t + 0.9375f; }
			t -= 2.625f / d;
			return k * t * t + 0.984375f;
		}

		/// <summary>Moves the rectangle; false once the tween is over.</summary>
		internal bool Advance (float dt)
		{
			passed = Math.Min(time, passed + dt);
			float t = time > 0 ? passed / time : 1;
			float f = ease == LeanTweenType.easeOutBounce ? Bounce(t) : t;
			target.rect.x = from.x + (to.x - from.x) * f;
			target.rect.y = from.y + (to.y - from.y) * f;
			return passed < time;
		}
	}

	public class LeanTween : MonoBehaviour
	{
		static LeanTween runner;
		static List<LTDescr> tweens = new List<LTDescr>();

		/// <summary>Moves the rectangle's corner from where it is to `to` in `time` seconds.</summary>
		public static LTDescr move (LTRect ltRect, Vector2 to, float time)
		{
			if (!runner)
			{
				tweens.Clear();
				runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
			}
			var tween = new LTDescr { target = ltRect, from = new Vector2(ltRect.rect.x, ltRect.rect.y), to = to, time = time };
			tweens.Add(tween);
			return tween;
		}

		void Update ()
		{
			tweens.RemoveAll(t => !t.Advance(Time.deltaTime));
		}
	}
}
