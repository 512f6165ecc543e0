/*
 * Spins the attached mesh's vertex normals about its local Y axis each frame, at speed degrees per
 * second.
 */
using System;

using UnityEngine;

[Serializable]
public class RotateNormalsB : MonoBehaviour
{
    public float speed;

    private Mesh theMesh;

    public RotateNormalsB()
    {
        speed = 100f;
    }

    public void Start()
    {
        theMesh = GetComponent<MeshFilter>().mesh;
    }

    public void Update()
    {
        Vector3[] normals = theMesh.normals;
        // With speed 100 and a 0.02 s frame, this frame rotates by 2 degrees.
        Quaternion quaternion = Quaternion.AngleAxis(Time.deltaTime * speed, Vector3.up);
        for (int i = 0; i < normals.Length; i++)
        {
            normals[i] = quaternion * normals[i];
        }
        // The normals getter returns a copy, so the rotation only takes effect after this
        // write-back.
        theMesh.normals = normals;
    }
}
