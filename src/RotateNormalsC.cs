using UnityEngine;
 
// This C# script rotates a mesh's normals to shade it in interesting ways.
// The script has to be attached to a game object that has a mesh renderer 
// with a mesh filter attached. You can use a subdivided plane to try this script out.
 
public class RotateNormalsC : MonoBehaviour {
  private Mesh theMesh;        // The object's mesh
  /// <summary>
  /// Scaled by frame time, so at 100 with a 0.02 s frame the normals turn 2 degrees that frame.
  /// </summary>
  public float speed = 100.0f; // Degrees to rotate per second

  // The Start() function is called by Unity right before the first frame update.
  // See http://unity3d.com/support/documentation/ScriptReference/MonoBehaviour.Start.html
  void Start() {
    // Get the MeshFilter component's mesh property
    MeshFilter meshFilter = GetComponent<MeshFilter>();
    if (meshFilter) {
      // Reading .mesh gives this object its own mesh instance, so rotating the normals leaves
      // other objects sharing the mesh unchanged.
      theMesh = GetComponent<MeshFilter>().mesh;
    }
    // Also reached when there is no MeshFilter, and Update then does nothing every frame.
    if (null == theMesh) {
      Debug.LogError("The game object named " + gameObject.name + " needs a mesh");
    }
  }
  
  // The Update() function is called by Unity at every frame.
  // See http://unity3d.com/support/documentation/ScriptReference/MonoBehaviour.Update.html
  void Update () {
    // If there is no mesh, return immediately
    if (null == theMesh) {
      return;
    }
    // Get the vertex normals
    Vector3[] vertexNormals = theMesh.normals;
    // Create a quaternion to rotate the mesh with
    Quaternion quaternion = Quaternion.AngleAxis(Time.deltaTime * speed, Vector3.up);
    // Go through all vertex normals
    for (int i = 0; i < vertexNormals.Length; i++) {
      // Rotate the vertex normal
      vertexNormals[i] = quaternion * vertexNormals[i];
    }
    // Set the mesh normal to the modified normal
    theMesh.normals = vertexNormals;
  }
} 
