// Stand-in for NGUI, the interface package: the listener that the messages of NGUI's camera reach
// (OnClick, OnPress, OnDrag), a label's text and a slider's value. It draws nothing.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	void OnClick ()
	{
		if (onClick != null) onClick (gameObject);
	}

	void OnPress (bool isPressed)
	{
		if (onPress != null) onPress (gameObject, isPressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (onDrag != null) onDrag (gameObject, delta);
	}

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener> ();
		return listener != null ? listener : go.AddComponent<UIEventListener> ();
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;

	// The thumb follows a sideways drag; the bar is 100 pixels long.
	void OnDrag (Vector2 delta)
	{
		value = Mathf.Clamp (value + delta.x / 100f, 0, 1);
	}
}
