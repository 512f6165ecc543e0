/*
 * Each frame, spins every normal of this object's mesh around the mesh's y axis at speed degrees
 * per second, leaving the vertices in place.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateNormalsJ : MonoBehaviour {
public float speed = 100f;
private Mesh theMesh;
public void Start () {
theMesh = GetComponent<MeshFilter>().mesh;
}
public void Update () {
Vector3[] normals = theMesh.normals;
Quaternion q = Quaternion.AngleAxis (Time.deltaTime * speed, Vector3.up);
for (int i = 0; i<normals.Length; i++)
normals[i] = q * normals[i];
// Mesh.normals returns a copy, so the rotated array must be assigned back to take effect.
theMesh.normals = normals;
}
}
