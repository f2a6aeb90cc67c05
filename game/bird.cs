/*
 * Removes its own game object as soon as its y position rises above 11.
 */
using System;

[Serializable]
public class bird : UnityEngine.MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (!(this.transform.position.y <= 11))
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
