/*
 * Each press of F flips encendida, then deactivates objeto while encendida is true and activates
 * it while false.
 */
using System;
using UnityEngine;

[Serializable]
public class lantern : MonoBehaviour
{
	public bool encendida;
	public GameObject objeto;

	public lantern()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.F))
		{
			encendida = !encendida;
			if (encendida)
			{
				objeto.SetActive(false);
			}
			else
			{
				objeto.SetActive(true);
			}
		}
	}

	public virtual void Main()
	{
	}
}
