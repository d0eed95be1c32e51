// Stand-in for NGUI: the widgets, root, camera events, event trigger and tweens that the showroom's
// scripts and scene use, written from their callers. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;

	internal override string Describe()
	{
		return "\"" + text + "\"";
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;

	internal override string Describe()
	{
		return "sprite " + spriteName;
	}
}

// Scales its children so that manualHeight pixels span two world units.
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	private void Awake()
	{
		transform.localScale = Vector3.one * (2f / manualHeight);
	}
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;

		public Vector2 totalDelta;

		public GameObject pressed;
	}

	private const float CLICK_THRESHOLD = 40f;

	private const int DRAG_FRAMES = 5;

	public static GameObject genericEventHandler;

	public static Camera currentCamera;

	public static MouseOrTouch currentTouch;

	// Host part: a press at a screen point on the nearest collider under it, a drag of dx pixels over
	// a few frames, and a release. Each event goes to the pressed object and to genericEventHandler.
	public static void Touch(Vector2 pos, float dx)
	{
		currentCamera = FindObjectsOfType<UICamera>()[0].GetComponent<Camera>();
		currentTouch = new MouseOrTouch();
		currentTouch.pos = pos;
		float nearest = float.MaxValue;
		foreach (RaycastHit hit in Physics.RaycastAll(new Ray(currentCamera.ScreenToWorldPoint(pos), Vector3.forward), float.MaxValue, -1))
			if (hit.distance < nearest)
			{
				nearest = hit.distance;
				currentTouch.pressed = hit.collider.gameObject;
			}
		Notify("OnPress", true);
		Host.Frame();
		for (int i = 0; i < DRAG_FRAMES && dx != 0f; i++)
		{
			Vector2 delta = new Vector2(dx / DRAG_FRAMES, 0f);
			currentTouch.pos += delta;
			currentTouch.totalDelta += delta;
			Notify("OnDrag", delta);
			Host.Frame();
		}
		Notify("OnPress", false);
		if (Mathf.Abs(dx) < CLICK_THRESHOLD)
			Notify("OnClick", null);
		Host.Frame();
	}

	private static void Notify(string message, object arg)
	{
		GameObject go = currentTouch.pressed;
		if (go != null)
			go.SendMessage(message, arg);
		if (genericEventHandler != null && genericEventHandler != go)
			genericEventHandler.SendMessage(message, arg);
	}
}

public class EventDelegate
{
	public delegate void Callback();

	private Callback call;

	public EventDelegate(Callback call)
	{
		this.call = call;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list)
			d.call();
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();

	public List<EventDelegate> onRelease = new List<EventDelegate>();

	private void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}
}

// Moves its value from where it was to the target over the duration, on the game clock.
public abstract class UITweener : MonoBehaviour
{
	public float duration;

	private float elapsed;

	private bool running;

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.running = true;
		return tween;
	}

	private void Update()
	{
		if (!running)
			return;
		elapsed += Time.deltaTime;
		float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		OnUpdate(factor);
		running = factor < 1f;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;

	public Vector3 to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween;
	}

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenOrthoSize : UITweener
{
	public float from;

	public float to;

	public static TweenOrthoSize Begin(GameObject go, float duration, float to)
	{
		TweenOrthoSize tween = Begin<TweenOrthoSize>(go, duration);
		tween.from = go.GetComponent<Camera>().orthographicSize;
		tween.to = to;
		return tween;
	}

	protected override void OnUpdate(float factor)
	{
		GetComponent<Camera>().orthographicSize = Mathf.Lerp(from, to, factor);
	}
}
