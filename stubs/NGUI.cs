// Stand-in for NGUI: the widgets and the tween that the scripts use. A label's text and a sprite's
// name print when they change; a tap reaches the handler that the scene gives the object's
// UIEventListener, as NGUI's button messages do.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
	string shown = "";

	public string text
	{
		get { return shown; }
		set { shown = Engine.Change(gameObject, shown, value, "text " + value); }
	}
}

public class UISprite : MonoBehaviour
{
	string shown = "";

	public string spriteName
	{
		get { return shown; }
		set { shown = Engine.Change(gameObject, shown, value, "sprite " + value); }
	}
}

public class UISlider : MonoBehaviour
{
	public float value = 1;
}

public class UIEventListener : MonoBehaviour
{
	public Action<GameObject> onClick;
}

/// <summary>
/// Moves localScale to a target over a duration along animationCurve, in real time as NGUI's
/// tweens do by default.
/// </summary>
public class TweenScale : MonoBehaviour
{
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
	Vector3 from, to;
	float duration, factor = 1;

	/// <summary>Reuses the object's tween; a new target starts it again from the present scale.</summary>
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		var tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		if (!tween.to.Equals(scale))
		{
			tween.from = go.transform.localScale;
			tween.to = scale;
			tween.duration = duration;
			tween.factor = 0;
		}
		return tween;
	}

	void Update()
	{
		if (factor < 1)
		{
			factor = Math.Min(1, factor + Engine.realDeltaTime / duration);
			transform.localScale = from + (to - from) * animationCurve.Evaluate(factor);
		}
	}
}
