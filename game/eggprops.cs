/*
 * Carries the type string MainGame assigns at spawn and FollowMouse reads on a cut.
 */
using System;

[Serializable]
public class eggprops : UnityEngine.MonoBehaviour
{
	public string type = string.Empty;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
