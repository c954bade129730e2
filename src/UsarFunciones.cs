/*
 * A MonoBehaviour whose constructor, Start and Main all have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class UsarFunciones : MonoBehaviour
{
	public UsarFunciones()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Main()
	{
	}
}
