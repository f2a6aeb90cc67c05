/*
 * Removes its own game object each frame once its y position drops below -11.
 */
using System;

[Serializable]
public class Apple : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(this.transform.position.y >= -11))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
