/*
 * Pushes the object down with a constant force of 100 and tints its material white. Once either
 * ShowColor method is invoked, the two keep calling each other, switching the shared material
 * between grey and white every 0.6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rubbish : MonoBehaviour
{
    MeshRenderer mr;
	// Use this for initialization
	void Start ()
    {
        gameObject.GetComponent<ConstantForce>().force = Vector3.down * 100f;

        mr = gameObject.GetComponent<MeshRenderer>();
        mr.material.color = Color.white;

    }

    void ShowColor01()
    {
        mr.sharedMaterial.color = new Color(0.7f, 0.7f, 0.7f, 1);
        Invoke("ShowColor02", 0.6f);
    }

    void ShowColor02()
    {
        mr.sharedMaterial.color = Color.white;
        Invoke("ShowColor01", 0.6f);
    }
}
