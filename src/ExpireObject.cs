using UnityEngine;

/// <summary>
/// Sends its object back to the pool when its lifetime runs out.
/// </summary>
public class ExpireObject : MonoBehaviour
{
	public float lifeTime = 1;

	private float timeLeft;

	public void Init()
	{
		timeLeft = lifeTime;
	}

	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
			ObjectPool.instance.PoolObject(gameObject);
	}
}
