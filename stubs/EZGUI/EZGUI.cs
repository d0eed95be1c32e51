// Stand-in for EZ GUI: its sprites, and the animations that the UFO and the effects run. Each waits
// its delay on the game clock, runs over its duration, then calls its end delegate.
using System.Collections.Generic;
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;

	internal override string Describe()
	{
		return color.a < 1f ? "alpha " + color.a.ToString("0.00") : null;
	}
}

public class PackedSprite : SpriteRoot
{
	// Host part: the animation last played, -1 for none.
	public int playingAnim = -1;

	public void PlayAnim(int index)
	{
		playingAnim = index;
	}

	internal override string Describe()
	{
		string alpha = base.Describe();
		return playingAnim < 0 ? alpha : ("anim " + playingAnim + " " + alpha).Trim();
	}
}

public abstract class EZAnimation
{
	public enum ANIM_MODE
	{
		To,
		By
	}

	public delegate void CompletionDelegate(EZAnimation anim);

	public delegate float Interpolator(float time);

	public static float linear(float time)
	{
		return time;
	}

	public static float circIn(float time)
	{
		return 1f - Mathf.Sqrt(1f - time * time);
	}

	public static float circOut(float time)
	{
		return Mathf.Sqrt(1f - (time - 1f) * (time - 1f));
	}

	protected ANIM_MODE mode;

	private Interpolator interpolator;

	private float duration;

	private float delay;

	private float elapsed;

	private bool begun;

	private CompletionDelegate startDelegate;

	private CompletionDelegate endDelegate;

	protected void Run(ANIM_MODE mode, Interpolator interpolator, float duration, float delay, CompletionDelegate startDelegate, CompletionDelegate endDelegate)
	{
		this.mode = mode;
		this.interpolator = interpolator;
		this.duration = duration;
		this.delay = delay;
		this.startDelegate = startDelegate;
		this.endDelegate = endDelegate;
		EZAnimator.Add(this);
	}

	// Takes the value it starts from, once the delay is over.
	protected abstract void Begin();

	protected abstract void Apply(float amount);

	// Returns false once the animation has ended.
	internal bool Step(float deltaTime)
	{
		elapsed += deltaTime;
		if (elapsed < delay)
			return true;
		if (!begun)
		{
			begun = true;
			Begin();
			if (startDelegate != null)
				startDelegate(this);
		}
		float time = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
		Apply(interpolator(time));
		if (time < 1f)
			return true;
		if (endDelegate != null)
			endDelegate(this);
		return false;
	}
}

internal class EZAnimator : MonoBehaviour
{
	private static EZAnimator ins;

	private readonly List<EZAnimation> running = new List<EZAnimation>();

	internal static void Add(EZAnimation anim)
	{
		if (ins == null)
			ins = new GameObject("EZAnimator").AddComponent<EZAnimator>();
		ins.running.Add(anim);
	}

	private void Update()
	{
		foreach (EZAnimation anim in running.ToArray())
			if (!anim.Step(Time.deltaTime))
				running.Remove(anim);
	}
}

// Moves the object's local position to the point, or by the offset.
public class AnimatePosition : EZAnimation
{
	private GameObject subject;

	private Vector3 start;

	private Vector3 dest;

	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		AnimatePosition anim = new AnimatePosition();
		anim.subject = sub;
		anim.dest = dest;
		anim.Run(mode, interp, dur, delay, startDel, endDel);
		return anim;
	}

	protected override void Begin()
	{
		start = subject.transform.localPosition;
		if (mode == ANIM_MODE.By)
			dest = start + dest;
	}

	protected override void Apply(float amount)
	{
		subject.transform.localPosition = start + (dest - start) * amount;
	}
}

// Turns the object by the angles; the game only turns By.
public class AnimateRotation : EZAnimation
{
	private GameObject subject;

	private Quaternion start;

	private Vector3 angles;

	public static AnimateRotation Do(GameObject sub, ANIM_MODE mode, Vector3 angles, Interpolator interp, float dur, float delay)
	{
		AnimateRotation anim = new AnimateRotation();
		anim.subject = sub;
		anim.angles = angles;
		anim.Run(mode, interp, dur, delay, null, null);
		return anim;
	}

	protected override void Begin()
	{
		start = subject.transform.localRotation;
	}

	protected override void Apply(float amount)
	{
		subject.transform.localRotation = start * Quaternion.Euler(angles * amount);
	}
}

// Fades the sprite's colour to the given one; the game only fades To.
public class FadeSprite : EZAnimation
{
	private SpriteRoot sprite;

	private Color start;

	private Color dest;

	public static FadeSprite Do(SpriteRoot sprite, ANIM_MODE mode, Color dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel = null, CompletionDelegate endDel = null)
	{
		FadeSprite anim = new FadeSprite();
		anim.sprite = sprite;
		anim.dest = dest;
		anim.Run(mode, interp, dur, delay, startDel, endDel);
		return anim;
	}

	protected override void Begin()
	{
		start = sprite.color;
	}

	protected override void Apply(float amount)
	{
		sprite.color = Color.Lerp(start, dest, amount);
	}
}

// Shakes the object around where it stood, less and less, and puts it back.
public class Crash : EZAnimation
{
	private GameObject subject;

	private Vector3 start;

	private Vector3 magnitude;

	public static Crash Do(GameObject sub, Vector3 magnitude, float duration)
	{
		Crash anim = new Crash();
		anim.subject = sub;
		anim.magnitude = magnitude;
		anim.Run(ANIM_MODE.By, linear, duration, 0f, null, null);
		return anim;
	}

	protected override void Begin()
	{
		start = subject.transform.localPosition;
	}

	protected override void Apply(float amount)
	{
		Vector3 shake = Vector3.Scale(magnitude, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)));
		subject.transform.localPosition = start + shake * (1f - amount);
	}
}
