// Stand-in for NGUI, the interface kit: the widgets the scripts set (nothing is drawn: the host shows
// their values), TweenPosition on real time, and NGUITools.RandomRange.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UISlicedSprite : UISprite { }

public class UISlider : MonoBehaviour
{
	float mValue;

	/// <summary>From 0 to 1.</summary>
	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

/// <summary>Moves localPosition to a target over a duration of real time, so it runs while the time scale is 0.</summary>
public class TweenPosition : MonoBehaviour
{
	Vector3 from, to;
	float duration, startTime;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.startTime = Time.realtimeSinceStartup;
		return tween;
	}

	void Update()
	{
		float done = Mathf.Clamp01((Time.realtimeSinceStartup - startTime) / duration);
		transform.localPosition = from + (to - from) * done;
	}
}

public static class NGUITools
{
	/// <summary>From min to max, both included.</summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
